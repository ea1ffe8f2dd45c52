/*
 * Builds a VAT declaration as an XML string, validates it against an XSD embedded in the assembly,
 * and saves it to a file only if it is valid. In both lists, rows whose fields are all null, zero
 * or empty are skipped. listLV rows are first merged per country and VAT rate, while listEU rows
 * are written one by one. Each row's tax is recomputed from rate and amount and summed into
 * section totals that follow the rows.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Globalization;
using System.Security;
using System.Xml;
using System.Xml.Linq;
using System.Xml.Schema;
using Lorlarex.Data;
using Lorlarex.InteropUC.Controllers;

namespace Lorlarex.InteropUC.Export
{
    class expVatDeclarationSpecal
    {
        /// <summary>
        /// dataConn is used only to look up country codes. The free-text arguments and EU
        /// registration numbers are passed through SecurityElement.Escape because the XML is
        /// assembled by string concatenation.
        /// </summary>
        public static string ExportXmlToEds(string companyVatNr, string fromUser, string phoneNr,
            string email, DateTime dateFrom, DateTime dateTo,
            List<repVATdeclarationAppReportSpecialField> listLV,
            List<repVATdeclarationAppReportSpecialField> listEU, 
            string pathToSave, LorlarexEntities dataConn)
        {
            //15 ir augšā, 0-15 ir zemākā likme
            int vatLvl = 15; 

            string res1 = string.Empty;

            string header = "<?xml version=\"1.0\"?>" + Environment.NewLine +
                "<PvnIpRezDeklv1 xmlns:xsd=\"http://www.w3.org/2001/XMLSchema\" xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\">" + Environment.NewLine;
            header += "<NmrKods>" + SecurityElement.Escape(companyVatNr) + "</NmrKods>" + Environment.NewLine;
            // Year, quarter and submission time are written as explicit nil elements, so the
            // period is given only by TaksNo and TaksLidz.
            header += "<TaksGads xsi:nil=\"true\" />" + Environment.NewLine;
            header += " <TaksCeturksnis xsi:nil=\"true\" />"+ Environment.NewLine;
            // Any time of day in dateFrom or dateTo is dropped and replaced by a fixed T00:00:00.
            header += "<TaksNo>" + dateFrom.ToString("yyyy-MM-dd") + "T00:00:00</TaksNo>" + Environment.NewLine;
            header += "<TaksLidz>" + dateTo.ToString("yyyy-MM-dd") + "T00:00:00</TaksLidz>" + Environment.NewLine;
            header += "<IesnDatLaiks xsi:nil=\"true\" />" + Environment.NewLine;

            // These running totals hold the same rounded per-row values that are written into each
            // Pvn element.
            decimal sumVATlvl = 0;
            decimal sumVATeu = 0;

            
            res1 += header;
            res1 += "<PvnLV>" + Environment.NewLine;

            // A row counts as blank only when every listed field is zero, null or empty, and blank
            // rows are dropped. The rest are grouped by CountryID and VatRate. Amount and
            // AmountVAT are summed, with nulls skipped, and every other field comes from the
            // group's first row. For example, two rows for one country at rate 21 with amounts 100
            // and 50 become one row with amount 150.
            foreach (repVATdeclarationAppReportSpecialField l in listLV.Where(x => !(x.ReportID == 0 && x.Amount == null && x.AmountVAT == null && x.CountryID == null &&
                x.DocumentDate == null && string.IsNullOrEmpty(x.DocumentNo) && string.IsNullOrEmpty(x.DocumentSerial) && x.FinancialDocID == null && string.IsNullOrEmpty(x.PartnerName)
                && string.IsNullOrEmpty(x.RegistrationNumber) && x.ReportFieldID == 0 && x.VatRate == null && x.ReportPart == 0)).GroupBy(f => new { f.CountryID, f.VatRate }).Select(cl => new repVATdeclarationAppReportSpecialField
                {
                    ReportFieldID = cl.First().ReportFieldID,
                    ReportID = cl.First().ReportID,
                    ReportPart = cl.First().ReportPart,
                    DirtyField = cl.First().DirtyField,
                    PartnerName = cl.First().PartnerName,
                    RegistrationNumber = cl.First().RegistrationNumber,
                    Amount = cl.Sum(x => x.Amount),
                    AmountVAT = cl.Sum(x => x.AmountVAT),
                    VatRate = cl.First().VatRate,
                    DocumentSerial = cl.First().DocumentSerial,
                    DocumentNo = cl.First().DocumentNo,
                    DocumentDate = cl.First().DocumentDate,
                    FinancialDocID = cl.First().FinancialDocID,
                    CountryID = cl.First().CountryID,
                    repVATdeclarationAppReportSpecial = cl.First().repVATdeclarationAppReportSpecial,
                    Country = cl.First().Country
                }).ToList())
            {
                // This turns a percentage into a fraction, so rate 21 gives 0.21 and a null rate
                // gives 0.
                decimal tmpVatRate = l.VatRate.GetValueOrDefault() / 100;

                // Valsts is empty when CountryID is null or matches no country. Rates above 0 up
                // to and including vatLvl get the reduced label, rates above vatLvl get the
                // standard label, and null, zero or negative rates get an empty element. Example:
                // rate 21 and amount 150 give the standard label and Pvn 31.50. Math.Round rounds
                // halves to even, so 2.345 becomes 2.34.
                res1 +=
                    "<R>" + Environment.NewLine +
                    "<Valsts>" + (l.CountryID != null && dataConn.Country.FirstOrDefault(c => c.CountryID == l.CountryID) != null ? dataConn.Country.FirstOrDefault(c => c.CountryID == l.CountryID).CountryCode : "") + "</Valsts>" + Environment.NewLine +
                    (l.VatRate <= vatLvl && l.VatRate > 0 ? "<LikmesVeids>Samazinātā PVN likme</LikmesVeids>" : (l.VatRate > vatLvl ? "<LikmesVeids>PVN standarta likme</LikmesVeids>" : "<LikmesVeids />")) + Environment.NewLine +
                    "<Likme>" + l.VatRate.GetValueOrDefault().ToString(CultureInfo.InvariantCulture) + "</Likme>" + Environment.NewLine +
                    "<DarSumma>" + l.Amount.GetValueOrDefault().ToString(CultureInfo.InvariantCulture) + "</DarSumma>" + Environment.NewLine +
                    "<Pvn>" + Math.Round((tmpVatRate * l.Amount).GetValueOrDefault(), 2).ToString(CultureInfo.InvariantCulture) + "</Pvn>" + Environment.NewLine +
                    "</R>" + Environment.NewLine;
                sumVATlvl += Math.Round((tmpVatRate * l.Amount).GetValueOrDefault(), 2);
            }


            res1 +=
                "</PvnLV>" + Environment.NewLine +
                "<PvnES>" + Environment.NewLine;

            // EU rows are not grouped, so each non-blank input row yields its own R element.
            foreach (repVATdeclarationAppReportSpecialField l in listEU)
            {
                if (!(l.ReportID == 0 && l.Amount == null && l.AmountVAT == null && l.CountryID == null && l.DocumentDate == null && string.IsNullOrEmpty(l.DocumentNo) && string.IsNullOrEmpty(l.DocumentSerial) &&
                    l.FinancialDocID == null && string.IsNullOrEmpty(l.PartnerName) && string.IsNullOrEmpty(l.RegistrationNumber) && l.ReportFieldID == 0 && l.VatRate == null && l.ReportPart == 0))
                {
                    decimal eurate = l.VatRate.GetValueOrDefault() / 100;

                    // These rows also carry PvnKodsES, the escaped registration number. The other
                    // elements and the rounding are built as in the LV section.
                    res1 +=
                        "<R>" + Environment.NewLine +
                        "<PvnKodsES>" + SecurityElement.Escape(l.RegistrationNumber) + "</PvnKodsES>" + Environment.NewLine +
                        "<Valsts>" + (l.CountryID != null && dataConn.Country.FirstOrDefault(c => c.CountryID == l.CountryID) != null ? dataConn.Country.FirstOrDefault(c => c.CountryID == l.CountryID).CountryCode : "")+ "</Valsts>" + Environment.NewLine +
                        (l.VatRate <= vatLvl && l.VatRate > 0 ? "<LikmesVeids>Samazinātā PVN likme</LikmesVeids>" : (l.VatRate > vatLvl ? "<LikmesVeids>PVN standarta likme</LikmesVeids>" : "<LikmesVeids />")) + Environment.NewLine +
                        "<Likme>" + l.VatRate.GetValueOrDefault().ToString(CultureInfo.InvariantCulture) + "</Likme>" + Environment.NewLine +
                        "<DarSumma>" + l.Amount.GetValueOrDefault().ToString(CultureInfo.InvariantCulture) + "</DarSumma>" + Environment.NewLine +
                        "<Pvn>" + Math.Round((eurate * l.Amount).GetValueOrDefault(), 2).ToString(CultureInfo.InvariantCulture) + "</Pvn>" + Environment.NewLine +
                        "</R>" + Environment.NewLine;
                    sumVATeu += Math.Round((eurate * l.Amount).GetValueOrDefault(), 2);
                }
            }

            // PvnKopa adds the two already-rounded totals, so it equals the sum of all row Pvn
            // values exactly.
            res1 +=
                "</PvnES>" + Environment.NewLine +
                "<PvnKopaLV>" + sumVATlvl.ToString(CultureInfo.InvariantCulture) + "</PvnKopaLV>" + Environment.NewLine +
                "<PvnKopaES>" + sumVATeu.ToString(CultureInfo.InvariantCulture) + "</PvnKopaES>" + Environment.NewLine +
                "<PvnKopa>" + (sumVATeu + sumVATlvl).ToString(CultureInfo.InvariantCulture) + "</PvnKopa>" + Environment.NewLine +
                "<Sagatavotajs>" + SecurityElement.Escape(fromUser) + "</Sagatavotajs>" + Environment.NewLine +
                "<Talrunis>" + SecurityElement.Escape(phoneNr) + "</Talrunis>" + Environment.NewLine +
                "<Epasts>" + SecurityElement.Escape(email) + "</Epasts>" + Environment.NewLine +
                "</PvnIpRezDeklv1>" + Environment.NewLine +
                "";

                // errorMsg collects each schema message after this heading. errors stays false
                // unless the validation handler or the file write sets it.
                string errorMsg = "Validācijas kļūda!" + Environment.NewLine;
                bool errors = false;

                // GetManifestResourceStream matches this exact manifest name, so renaming the XSD
                // or its folder namespace changes the name needed here.
                string resource = "Lorlarex.InteropUC.Export.PvnIpRezDeklv1.xsd";
                // Parse throws on malformed XML; that exception is not caught here.
                XDocument doc = XDocument.Parse(res1);
                XmlSchemaSet schemas = new XmlSchemaSet();
                // The empty target namespace matches the root element, which is written without a
                // default xmlns.
                schemas.Add(string.Empty, new XmlTextReader(Assembly.GetExecutingAssembly().GetManifestResourceStream(resource)));

                // Because a handler is passed, Validate reports each schema error to it instead of
                // throwing, so every message is gathered in one pass.
                doc.Validate(schemas, (o, e) =>
                {
                    errorMsg += e.Message + Environment.NewLine;
                    errors = true;
                });
                // The file is written only when validation found no errors. A failed write
                // replaces the message text with one fixed message, and the caller gets an empty
                // string only when both steps succeed.
                if (!errors)
                {
                    try
                    {
                        System.IO.File.WriteAllText(pathToSave, res1);
                    }
                    catch (Exception)
                    {
                        errors = true;
                        errorMsg = "Neizdevās izveidot eksporta failu!";
                    }
                }
                if (!errors)
                    return string.Empty;
                else return errorMsg;
        }
    }
}
