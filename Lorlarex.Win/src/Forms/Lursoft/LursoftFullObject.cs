/*
 * Holds one company record's details as strings and produces three outputs from them: a fixed
 * ten-slot array, a single prompt text, and fourteen labelled lines. Each method only reads the
 * properties, so they can be called in any order.
 */
namespace Lorlarex.Win.Forms.Lursoft
{
    public class LursoftFullObject
    {
        public string Name { get; set; }
        public string RegNr { get; set; }
        public string Phone { get; set; }
        public string Address { get; set; }
        public string City { get; set; }
        public string Index { get; set; }
        public string Region { get; set; }

        /// <summary>
        /// Builds a positional array in which null or empty values become "". Slots 1, 4 and 5 are
        /// always blank, and Region sits at slot 8 before Index at slot 9, so callers that read by
        /// position rely on this exact order.
        /// </summary>
        public string[] SetResultArray() 
        {
            return new string[]
            {
                string.IsNullOrEmpty(Name) ? "" : Name,
                "",
                string.IsNullOrEmpty(RegNr) ? "" : RegNr,
                string.IsNullOrEmpty(Phone) ? "" : Phone,
                "",
                "",
                string.IsNullOrEmpty(Address) ? "" : Address,
                string.IsNullOrEmpty(City) ? "" : City,
                string.IsNullOrEmpty(Region) ? "" : Region,
                string.IsNullOrEmpty(Index) ? "" : Index
            };
        }

        public string GetObjectPrintString() 
        {
            // string.Format writes null arguments as empty text, and Region is not included in
            // this message.
            return string.Format("Vēlaties ierakstīt šo informāciju partnera kartiņā:\n" +
"Nosaukums: {0}\n" +
"Reģ.Nr.: {1}\n" +
"Telefons: {2}\n" +
"Adrese - adrese: {3}\n" +
"Adrese - pilsēta: {4}\n" +
"Adrese - pasta indekss: {5}\n", Name, RegNr, Phone, Address, City, Index);
        }

        public string[] GetObjectArrayPrintString()
        {
            // Fourteen label lines in a fixed order; only Name, RegNr, Phone, Address, City and
            // Index carry values, and every other line is always blank.
            return new string[]
            {
                string.Format("Statuss: {0}\n", ""),
                string.Format("Nosaukums: {0}\n", Name),
                string.Format("Uzņēmuma tips: {0}\n", ""),
                string.Format("Reģ.Nr.: {0}\n", RegNr),
                string.Format("Telefons: {0}\n", Phone),
                string.Format("Adrese - adrese: {0}\n", Address),
                string.Format("Adrese - pilsēta: {0}\n", City),
                string.Format("Adrese - pagasts: {0}\n", ""),
                string.Format("Adrese - pasta indekss: {0}\n", Index),
                string.Format("Reģions: {0}\n", ""),
                string.Format("E-pasts: {0}\n", ""),
                string.Format("Web adrese: {0}\n", ""),
                string.Format("PVN reģistrācijas numurs: {0}\n", ""),
                string.Format("PVN anulēts: {0}\n", "")
            };
        }
    }
}
