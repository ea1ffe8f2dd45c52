/*
 * Exercises PartnerEditLursoftForm with a logged-in user against the service that the StandIn
 * fixture starts once for the class and writes into Settings.Default.LursoftAddress. Open stores
 * the login in Settings and hooks Answer to a timer that records and closes message boxes and
 * accepts the comparison box. It then shows a new form and pumps messages once. Results are read
 * from named controls through ConfigUi and from form.Result, and Dispose releases the timer and
 * whichever form was opened last.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Lorlarex.Win.Forms.Lursoft;
using Lorlarex.Win.Forms.MessageBox;
using Lorlarex.Win.Properties;
using Xunit;

namespace Security.Tests
{
    /// <summary>PartnerEditLursoftForm against the Lursoft stand-in, as the host opens it.</summary>
    [Collection("ConfigurationForm")] // one at a time with the other tests that open forms and set Settings
    public class LursoftTests : IClassFixture<LursoftTests.StandIn>, IDisposable
    {
        public class StandIn : IDisposable
        {
            /// <summary>
            /// One service instance in the fixture serves both tests; Start's result becomes the
            /// prefix of the address setting.
            /// </summary>
            private readonly Services.Lursoft lursoft = new Services.Lursoft();
            public StandIn() { Settings.Default.LursoftAddress = lursoft.Start() + "server3"; }
            public void Dispose() { lursoft.Dispose(); }
        }

        // Stored partner card: name, -, reg. nr., phone, e-mail, web, address, city, index, region, VAT, parish, status, VAT cancelled, status date.
        private static readonly string[] Partner = { "Ziemelu koks", "", "40003000011", "", "", "", "Brivibas 12", "Riga", "", "", "", "", "", "", "" };

        /// <summary>
        /// Never cleared, so indexes keep counting across several Open calls within one test.
        /// </summary>
        private readonly List<string> messages = new List<string>();
        /// <summary>
        /// A WinForms timer ticks inside any message loop on its thread, including a modal box's,
        /// which lets Answer reach boxes shown while the form works.
        /// </summary>
        private readonly Timer timer = new Timer { Interval = 50 };
        private PartnerEditLursoftForm form;

        public LursoftTests(StandIn standIn) { }

        public void Dispose()
        {
            timer.Dispose();
            form?.Dispose();
        }

        /// <summary>Opens the form logged in as the given user; message boxes are read and closed, the comparison box is answered Yes.</summary>
        private PartnerEditLursoftForm Open(string type, string word, string user, string password)
        {
            form?.Dispose();
            Settings.Default.LursoftRememberData = true;
            Settings.Default.LursoftUsername = user;
            Settings.Default.LursoftPassword = password;
            // Removing before adding keeps a single Answer subscription however often Open runs.
            timer.Tick -= Answer;
            timer.Tick += Answer;
            timer.Start();
            form = new PartnerEditLursoftForm(null, type, word, true, "", "Lorlarex Demo SIA", false, Partner);
            form.Show();
            // The callers assert on the form right after Open returns, so showing must be complete
            // after this one pump.
            Application.DoEvents();
            return form;
        }

        /// <summary>
        /// Handles at most one box per tick and returns after it; later ticks take the rest.
        /// </summary>
        private void Answer(object sender, EventArgs e)
        {
            foreach (Form open in Application.OpenForms)
            {
                if (open is LorlarexMessageBox)
                {
                    messages.Add(ConfigUi.Get<Label>(open, "lblMessageText").Text);
                    open.Close();
                    return;
                }
                if (open is PartnerEditLorlarexCollationMessageBox box)
                {
                    box.btnLeft.PerformClick();
                    return;
                }
            }
        }

        private void Click(string button)
        {
            ((Button)ConfigUi.Get<Control>(form, button)).PerformClick();
        }

        [Fact]
        public void NameSearch_ShowsTheFirstCompany_AndOkReturnsTheTickedValues()
        {
            Open("name", "koks", "gramatvede", "Parole-2024");
            Assert.Empty(messages);
            Assert.Equal("Meklēšanas rezultāti. Uzņēmumi 1-7 no 7", ConfigUi.Get<Control>(form, "lblSearchResult").Text);
            string data = ConfigUi.Get<Control>(form, "rchData").Text;
            Assert.Contains("Nosaukums: Ziemeļu Koks, SIA\r\n", data);
            Assert.Contains("Reģistrēts: 2001-03-15\r\nReģistrs: Komercreģistrs\r\n", data);

            Click("btnOk");
            // Only the first ten Result slots are compared: the found spelling replaces the stored
            // name, street and city, fills phone, index and region, and slot 1 becomes a single
            // space.
            Assert.Equal(new[] { "Ziemeļu Koks, SIA", " ", "40003000011", "67000011", "", "", "Brīvības iela 12", "Rīga", "LV-1010", "Rīga" },
                new ArraySegment<string>(form.Result, 0, 10));
        }

        [Fact]
        public void WrongPassword_UnknownCode_AndEmptyWord_GiveTheirMessages()
        {
            Open("code", "40003999999", "gramatvede", "nepareizi");
            Assert.Equal("Pieslēgšanās notikusi neveiksmīgi. Lūdzu mēģiniet atkārtoti.", messages[0]);
            // The second Open uses the right password and searches an unknown code, which adds the
            // second message.
            Open("code", "40003999999", "gramatvede", "Parole-2024");
            Assert.Equal("Neviens ieraksts nav atrasts.", messages[1]);
            ConfigUi.Get<Control>(form, "txtSearch").Text = "";
            Click("btnSearch");
            Assert.Equal("Lūdzu aizpildiet meklēšanas lauku.", messages[2]);
        }
    }
}
