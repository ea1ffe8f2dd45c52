using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Lorlarex.Data;
using Lorlarex.Win.Configuration;
using Lorlarex.Win.Forms.MessageBox;

namespace Security.Tests
{
    /// <summary>
    /// Runs the configuration form as the host does, on a UI thread of its own: answers every
    /// LorlarexMessageBox it shows (recording the texts) and lets a test work on the open form.
    /// </summary>
    internal sealed class ConfigUi
    {
        public readonly List<string> Messages = new List<string>();
        /// <summary>The answer to the next boxes.</summary>
        public DialogResult Answer = DialogResult.Yes;
        public ConfigurationForm Form;

        public static ConfigUi Run(string user, Action<ConfigUi> work)
        {
            ConfigUi ui = new ConfigUi();
            OnUiThread(() =>
            {
                new DbSession(TestDb.Server, TestDb.Database, user, user);
                using (System.Windows.Forms.Timer answering = new System.Windows.Forms.Timer { Interval = 50 })
                {
                    answering.Tick += (s, e) => ui.AnswerOpenBoxes();
                    answering.Start();
                    ui.Form = new ConfigurationForm("");
                    ui.Form.Show();
                    Pump(1500);
                    work(ui);
                    Pump(300);
                    if (!ui.Form.IsDisposed)
                        ui.Form.Close();
                }
            });
            return ui;
        }

        /// <summary>Runs the work on an STA thread of its own, as the host's UI thread, and rethrows its failure.</summary>
        public static void OnUiThread(Action work)
        {
            Exception failure = null;
            Thread thread = new Thread(() =>
            {
                try { work(); }
                catch (Exception e) { failure = e; }
            });
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            thread.Join();
            if (failure != null)
                throw new Exception("UI thread failed", failure);
        }

        public static void Pump(int milliseconds)
        {
            DateTime end = DateTime.Now.AddMilliseconds(milliseconds);
            while (DateTime.Now < end)
            {
                Application.DoEvents();
                Thread.Sleep(10);
            }
        }

        private void AnswerOpenBoxes()
        {
            foreach (LorlarexMessageBox box in Application.OpenForms.OfType<LorlarexMessageBox>().ToList())
            {
                string text = Get<Label>(box, "lblMessageText").Text;
                Messages.Add(text);
                box.DialogResult = Answer;
            }
        }

        /// <summary>A private field of a form or page.</summary>
        public static T Get<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(owner);
        }

        /// <summary>An editor of the form, or of one page (e.g. "companyPanel").</summary>
        public T Control<T>(string name, string panel = null) where T : Control
        {
            Control owner = panel == null ? (Control)Form : Get<UserControl>(Form, panel);
            return (T)owner.Controls.Find(name, true).Single();
        }

        public void PressOk()
        {
            Get<Button>(Form, "btnOk").PerformClick();
            Pump(300);
        }
    }
}
