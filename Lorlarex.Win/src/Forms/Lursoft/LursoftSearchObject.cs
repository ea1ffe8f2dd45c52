/*
 * Carries one search hit's name, registration number, address and identifier, set once by the
 * constructor and exposed only through getters, so an instance never changes after it is created.
 */
namespace Lorlarex.Win.Forms.Lursoft
{
    public class LursoftSearchObject
    {
        private string name, regNr, address, virtualID;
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
        public string VirtualID
        {
            get { return virtualID; }
        }
        /// <summary>
        /// Arguments are stored as given, with no null checks.
        /// </summary>
        public LursoftSearchObject(string name,string regNr, string address,string virtualID) 
        {
            this.name = name;
            this.regNr = regNr;
            this.address = address;
            this.virtualID = virtualID;
        }
    }
}
