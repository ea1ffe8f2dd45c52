using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using Lorlarex.Data;
using Lorlarex.Win;
using Lorlarex.Win.Common;
using Lorlarex.Win.Forms.Firmas;
using Lorlarex.Win.Forms.Lursoft;
using Lorlarex.Win.Forms.MessageBox;
using Lorlarex.Win.Properties;

namespace Host
{
    /// <summary>
    /// The host's part: opens a database session as the host does and shows the dialog a verb names.
    ///   Host VERB [--server 127.0.0.1] [--database lorlarex] [--user lorlarex] [--password lorlarex]
    /// </summary>
    internal static class Program
    {
        [STAThread]
        private static int Main(string[] args)
        {
            if (args.Length == 0)
            {
                Console.Error.WriteLine("Host VERB [--server S] [--database D] [--user U] [--password P]; verbs: config, tax-import, reconciliation, lursoft, firmas, telema, vat-declaration, vat-specification, filter ID, sections");
                return 2;
            }
            string server = Option(args, "--server", "127.0.0.1");
            string database = Option(args, "--database", "lorlarex");
            string user = Option(args, "--user", "lorlarex");
            string password = Option(args, "--password", "lorlarex");

            Application.EnableVisualStyles();
            DbSession session = new DbSession(server, database, user, password);

            switch (args[0])
            {
                case "config":
                    Application.Run(new Lorlarex.Win.Configuration.ConfigurationForm(""));
                    return 0;
                case "tax-import":
                    new Lorlarex.Win.Forms.IncomeTaxDiscountImport.IncomeTaxDiscountImportForm("", session).ShowDialog();
                    return 0;
                case "reconciliation":
                    return Reconciliation.Run(args);
                case "lursoft":
                    // Host lursoft name|code|address WORD [--partner ID] [--address URL], against: mono Services.exe lursoft
                    Settings.Default.LursoftAddress = Option(args, "--address", "http://127.0.0.1:8471/server3");
                    string[] partner = StoredPartner(session, Option(args, "--partner", "1"));
                    var lursoft = new PartnerEditLursoftForm(null, args.Length > 1 ? args[1] : "name", args.Length > 2 && !args[2].StartsWith("--") ? args[2] : "",
                        DbSession.IsAdmin, "", session.GetDataFromDPD(6), string.IsNullOrEmpty(partner[0]), partner);
                    Application.Run(lursoft);
                    Console.WriteLine("Result: " + string.Join(" | ", lursoft.Result));
                    return 0;
                case "firmas":
                    // Host firmas [USER PASSWORD] [--since yyyy-MM-dd] [--partner ID] [--address URL], against: mono Services.exe firmas
                    Settings.Default.FirmasAddress = Option(args, "--address", "http://127.0.0.1:8472/api/");
                    Settings.Default.LastMonitoringVisitDate = DateTime.Parse(Option(args, "--since", Settings.Default.LastMonitoringVisitDate.ToString("yyyy-MM-dd")));
                    string firmasUser = args.Length > 2 && !args[1].StartsWith("--") ? args[1] : "uzraugs";
                    string firmasPassword = args.Length > 2 && !args[1].StartsWith("--") ? args[2] : "Firmas-77";
                    string sessionID = null, profiles = null, used = null, end = null;
                    if (!CommonFunctions.FirmasCommonFunctions.LogInToFirmas(firmasUser, firmasPassword, ref sessionID, ref profiles, ref used, ref end))
                    {
                        Console.WriteLine("Firmas.lv: login refused");
                        return 1;
                    }
                    Console.WriteLine($"Firmas.lv session {sessionID}: {used} of {profiles} companies watched, subscription until {end}");
                    Console.WriteLine("Session valid: " + CommonFunctions.FirmasCommonFunctions.CheckSession(sessionID));
                    var watched = CommonFunctions.FirmasCommonFunctions.GetUserMonitoringList(sessionID).Select(c => c.Value).ToList();
                    Console.WriteLine("Watched: " + string.Join(", ", watched));
                    Console.WriteLine($"New events since {Settings.Default.LastMonitoringVisitDate:yyyy-MM-dd}: " +
                        new MonitoringFunctions().CheckNewMonitoringEvents(firmasUser, firmasPassword, sessionID));
                    if (watched.Count == 0)
                        return 0;
                    // The host's own Firmas.lv lookup: the card of the first watched company, compared with the stored partner.
                    var card = XDocument.Load(Settings.Default.FirmasAddress + "?act=FIRM_XML&code=" + watched[0] + "&SessionId=" + sessionID).Descendants("firm").First();
                    var firm = new FirmasFullObject();
                    foreach (var property in typeof(FirmasFullObject).GetProperties())
                        property.SetValue(firm, (string)card.Element(property.Name));
                    string[] stored = StoredPartner(session, Option(args, "--partner", "1"));
                    if (DialogResult.Yes == PartnerEditLorlarexCollationMessageBox.Show("Vēlaties ierakstīt šo informāciju partnera kartiņā:\n",
                        LorlarexMessageBoxButtons.YesNo, LorlarexMessageBoxIcon.Information, firm, string.IsNullOrEmpty(stored[0]), stored, PartnerFormType.Firmas))
                        Console.WriteLine("Result: " + string.Join(" | ", PartnerEditLorlarexCollationMessageBox.ResultCheckEdits));
                    return 0;
                case "telema":
                    // Host telema FOLDER [--endpoint URL] [--key K] [--channel C] [--legacy CERT CERTPASS SOAPUSER SOAPPASS], against: mono Services.exe telema
                    // Sends FOLDER/*.sv3up, saves the inbox into FOLDER/in, marks what this run received, logs the session and shows the log.
                    string folder = Path.GetFullPath(args.Length > 1 && !args[1].StartsWith("--") ? args[1] : "telema");
                    string inbox = Directory.CreateDirectory(Path.Combine(folder, "in")).FullName;
                    string endpoint = Option(args, "--endpoint", "http://127.0.0.1:8473/api");
                    int legacy = Array.IndexOf(args, "--legacy");
                    var telema = new TelemaCOM();
                    bool connected = legacy > 0
                        ? telema.InitLegacy(args[legacy + 1], args[legacy + 2], endpoint, args[legacy + 3], args[legacy + 4])
                        : telema.Init(endpoint, Option(args, "--key", "tk-01-5f2c9a"), Option(args, "--channel", "LV-EDI-01"));
                    Console.WriteLine("Connected: " + connected);
                    string gln = session.GetDataFromDPD(109), name = session.GetDataFromDPD(6), regNr = session.GetDataFromDPD(110), vatNr = "";
                    using (var reader = session.GetReader("SELECT VatNo FROM tjdDatabasePublicVatNo WHERE IsDefault = 1"))
                        if (reader.Read())
                            vatNr = reader.GetString(0);
                    foreach (string file in Directory.GetFiles(folder, "*.sv3up"))
                        Console.WriteLine($"Sent {Path.GetFileName(file)}: " + string.Join(" ", (string[])telema.sendDocument(file, gln, name, regNr, vatNr)));
                    string[] earlier = Directory.GetFiles(inbox);
                    // getDocsToImport answers a status (-1 error, 0 nothing new, 1 received), not a count.
                    Console.WriteLine("Receive status: " + telema.getDocsToImport(inbox));
                    string[] files = Directory.GetFiles(inbox).Except(earlier).ToArray();
                    Console.WriteLine("Received: " + files.Length);
                    var received = files.Select(Path.GetFileNameWithoutExtension).ToArray();
                    foreach (string file in files)
                        Console.WriteLine($"  {Path.GetFileName(file)}: {File.ReadAllText(file)}");
                    if (received.Length > 0)
                        Console.WriteLine("Marked received: " + telema.markMultipleDocumentReceived(received, gln, name, regNr, vatNr));
                    telema.logSessionEnd();
                    telema.openLogForm();
                    if (telema.form != null)
                        Application.Run(telema.form);
                    return 0;
                case "vat-declaration":
                    Application.Run(InteropHost.Create(server, database, user, password, Lorlarex.InteropUC.ContentType.VatDeclaration));
                    return 0;
                case "vat-specification":
                    Application.Run(InteropHost.Create(server, database, user, password, Lorlarex.InteropUC.ContentType.VatSpecification));
                    return 0;
                case "filter":
                    Application.Run(InteropHost.Create(server, database, user, password, Lorlarex.InteropUC.ContentType.ccFilterSpecification, int.Parse(args[1])));
                    return 0;
                case "sections":
                    // Tab 1 is the institutional sector codes.
                    Application.Run(InteropHost.Create(server, database, user, password, Lorlarex.InteropUC.ContentType.ccSectionClassificatorSpecification, 0, 1));
                    return 0;
                default:
                    Console.Error.WriteLine("Unknown verb: " + args[0]);
                    return 2;
            }
        }

        /// <summary>
        /// The stored partner card in the comparison box's slots: name, type, reg. nr., phone, e-mail, web page,
        /// address, city, index, region, VAT nr., parish, status, VAT cancelled, status date.
        /// </summary>
        private static string[] StoredPartner(DbSession session, string partnerID)
        {
            var partner = Enumerable.Repeat("", 15).ToArray();
            using (var connection = session.OpenConnection())
            using (var command = new MySqlConnector.MySqlCommand("SELECT p.PartnerName, p.PartnerTitle, v.VatNo FROM Partner p LEFT JOIN PartnerVatNo v ON v.PartnerID = p.PartnerID AND v.IsDefault = 1 WHERE p.PartnerID = @id", connection))
            {
                command.Parameters.AddWithValue("@id", int.Parse(partnerID));
                var reader = command.ExecuteReader();
                if (reader.Read())
                {
                    partner[0] = reader.IsDBNull(0) ? "" : reader.GetString(0);
                    partner[1] = reader.IsDBNull(1) ? "" : reader.GetString(1);
                    partner[10] = reader.IsDBNull(2) ? "" : reader.GetString(2);
                }
            }
            return partner;
        }

        private static string Option(string[] args, string name, string fallback)
        {
            int index = Array.IndexOf(args, name);
            return index >= 0 && index + 1 < args.Length ? args[index + 1] : fallback;
        }
    }
}
