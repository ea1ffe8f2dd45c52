/*
 * Builds a reconciliation statement as a DevExpress report, in English or Latvian, entirely inside
 * the constructor from three DataTables, two comment strings and values fetched through DbSession.
 * dt2 fills a two-column company attribute table and supplies the partner's name, dt3 may supply a
 * date period for the body text, and dt fills a grid whose first row repeats its column captions.
 * Every control is placed in the single Details band without a position. Each control's
 * BeforePrint handler stretches it to the printable width and sets its vertical position by adding
 * up the heights of the controls above it plus a fixed gap, so a control's place depends on the
 * current heights of those before it. A signature table and a page break placed under it close the
 * page.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using DevExpress.XtraReports.UI;
using DevExpress.XtraPrinting;
using Lorlarex.Data;
using Lorlarex.Win;

namespace Lorlarex.Win
{
    /// <summary>
    /// Report whose controls all receive literal text built by the constructor from its arguments;
    /// no control is data-bound.
    /// </summary>
    public class DisbursementWithPartner : DevExpress.XtraReports.UI.XtraReport
    {
        #region Variables

            /// <summary>
            /// Band that receives every control the constructor creates, including the page break;
            /// the separate Detail field below is created only in InitializeComponent.
            /// </summary>
            private DevExpress.XtraReports.UI.DetailBand Details;
            private DevExpress.XtraReports.UI.PageHeaderBand PageHeader;
            private DevExpress.XtraReports.UI.PageFooterBand PageFooter;
            private DevExpress.XtraReports.UI.XRLabel HeadingLabel;
            private DevExpress.XtraReports.UI.XRLabel HeadingLabel2;
            /// <summary>
            /// Grid built from dt, with a caption row followed by one row per data row; its handler
            /// places it directly under DetailTableHeader.
            /// </summary>
            private DevExpress.XtraReports.UI.XRTable DetailTable;
            /// <summary>
            /// Two cells per dt2 row, filled from dt2's second and third columns.
            /// </summary>
            private DevExpress.XtraReports.UI.XRTable CompanyAttributeTable;
            private DevExpress.XtraReports.UI.XRLabel BodyLabel;
            /// <summary>
            /// Single row naming whose data each side shows; it has no bottom border, so it closes
            /// onto the top of DetailTable.
            /// </summary>
            private DevExpress.XtraReports.UI.XRTable DetailTableHeader;

            /// <summary>
            /// Three rows of four cells: label, signature line, label, signature line.
            /// </summary>
            private DevExpress.XtraReports.UI.XRTable SignatureTable;

            /// <summary>
            /// Positioned by SignatureTable_BeforePrint at the bottom edge of the signature table.
            /// </summary>
            private DevExpress.XtraReports.UI.XRPageBreak pagebreak;
            private DevExpress.XtraReports.UI.XRLabel CommentLabel;
            private DevExpress.XtraReports.UI.XRLabel CommentLabel2;
            private DevExpress.XtraReports.UI.XRLabel ContactPersonLabel;

            /// <summary>
            /// Created only in InitializeComponent and disposed in Dispose when it is non-null.
            /// </summary>
            private System.ComponentModel.IContainer components;
            /// <summary>
            /// These three bands are created and added only in InitializeComponent, apart from
            /// Details, PageHeader and PageFooter.
            /// </summary>
            private DevExpress.XtraReports.UI.DetailBand Detail;
            private DevExpress.XtraReports.UI.TopMarginBand TopMargin;
            private DevExpress.XtraReports.UI.BottomMarginBand BottomMargin;

        #endregion

        #region Constructor

        /// <summary>
        /// dt and dt2 are iterated without a null check, and dt2 needs at least three columns
        /// because column 0 is matched and columns 1 and 2 are printed. dt3 may be null or empty.
        /// When dt3 has a row, its first two columns must be empty or accepted by
        /// Convert.ToDateTime; otherwise a FormatException ends construction. isEn selects English
        /// instead of Latvian for every fixed text.
        /// </summary>
        public DisbursementWithPartner(System.Data.DataTable dt,System.Data.DataTable dt2,System.Data.DataTable dt3,string Comments1,string Comments2,bool isEn)
        {
            #region Initialization

            this.Details = new DevExpress.XtraReports.UI.DetailBand();
            this.PageHeader = new DevExpress.XtraReports.UI.PageHeaderBand();
            this.PageFooter = new DevExpress.XtraReports.UI.PageFooterBand();
            // Header and footer get a height of 30 but no controls, so they only reserve space on
            // each page.
            PageFooter.Height = 30;
            PageHeader.Height = 30;

            #endregion
            



            #region Companies
            string documentInfo = "";
            string dateFrom = "";
            string dateTo = "";
            string period = "";
            string companyName = "";
            string contactperson = "";
            string contactperson2 = "";
            string companyNameRight = "";
            string contactpersoncomplete = "";
            pagebreak = new XRPageBreak();
            #endregion
            // Reads text values from DbSession by numeric key. documentInfo ends the "prepared on"
            // line, and companyName labels the left side of the comparison and of the signatures.
            DbSession db = DbSession.GetDbSession();
            documentInfo = db.GetDataFromDPD(41);
            companyName = db.GetDataFromDPD(6);
            // Two values are joined with a space and a third is put in parentheses. For example,
            // "A", "B" and "C" give "Prepared by A B (C)" in English or "Kontaktpersona A B (C)"
            // in Latvian. When the check fails, contactpersoncomplete stays "" and
            // ContactPersonLabel prints nothing.
            contactperson = db.GetDataFromDUD(50) + " " + db.GetDataFromDUD(51);
            contactperson2 = db.GetDataFromDUD(52);
            if (contactperson != "" && contactperson2 != "")
            {
                contactpersoncomplete = (isEn ? "Prepared by " : "Kontaktpersona ") + contactperson + " (" + contactperson2 + ")";
            }

            #region Tables Queries

            #endregion

            #region Bands

            // No controls are added to the header or footer below; all content goes into Details.
            this.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {this.Details, this.PageHeader, this.PageFooter});
            #endregion

            #region Attributes

            // Data Set 1 Label
            HeadingLabel = new DevExpress.XtraReports.UI.XRLabel();           
            HeadingLabel.Text = (isEn? "Reconciliation statement":"Akts par savstarpējo norēķinu salīdzināšanu");
            HeadingLabel.Font = new Font("MS Sans serif", 14, FontStyle.Bold);
            HeadingLabel.TextAlignment = TextAlignment.MiddleCenter;
            HeadingLabel.BeforePrint += new System.Drawing.Printing.PrintEventHandler(this.HeadingLabel_BeforePrint);
            // Data Set 1 Label End

            // Companies Table
            CompanyAttributeTable = new DevExpress.XtraReports.UI.XRTable();
            CompanyAttributeTable.BeginInit();

            // One table row per dt2 row. The table's row 0 is printed in bold as its heading.
            for (int i = 0; i <= dt2.Rows.Count - 1; i++)
            {
                //Adding values to bindings and creating table cells(labels)      
                XRTableRow tablerow1 = new XRTableRow();

                // The row whose first column contains this Latvian label gives the partner's name
                // from its third column. If several rows match, the last one wins; if none match,
                // companyNameRight stays "" and the partner heading and signature label show no
                // name.
                if (dt2.Rows[i][0].ToString().Contains("Uzņēmuma nosaukums"))
                {
                    companyNameRight = dt2.Rows[i][2].ToString();
                }

                // Only columns 1 and 2 become cells, so column 0 serves only as the lookup key
                // above.
                for (int j = 1; j <= 2; j++)
                {
                    XRTableCell tablecell;
                    tablecell = new XRTableCell();

                    if (dt2.Rows[i][j] != null)
                    {

                        object bindings = dt2.Rows[i][j];
                        tablecell.Text = bindings.ToString();
                        tablecell.Font = new Font("MS Sans serif", 11);

                        if(i==0) tablecell.Font = new Font("MS Sans serif", 11, FontStyle.Bold);
                        tablerow1.Cells.Add(tablecell);
                    }                    
                }
                this.CompanyAttributeTable.Rows.Add(tablerow1);
            }
            CompanyAttributeTable.BeforePrint += new System.Drawing.Printing.PrintEventHandler(this.CompanyAttributeTable_BeforePrint);
            // AdjustSize fits the table to its rows, which sets the HeightF that the later
            // BeforePrint handlers add up.
            CompanyAttributeTable.AdjustSize();
            CompanyAttributeTable.EndInit();

            // Companies Table End

            if (dt3 != null && dt3.Rows.Count > 0)
            {
                // Only the first row of dt3 is read, with the start date in column 0 and the end
                // date in column 1.
                var date1 = dt3.Rows[0][0];
                var date2 = dt3.Rows[0][1];
                dateFrom = date1.ToString();
                dateTo = date2.ToString();

                
                // The prefix is added when at least one date is present, and each present date
                // then appends its own phrase. For example, in English with only dateTo set,
                // period becomes "for the period till dd.MM.yyyy ".
                if(dateFrom != "" ||  dateTo != "" )
                {
                    period = isEn ? "for the period " : "par laika intervālu ";
                }
                if (dateFrom != "")
                {
                    // Convert.ToDateTime parses with the current culture. A DBNull value gives ""
                    // through ToString, so it is skipped by the check above rather than parsed.
                    DateTime dateConverted = Convert.ToDateTime(dateFrom);
                    period += (isEn ? "from " : "no ") + dateConverted.ToString("dd.MM.yyyy") + " ";
                }
                if (dateTo != "")
                {
                    DateTime dateConverted = Convert.ToDateTime(dateTo);
                    period += (isEn ? "till " : "līdz ") + dateConverted.ToString("dd.MM.yyyy") + " ";
                }
            }


           
            BodyLabel = new DevExpress.XtraReports.UI.XRLabel();
            // In English the sentence ends with the period phrase. In Latvian a closing phrase
            // follows it. With no dates, period is "" and only the fixed words remain.
            BodyLabel.Text = (isEn? "Turnover and account balance ":"salīdzinot minēto uzņēmumu savstarpējos norēķinus un pārbaudot apgrozījumu ")+period+ (isEn ?"" : "konstatējam sekojošo atlikumu");
            BodyLabel.Font = new Font("MS Sans serif", 11);
            BodyLabel.TextAlignment = TextAlignment.MiddleCenter;

            BodyLabel.BeforePrint += new System.Drawing.Printing.PrintEventHandler(this.BodyLabel_BeforePrint);
            
            DetailTableHeader = new DevExpress.XtraReports.UI.XRTable();
            // The missing bottom border lets this header share DetailTable's top border, so both
            // tables form one box.
            DetailTableHeader.Borders = BorderSide.Left | BorderSide.Top | BorderSide.Right;
            DetailTableHeader.BeginInit();

            XRTableRow tablerow2;
            tablerow2 = new XRTableRow();
            XRTableCell cell1;
            cell1 = new XRTableCell();
            // In English this reads "According " plus the name; in Latvian the name is wrapped as
            // "Saskaņā ar … datiem".
            cell1.Text = (isEn ? "According " : "Saskaņā ar " )+ companyName + (isEn ? "" : " datiem");
            cell1.TextAlignment = TextAlignment.TopCenter;
            cell1.Font = new Font("MS Sans serif", 11);
            tablerow2.Cells.Add(cell1);

            XRTableCell cell2;
            cell2 = new XRTableCell();
            cell2.Text = (isEn ? "According " : "Saskaņā ar " ) + companyNameRight + (isEn ? "" : " datiem");
            cell2.TextAlignment = TextAlignment.TopCenter;
            cell2.Font = new Font("MS Sans serif", 11);
            tablerow2.Cells.Add(cell2);
            

            // Splits the row width as it is at this point in the ratio 4:7 to 3:7. For example, a
            // width of 700 gives 400 and 300.
            cell1.WidthF = tablerow2.WidthF / 7 * 4;
            cell2.WidthF = tablerow2.WidthF / 7 * 3;

            DetailTableHeader.Rows.Add(tablerow2);

            this.DetailTableHeader.BeforePrint += new System.Drawing.Printing.PrintEventHandler(this.DetailTableHeader_BeforePrint);
            DetailTableHeader.EndInit();

           
            DetailTable = new DevExpress.XtraReports.UI.XRTable();
            DetailTable.Borders = BorderSide.All;
            DetailTable.BeginInit();

            XRTableRow tablerow;
            tablerow = new XRTableRow();
            // Caption row: one cell per dt column, showing the column's Caption rather than its
            // name.
            foreach(DataColumn date in dt.Columns)
            {
                
                XRTableCell tablecell;
                tablecell = new XRTableCell();
                tablecell.Text = date.Caption;
                tablecell.Font = new Font("MS Sans serif", 11);

                
                tablerow.Cells.Add(tablecell);

            }
            DetailTable.Rows.Add(tablerow);


            for (int i = 0; i <= dt.Rows.Count - 1; i++)
            {
                //Adding values to bindings and creating table cells(labels)      
                XRTableRow tablerow1;
                
                tablerow1 = new XRTableRow();
                for (int j = 0; j <= dt.Columns.Count - 1; j++)
                {
                    decimal number;

                    XRTableCell tablecell;
                    tablecell = new XRTableCell();
                    
                    object bindings = dt.Rows[i][j];

                    // The first column is always printed as raw text. Other columns that parse as
                    // a decimal in the current culture are reformatted with "F" and right-aligned.
                    // For example, "1234.5" becomes "1234.50" in a culture that uses a '.'
                    // separator and two default decimals. DBNull gives "", which fails to parse
                    // and leaves the cell blank.
                    if (Decimal.TryParse(bindings.ToString(), out number) && j>0)
                    {
                        tablecell.Text = number.ToString("F");
                        tablecell.TextAlignment = TextAlignment.MiddleRight;
                    }
                    else
                    {
                        tablecell.Text = bindings.ToString();
                    }
                    tablecell.Font = new Font("MS Sans serif", 11);

                    
                    tablerow1.Cells.Add(tablecell);


                    
                }
                this.DetailTable.Rows.Add(tablerow1);
            }

            DetailTable.BeforePrint += new System.Drawing.Printing.PrintEventHandler(this.DetailTable_BeforePrint);
            // As with the company table, AdjustSize sets the height that the comment and signature
            // handlers depend on.
            DetailTable.AdjustSize();
            DetailTable.EndInit();


                      
            HeadingLabel2 = new DevExpress.XtraReports.UI.XRLabel();           
            // Today's date is formatted with a trailing dot, then a space and documentInfo.
            HeadingLabel2.Text = (isEn ? "Prepared on " : "sastādīts ") + DateTime.Today.ToString("dd.MM.yyyy.") + " "+documentInfo;
            HeadingLabel2.Font = new Font("MS Sans serif", 11);
            HeadingLabel2.TextAlignment = TextAlignment.MiddleCenter;
            HeadingLabel2.BeforePrint += new System.Drawing.Printing.PrintEventHandler(this.HeadingLabel2_BeforePrint);

            
            CommentLabel = new DevExpress.XtraReports.UI.XRLabel();
            // Comments1 is printed as given; when it is empty, CommentLabel_BeforePrint collapses
            // the label to zero height.
            CommentLabel.Text = Comments1;
            CommentLabel.Font = new Font("MS Sans serif", 11, FontStyle.Italic|FontStyle.Bold);
            CommentLabel.BeforePrint += new System.Drawing.Printing.PrintEventHandler(this.CommentLabel_BeforePrint);
            
           
            CommentLabel2 = new DevExpress.XtraReports.UI.XRLabel();
            // Comments2 follows the same rule, handled by CommentLabel2_BeforePrint.
            CommentLabel2.Text = Comments2;
            CommentLabel2.Font = new Font("MS Sans serif", 11, FontStyle.Italic);
            CommentLabel2.BeforePrint += new System.Drawing.Printing.PrintEventHandler(this.CommentLabel2_BeforePrint);
                        
            ContactPersonLabel = new DevExpress.XtraReports.UI.XRLabel();
            ContactPersonLabel.Text = contactpersoncomplete;
            ContactPersonLabel.Font = new Font("MS Sans serif", 11, FontStyle.Italic);
            ContactPersonLabel.BeforePrint += new System.Drawing.Printing.PrintEventHandler(this.ContactPersonLabel_BeforePrint);     

            // 1.
            SignatureTable = new XRTable();
            // The left label and line belong to companyName and the right ones to
            // companyNameRight. Every row keeps the same four-cell layout so the columns line up.
            SignatureTable.BeginInit();
            {
                XRTableRow row = new XRTableRow();

                // Heading Cell
                {
                    XRTableCell cell;
                    cell = new XRTableCell();
                    cell.Text = String.Format("{0}{1}{2}", companyName, Environment.NewLine, isEn ? "Authorized by" : "atbildīgā persona");
                    cell.Multiline = true;
                    cell.Font = new Font("MS Sans serif", 11);
                    row.Cells.Add(cell);
                }

                // Doubledot Cell
                {
                    XRTableCell cell = new XRTableCell();
                    // Only a bottom border, so the cell draws an empty signature line.
                    cell.Borders = BorderSide.Bottom;
                    row.Cells.Add(cell);
                }

                // Dates of Service
                {
                
                    XRTableCell cell = new XRTableCell();
                    cell.Text = String.Format("{0}{1}{2}", companyNameRight, Environment.NewLine, (isEn ? "Authorized by" : "atbildīgā persona"));
                    cell.Multiline = true;
                    cell.Font = new Font("MS Sans serif", 11);
                    row.Cells.Add(cell);
                }
                
                // Doubledot Cell
                {
                    XRTableCell cell = new XRTableCell();
                    cell.Borders = BorderSide.Bottom;
                    row.Cells.Add(cell);
                }
                SignatureTable.Rows.Add(row);
            }
            
            // 2.
            {
                XRTableRow row = new XRTableRow();
                
                // Heading Cell
                {
                    XRTableCell cell;
                    cell = new XRTableCell();
                    // The second row holds "Z.v." beside each line in Latvian and stays blank in
                    // English.
                    cell.Text = isEn ? "" : "Z.v.";
                    cell.Font = new Font("MS Sans serif", 11);
                    row.Cells.Add(cell);
                }

                // Doubledot Cell
                {
                    XRTableCell cell = new XRTableCell();
                    cell.Borders = BorderSide.Bottom;
                    row.Cells.Add(cell);
                }

                // Dates of Service
                {
                
                    XRTableCell cell = new XRTableCell();
                    cell.Text = isEn? "":"Z.v.";
                    cell.Font = new Font("MS Sans serif", 11);
                    row.Cells.Add(cell);
                }
                
                // Doubledot Cell
                {
                    XRTableCell cell = new XRTableCell();
                    cell.Borders = BorderSide.Bottom;
                    row.Cells.Add(cell);
                }

                SignatureTable.Rows.Add(row);

            }

            {
                // 3.
            {
                XRTableRow row = new XRTableRow();

                // Heading Cell
                {
                    XRTableCell cell;
                    cell = new XRTableCell();
                    row.Cells.Add(cell);
                }

                // Doubledot Cell
                {
                    XRTableCell cell = new XRTableCell();
                    // The third row puts small captions directly under the two signature lines.
                    cell.Text = isEn ? "(Company seal and signature)" : "(paraksts)";
                    cell.TextAlignment = TextAlignment.TopCenter;
                    cell.Font = new Font("MS Sans serif", 9);
                    row.Cells.Add(cell);
                }

                // Dates of Service
                {
                
                    XRTableCell cell = new XRTableCell();
                    row.Cells.Add(cell);
                }
                
                // Doubledot Cell
                {
                    XRTableCell cell = new XRTableCell();
                    cell.Text = isEn ? "(Company seal and signature)" : "(paraksts)";
                    cell.TextAlignment = TextAlignment.TopCenter;
                    cell.Font = new Font("MS Sans serif", 9);
                    row.Cells.Add(cell);
                }

                SignatureTable.Rows.Add(row);
                }
            }

            this.SignatureTable.BeforePrint += new System.Drawing.Printing.PrintEventHandler(this.SignatureTable_BeforePrint);
            SignatureTable.EndInit();

            #endregion

            #region Controls

            // HeadingLabel
            Details.Controls.Add(HeadingLabel);
            // The order of Controls.Add does not decide the layout; each control's position comes
            // from its BeforePrint handler.
            Details.Controls.Add(HeadingLabel2);
            Details.Controls.Add(CompanyAttributeTable);
            Details.Controls.Add(BodyLabel);
            Details.Controls.Add(DetailTable);
            Details.Controls.Add(DetailTableHeader);
            Details.Controls.Add(ContactPersonLabel);
            Details.Controls.Add(CommentLabel);
            Details.Controls.Add(CommentLabel2);
            Details.Controls.Add(SignatureTable);

            // Added last; its location is set only after the signature table has been sized.
            Details.Controls.Add(pagebreak);
           

            #endregion

            
            
        }

        #endregion
        /// <summary>
        /// Uses the same height sum as CommentLabel2's handler but a gap of 140 instead of 120.
        /// </summary>
        private void ContactPersonLabel_BeforePrint(object sender, System.Drawing.Printing.PrintEventArgs e)
        {
            XRLabel ContactPersonLabel = (XRLabel)sender;
            ContactPersonLabel.LocationF = new DevExpress.Utils.PointFloat(0, HeadingLabel.HeightF + HeadingLabel2.HeightF + CompanyAttributeTable.HeightF  + BodyLabel.HeightF + DetailTableHeader.HeightF + DetailTable.HeightF + CommentLabel.HeightF + 140);
            ContactPersonLabel.WidthF = this.PageWidth - this.Margins.Left - this.Margins.Right;

        }
        /// <summary>
        /// Starts 20 below CommentLabel's bottom edge, which is at the sum up to DetailTable plus
        /// 100 plus CommentLabel.HeightF. When the text is empty, the height becomes 0 so the
        /// signature table's sum adds only its fixed gap.
        /// </summary>
        private void CommentLabel2_BeforePrint(object sender, System.Drawing.Printing.PrintEventArgs e)
        {
            XRLabel comment = (XRLabel)sender;
            comment.LocationF = new DevExpress.Utils.PointFloat(0, HeadingLabel.HeightF + HeadingLabel2.HeightF + CompanyAttributeTable.HeightF  + BodyLabel.HeightF + DetailTableHeader.HeightF + DetailTable.HeightF + CommentLabel.HeightF + 120);
            comment.WidthF = this.PageWidth - this.Margins.Left - this.Margins.Right;
            if (comment.Text == "")
            {
                comment.Height = 0;
            }
        }
        /// <summary>
        /// Starts 40 below DetailTable's bottom edge. The table starts at the upper sum plus 60,
        /// and this label at the sum including the table plus 100. Empty text drops the height to
        /// 0, so the labels below move up accordingly.
        /// </summary>
        private void CommentLabel_BeforePrint(object sender, System.Drawing.Printing.PrintEventArgs e)
        {
            XRLabel comment = (XRLabel)sender;
            comment.LocationF = new DevExpress.Utils.PointFloat(0, HeadingLabel.HeightF + HeadingLabel2.HeightF + CompanyAttributeTable.HeightF  + BodyLabel.HeightF + DetailTableHeader.HeightF + DetailTable.HeightF + 100);
            comment.WidthF = this.PageWidth - this.Margins.Left - this.Margins.Right;
            if (comment.Text == "")
            {
                comment.Height = 0;
            }
        }
        /// <summary>
        /// Starts 40 below CommentLabel2's bottom edge. The table is then enlarged to six times the
        /// height it has when this runs, which leaves room for signatures. The page break is placed
        /// at the table's new bottom edge.
        /// </summary>
        private void SignatureTable_BeforePrint(object sender, System.Drawing.Printing.PrintEventArgs e)
        {
            XRTable sgntbl = (XRTable)sender;
            sgntbl.LocationF = new DevExpress.Utils.PointFloat(0, HeadingLabel.HeightF + HeadingLabel2.HeightF + CompanyAttributeTable.HeightF  + BodyLabel.HeightF + DetailTableHeader.HeightF + DetailTable.HeightF + CommentLabel.HeightF + CommentLabel2.HeightF + 160);
            sgntbl.WidthF = this.PageWidth - this.Margins.Left - this.Margins.Right;
            sgntbl.HeightF = sgntbl.HeightF * 6;
            pagebreak.LocationF = new DevExpress.Utils.PointFloat(0, sgntbl.TopF + sgntbl.HeightF );
            
        }
        /// <summary>
        /// Starts 15 below BodyLabel's bottom edge, since BodyLabel starts at the same sum minus
        /// its height plus 45.
        /// </summary>
        private void DetailTableHeader_BeforePrint(object sender, System.Drawing.Printing.PrintEventArgs e)
        {
            XRTable detailstbl1 = (XRTable)sender;
            detailstbl1.LocationF = new DevExpress.Utils.PointFloat(0, HeadingLabel.HeightF + HeadingLabel2.HeightF + CompanyAttributeTable.HeightF  + BodyLabel.HeightF + 60);
            detailstbl1.WidthF = this.PageWidth - this.Margins.Left - this.Margins.Right;

        }
        /// <summary>
        /// Reads HeadingLabel.TopF, which HeadingLabel_BeforePrint sets to 0, and starts 15 below
        /// that label's bottom.
        /// </summary>
        private void HeadingLabel2_BeforePrint(object sender, System.Drawing.Printing.PrintEventArgs e)
        {
            XRLabel label = (XRLabel)sender;
            label.LocationF = new DevExpress.Utils.PointFloat(0, HeadingLabel.TopF + HeadingLabel.HeightF + 15);
            label.WidthF = this.PageWidth - this.Margins.Left - this.Margins.Right;
        }
        /// <summary>
        /// Sits at the top of the band and spans the printable width. For example, PageWidth 850
        /// with margins of 100 and 100 gives 650.
        /// </summary>
        private void HeadingLabel_BeforePrint(object sender, System.Drawing.Printing.PrintEventArgs e)
        {
            XRLabel label = (XRLabel)sender;
            label.LocationF = new DevExpress.Utils.PointFloat(0, 0);
            label.WidthF = this.PageWidth - this.Margins.Left - this.Margins.Right;
        }

        /// <summary>
        /// Starts exactly where DetailTableHeader ends, because both use gap 60 and this one adds
        /// the header's height, so their borders meet.
        /// </summary>
        private void DetailTable_BeforePrint(object sender, System.Drawing.Printing.PrintEventArgs e)
        {
            XRTable detailstbl2 = (XRTable)sender;
            detailstbl2.LocationF = new DevExpress.Utils.PointFloat(0, HeadingLabel.HeightF + HeadingLabel2.HeightF + CompanyAttributeTable.HeightF  + BodyLabel.HeightF + DetailTableHeader.HeightF + 60);
            detailstbl2.WidthF = this.PageWidth - this.Margins.Left - this.Margins.Right;

           
        }
        /// <summary>
        /// Starts 15 below HeadingLabel2's bottom edge. For example, with heading heights of 25 and
        /// 23, HeadingLabel2 ends at 63 and this table starts at 78.
        /// </summary>
        private void CompanyAttributeTable_BeforePrint(object sender, System.Drawing.Printing.PrintEventArgs e)
        {
            XRTable table = (XRTable)sender;
            table.LocationF = new DevExpress.Utils.PointFloat(0, HeadingLabel.HeightF + HeadingLabel2.HeightF + 30);
            table.WidthF = this.PageWidth - this.Margins.Left - this.Margins.Right;
            
        }
        /// <summary>
        /// Starts 15 below the company table's bottom edge, which is at the two heading heights
        /// plus 30 plus the table height.
        /// </summary>
        private void BodyLabel_BeforePrint(object sender, System.Drawing.Printing.PrintEventArgs e)
        {
            XRLabel BodyLabel = (XRLabel)sender;
            BodyLabel.LocationF = new DevExpress.Utils.PointFloat(0, HeadingLabel.HeightF + HeadingLabel2.HeightF + CompanyAttributeTable.HeightF + 45);
            BodyLabel.WidthF = this.PageWidth - this.Margins.Left - this.Margins.Right;
        }


        /// <summary>
        /// Releases the designer container when disposing, then lets the base report release its
        /// bands and controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            Detail = new DetailBand();
            TopMargin = new TopMarginBand();
            BottomMargin = new BottomMarginBand();
            ((System.ComponentModel.ISupportInitialize)this).BeginInit();
            // 
            // TopMargin
            // 
            TopMargin.Height = 100;
            // 
            // BottomMargin
            // 
            BottomMargin.Height = 100;           
            // 
            // DisbursementWithPartner
            // 
            Bands.AddRange(new Band[] { Detail, TopMargin, BottomMargin});
            ((System.ComponentModel.ISupportInitialize)this).EndInit();

        }

        #endregion


    }
}
