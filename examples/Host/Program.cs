using System;
using System.Windows.Forms;
using Lorlarex.Data;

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
                Console.Error.WriteLine("Host VERB [--server S] [--database D] [--user U] [--password P]; verbs: config, vat-declaration, vat-specification, filter ID, sections");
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

        private static string Option(string[] args, string name, string fallback)
        {
            int index = Array.IndexOf(args, name);
            return index >= 0 && index + 1 < args.Length ? args[index + 1] : fallback;
        }
    }
}
