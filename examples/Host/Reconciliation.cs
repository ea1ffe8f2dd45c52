using System;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using DevExpress.XtraReports.UI;
using Lorlarex.Win;

namespace Host
{
    /// <summary>
    /// Verb "reconciliation": builds the reconciliation statement (DisbursementWithPartner) from the
    /// host's three tables and two comments, here small tables of its own, lays it out and shows the
    /// report's texts from top to bottom (printed, and in a plain window unless --print).
    /// </summary>
    internal static class Reconciliation
    {
        internal static int Run(string[] args)
        {
            bool isEn = args.Contains("--en");
            DisbursementWithPartner report = new DisbursementWithPartner(Balance(), Companies(), Period(),
                "Lūdzam salīdzināt atlikumu un parakstītu aktu atsūtīt 10 dienu laikā.",
                "Ja atbilde 10 dienu laikā netiek saņemta, atlikums uzskatāms par apstiprinātu.", isEn);
            report.CreateDocument();
            string text = Texts(report);
            Console.WriteLine(text);
            if (!args.Contains("--print"))
            {
                Form window = new Form { Text = "Reconciliation statement", Size = new Size(800, 600) };
                window.Controls.Add(new TextBox { Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Both, Dock = DockStyle.Fill, Text = text.Replace("\n", Environment.NewLine) });
                Application.Run(window);
            }
            return 0;
        }

        /// <summary>The balance: the captions are the header row, the amounts the columns after the first.</summary>
        internal static DataTable Balance()
        {
            DataTable table = new DataTable("Balance");
            table.Columns.Add("Document").Caption = "Dokuments";
            table.Columns.Add("Debit", typeof(decimal)).Caption = "Debets, EUR";
            table.Columns.Add("Credit", typeof(decimal)).Caption = "Kredīts, EUR";
            table.Rows.Add("Rēķins Nr. 15, 12.02.2024", 1210.00m, DBNull.Value);
            table.Rows.Add("Maksājums, 28.02.2024", DBNull.Value, 1000.00m);
            table.Rows.Add("Atlikums 31.03.2024", 210.00m, DBNull.Value);
            return table;
        }

        /// <summary>The companies: a key, our value and the partner's; the first row is the heading.</summary>
        internal static DataTable Companies()
        {
            DataTable table = new DataTable("Companies");
            table.Columns.Add("Key");
            table.Columns.Add("Own");
            table.Columns.Add("Partner");
            table.Rows.Add("Uzņēmuma nosaukums", "SIA \"Paraugs\"", "SIA \"Koks\"");
            table.Rows.Add("Reģistrācijas numurs", "40003123456", "40103999999");
            table.Rows.Add("Adrese", "Brīvības iela 1, Rīga", "Rīgas iela 5, Valmiera");
            return table;
        }

        /// <summary>The period: from and till.</summary>
        internal static DataTable Period()
        {
            DataTable table = new DataTable("Period");
            table.Columns.Add("DateFrom", typeof(DateTime));
            table.Columns.Add("DateTo", typeof(DateTime));
            table.Rows.Add(new DateTime(2024, 1, 1), new DateTime(2024, 3, 31));
            return table;
        }

        /// <summary>The texts of the report's controls in the order they stand on the page; a table row is one line.</summary>
        internal static string Texts(XtraReport report)
        {
            StringBuilder text = new StringBuilder();
            foreach (Band band in report.Bands)
            {
                foreach (XRControl control in band.Controls.Cast<XRControl>().OrderBy(c => c.TopF))
                {
                    if (control is XRTable table)
                    {
                        foreach (XRTableRow row in table.Rows)
                            text.Append(string.Join(" | ", row.Cells.Cast<XRTableCell>().Select(c => c.Text.Replace(Environment.NewLine, " / ")))).Append('\n');
                    }
                    else if (!string.IsNullOrEmpty(control.Text))
                    {
                        text.Append(control.Text).Append('\n');
                    }
                }
            }
            return text.ToString();
        }
    }
}
