/*
 * Data holders for company records. FirmasFullObject carries a full record as strings and formats
 * it as Latvian-labelled text. GetObjectPrintString gives a single prompt with six fields, and
 * GetObjectArrayPrintString gives one labelled line per field. FirmasSearchObject is a
 * search-result row whose values are fixed at construction, except for the Monitoring flag.
 */
using System;
using Lorlarex.Exceptions;
using System.Web;
using Lorlarex.Win.StatusBar;


namespace Lorlarex.Win.Forms.Firmas
{
    public class FirmasFullObject
    {
       
        public string Name { get; set; }
        public string FullName { get; set; }
        public string RegNr { get; set; }
        public string Phone { get; set; }
        public string Address { get; set; }
        public string Street { get; set; }
        public string City { get; set; }
        public string Parish { get; set; }
        public string Index { get; set; }
        public string Region { get; set; }
        public string NType { get; set; }
        public string EMail { get; set; }
        public string Housename { get; set; }
        public string Village { get; set; }
        public string WebPage { get; set; }
        public string PVN { get; set; }
        public string StatussCode { get; set; }
        public string Statuss { get; set; }
        public string PVNCanceled { get; set; }
        public string StatusDate { get; set; }

        /// <summary>
        /// Fills the prompt with Name, RegNr, Phone, Address, City and Index in that order. A null
        /// property is formatted as an empty value.
        /// </summary>
        public string GetObjectPrintString()
        {
            
            string format = "Vēlaties ierakstīt šo informāciju partnera kartiņā:\nNosaukums: {0}\nReģ.Nr.: {1}\nTelefons: {2}\nAdrese - adrese: {3}\nAdrese - pilsēta: {4}\nAdrese - pasta indekss: {5}\n";
            
            var item = System.Web.HttpUtility.ParseQueryString(string.Empty);
            return string.Format(format,  Name, RegNr, Phone, Address, City, Index);
        }

        /// <summary>
        /// Returns 15 lines in a fixed order, each ending in "\n". Joining them, for example with
        /// CommonFunctions.ConvertStringArrayToString, gives a multi-line block. FullName, Street,
        /// Housename, Village and StatussCode do not appear in either text.
        /// </summary>
        public string[] GetObjectArrayPrintString()
        {
            
            string[] format = {  
                string.Format("Statuss: {0}\n", Statuss),
                string.Format("Datums: {0}\n", StatusDate),
                string.Format("Nosaukums: {0}\n", Name),
                string.Format("Uzņēmuma tips: {0}\n", NType),
                string.Format("Reģ.Nr.: {0}\n", RegNr),              
                string.Format("Telefons: {0}\n", Phone), 
                string.Format("Adrese - adrese: {0}\n", Address),  
                string.Format("Adrese - pilsēta: {0}\n", City), 
                string.Format("Adrese - pagasts: {0}\n", Parish),
                string.Format("Adrese - pasta indekss: {0}\n", Index),                
                string.Format("Reģions: {0}\n", Region),             
                string.Format("E-pasts: {0}\n", EMail),             
                string.Format("Web adrese: {0}\n", WebPage),
                string.Format("PVN reģistrācijas numurs: {0}\n", PVN),
                string.Format("PVN anulēts: {0}\n", PVNCanceled),
                                          };
            return format;
        }
    }

    /// <summary>
    /// Name, RegNr, Address and VirtualID have only getters backed by fields set in the
    /// constructor, so they cannot change after construction.
    /// </summary>
    public class FirmasSearchObject
    {
        string name;
        string regNr;
        string address;
        string virtualID;
        bool monitoring;


        public string Name
        {
            get { return name; }
        
        }

        public string RegNr
        {
            get { return regNr; }
        }

        public string Address
        {
            get { return address; }
        }

        public bool Monitoring
        {
            get { return monitoring; }
            // Monitoring is the only member with a setter, so it is the one value that can change
            // after the object is created.
            set { monitoring = value; }
        }

        public string VirtualID
        {
            get { return virtualID; }
        }


        public FirmasSearchObject(string name, string regNr, string address, string virtualID, bool monitoring)
        {
            this.name = name;
            this.regNr = regNr;
            this.address = address;
            this.virtualID = virtualID;
            this.monitoring = monitoring;
        }
    }
    
}
