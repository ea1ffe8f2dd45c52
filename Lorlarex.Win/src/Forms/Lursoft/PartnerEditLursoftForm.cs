/*
 * Lets the user log into a remote company-registry web service, search it by name, registration
 * number or address, page through the results ten at a time, view one company's details, and pass
 * the chosen fields back to the caller. The constructor stores the caller's inputs; Load restores
 * saved credentials and may log in at once; Shown runs a first search when a search word was
 * passed in. LogIn must succeed first, because the SessionID it stores is placed in every later
 * URL built by Get, GetFull and LogOut. Get fills the grid and updates the count fields and paging
 * buttons, GetFull fills the static fullObject and the read-only detail panel, and btnOk hands
 * fullObject to a collation dialog whose answer becomes Result. The page counter and the
 * pressedNextPrev flag keep paging and the grid's focus event from both loading details.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Net;
using System.Windows.Forms;
using System.Xml.Linq;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using Lorlarex.Win.Common;
using Lorlarex.Win.Forms.MessageBox;
using Lorlarex.Win.Properties;

namespace Lorlarex.Win.Forms.Lursoft
{
    public partial class PartnerEditLursoftForm : Form
    {
        /// <summary>
        /// Path of an icon file, taken from the constructor's picturePath and loaded in the Load
        /// handler.
        /// </summary>
        private string companyIco = "";
        private string companyName = "";
        // your partner out user key - needed to get correct data - base64 encoded company name
        private string userKey = "";
        /// <summary>
        /// The designer also uses this constant as txtUser's initial value, and Load then
        /// overwrites it. LogIn sends these two constants instead of the text boxes whenever the
        /// user name is demo_konts.
        /// </summary>
        private const string tildeUser = "<lursoft-user>";
        private const string tildePass = "<lursoft-password>";
        // session to keep your connection alive
        private string SessionID;
        /// <summary>
        /// Format string with placeholders {0} to {6}, built in Load. GetFull fills it from
        /// tempList in the order the values are added there, so both must keep the same seven-item
        /// order.
        /// </summary>
        private string tempData;
        /// <summary>
        /// Not used by this form's own logic; it is only forwarded to the collation dialog in
        /// btnOk_Click.
        /// </summary>
        private bool nameIsEmpty = false;
        private int countFull; // number of records found
        /// <summary>
        /// Value of the &lt;count&gt; element from the last response. It is compared with
        /// countFull, together with page, to decide whether more records remain.
        /// </summary>
        private int countShown;
        /// <summary>
        /// Value of the &lt;count_from&gt; element. The paging buttons request countFrom plus or
        /// minus 10, and the previous button is enabled only while it is above 10.
        /// </summary>
        int countFrom;
        int page = 0; // number for next, prev buttons navigation
        /// <summary>
        /// True while a paging click reloads the grid, so that grdViewLursoft_FocusedRowChanged
        /// skips its own GetFull call. The paging handler then loads the first row itself.
        /// </summary>
        private bool pressedNextPrev = false;
        /// <summary>
        /// Skin name applied in Load. The constructor falls back to "Lorlarex" when it gets a null
        /// or empty skinName.
        /// </summary>
        private string userStyle = "Lorlarex";
        /// <summary>
        /// Passed through unchanged to the collation dialog, which compares it with fullObject.
        /// </summary>
        private string[] lorlarexPartnerData;

        /// <summary>
        /// Starts as ten null slots and is replaced by the dialog's ResultCheckEdits only when the
        /// user confirms in btnOk_Click. The caller reads it after the form closes.
        /// </summary>
        public string[] Result = new string[10];

        /// <summary>
        /// Static, so all instances of the form share it. Each constructor replaces it with a new
        /// object, GetFull fills it, and btnOk_Click hands it to the dialog.
        /// </summary>
        public static LursoftFullObject fullObject;

        /// <summary>
        /// The type argument picks the search combo index: "name" gives 0, "code" gives 1,
        /// "address" gives 2. Any other value leaves the index as it was, and GetData then takes
        /// its address branch. userKey is derived here, so it is ready before any login request;
        /// btnOk is enabled only for isLursoftAdmin.
        /// </summary>
        public PartnerEditLursoftForm(string picturePath, string type, string searchWord, bool isLursoftAdmin, string skinName, string companyName, bool nameIsempty, string[] lorlarexPartnerData)
        {
            InitializeComponent();
            fullObject = new LursoftFullObject();
            companyIco = picturePath;
            nameIsEmpty = nameIsempty;
            this.page = 0;
            this.companyName = companyName;
            this.userKey = StringToUserKey(companyName);
            this.lorlarexPartnerData = lorlarexPartnerData;
            switch (type)
            {
                case "name":
                    cboSearchType.SelectedIndex = 0;
                    break;
                case "code":
                    cboSearchType.SelectedIndex = 1;
                    break;
                case "address":
                    cboSearchType.SelectedIndex = 2;
                    break;
            }
            this.txtSearch.Text = searchWord;
            this.btnOk.Enabled = isLursoftAdmin;
            this.userStyle = string.IsNullOrEmpty(skinName)
                ? "Lorlarex"
                : skinName;
        }
        /// <summary>
        /// Turns the name into UTF-8 bytes, then Base64, then URL-encodes the result so that '+',
        /// '/' and '=' survive in the query string. For example "AB" gives bytes 0x41 0x42, then
        /// "QUI=", then "QUI%3d". A null name throws from GetBytes.
        /// </summary>
        private string StringToUserKey(string companyName)
        {
            return System.Web.HttpUtility.UrlEncode(Convert.ToBase64String(System.Text.Encoding.UTF8.GetBytes(companyName)));
        }
        /// <summary>
        /// Checked is set before the text boxes are overwritten, so the CheckedChanged handler it
        /// fires still sees the designer's initial non-empty values and shows no warning.
        /// </summary>
        private void PartnerEditLursoftForm_Load(object sender, EventArgs e)
        {
            chkRememberPassword.Checked = Settings.Default.LursoftRememberData;
            txtUser.Text = Settings.Default.LursoftUsername;
            txtPassword.Text = Settings.Default.LursoftPassword;

            // If the icon file cannot be loaded, the error is logged and the form keeps its
            // default icon.
            if (!string.IsNullOrEmpty(companyIco))
            {
                try
                {
                    Icon = new System.Drawing.Icon(companyIco);
                }
                catch (Exception exc)
                {
                    ExceptionHandler.WriteLog(exc);
                }
            }
            // The seven lines match the order of tempList in GetFull: status, name, registration
            // number, date, register, address, phone.
            this.tempData = "Statuss: {0}\n" +
                "Nosaukums: {1}\n" +
                "Reģ.Nr.: {2}\n" +
                "Reģistrēts: {3}\n" + // {3} is the registration date and {4} the register
                "Reģistrs: {4}\n" +
                "Juridiskā adrese: {5}\n" +
                "Telefons: {6}\n";
            defaultLookAndFeel1.LookAndFeel.SkinName = this.userStyle;

            // With no saved user name the demo account is filled in. The test just below then logs
            // in automatically, because the user name equals demo_konts.
            if (string.IsNullOrEmpty(txtUser.Text))
            {
                txtUser.Text = "demo_konts";
                txtPassword.Text = "12345678!@#$@#$%^&";
            }

            // The text boxes are locked and the connect button is relabelled before the login
            // attempt. btnConnect_Click decides between logging in and logging out from that
            // caption.
            if (chkRememberPassword.Checked || txtUser.Text == "demo_konts")
            {
                this.txtPassword.Enabled = false;
                this.txtUser.Enabled = false;
                this.btnConnect.Text = "Atslēgties";
                if (this.LogIn())
                    this.btnSearch.Enabled = true;
                else
                {
                    LorlarexMessageBox.Show("Pieslēgšanās notikusi neveiksmīgi. Lūdzu mēģiniet atkārtoti.", LorlarexMessageBoxIcon.Information);
                    this.btnSearch.Enabled = false;
                }
            }
        }

        /// <summary>
        /// Shown fires after Load, so btnSearch is enabled here only if the automatic login
        /// succeeded. A prefilled search word then loads the first page and the details of its
        /// first row.
        /// </summary>
        private void PartnerEditLursoftForm_Shown(object sender, EventArgs e)
        {
            if (this.btnSearch.Enabled && !string.IsNullOrEmpty(this.txtSearch.Text))
            {
                if (GetData(0))
                {
                    string virtualID = this.grdViewLursoft.GetRowCellValue(this.grdViewLursoft.GetRowHandle(0), this.grdViewLursoft.Columns["VirtualID"]).ToString();
                    this.GetFull(virtualID);
                }
            }
        }

        #region LursoftWebServiceMethods
        /// <summary>
        /// Gets session id and checks is userKey and password is filled in correctly. Needed to include in the every next query. Returns true if query was successful.
        /// </summary>
        /// <returns></returns>
        public bool LogIn()
        {
            try
            {
                // The three placeholders are user, password and userKey.
                string loginAddress = Settings.Default.LursoftAddress + "?act=LOGINXML&Userid={0}&Password={1}&userkey={2}";
                // The user name is compared in any letter case here. The demo constants are sent
                // as they stand, while typed credentials are URL-encoded.
                if (this.txtUser.Text.ToLower() == "demo_konts")
                {
                    loginAddress = string.Format(loginAddress, tildeUser, tildePass, this.userKey);
                }
                else
                {
                    loginAddress = string.Format(loginAddress, System.Web.HttpUtility.UrlEncode(this.txtUser.Text), System.Web.HttpUtility.UrlEncode(this.txtPassword.Text), this.userKey);
                }

                var request = (HttpWebRequest)WebRequest.Create(loginAddress);
                HttpWebResponse response = null;
                System.IO.Stream responseStream = null;

                // Bodyless PUT over HTTP/1.0 without keep-alive, with a 10-second timeout.
                request.KeepAlive = false;
                request.Timeout = 10 * 1000;
                request.Method = "PUT";
                request.ContentLength = 0; // Mono sends no length for an empty PUT (.NET sends 0), and servers answer 411
                request.ProtocolVersion = HttpVersion.Version10;
                response = (HttpWebResponse)request.GetResponse();
                using (responseStream = response.GetResponseStream())
                {
                    XDocument xmlDocument = XDocument.Load(responseStream);
                    XNamespace headerNamespace = "x-schema:/schemas/lursoft_header.xsd";
                    // If the response has no SessionId element, headerElement is null and reading
                    // Value throws. The catch below then turns that into false.
                    var headerElement = xmlDocument.Descendants(headerNamespace + "SessionId").FirstOrDefault();
                    this.SessionID = headerElement.Value;
                    // The mere presence of an ErrorCode element means failure, whatever its value.
                    // SessionID has already been overwritten at this point.
                    XElement errorCodeElement = xmlDocument.Descendants(headerNamespace + "ErrorCode").FirstOrDefault();
                    if (errorCodeElement != null)
                    {
                        return false;
                    }

                    response.Close();
                }
                // Success also requires a non-empty session id.
                return !string.IsNullOrEmpty(SessionID);
            }
            catch (Exception)
            {
                // Network errors, timeouts and unparsable XML all end up as false.
                return false;
            }
        }

        /// <summary>
        /// Gets search result list (count 10). For more data, you can retry method with higher "from" value. For example from "10" will give 10 next results, from "20" 10 next results and so on. Returns number of records found. If error occurs or no records found returns 0.
        /// </summary>
        /// <param name="getType">Type of search parameter</param>
        /// <param name="value">Value to search for</param>
        /// <param name="arr">List for results</param>
        /// <returns>int</returns>
        public int Get(SearchType getType, string value, ref BindingList<LursoftSearchObject> arr, int from = 0)
        {
            // The three URL variants differ only in the query parameter that carries the value:
            // code, name or adr. A from of 0 leaves out the from parameter; any other value
            // appends "&from=N".
            string addressString = string.Empty;
            switch (getType)
            {
                case SearchType.RegCode:
                    if (from == 0)
                    {
                        addressString = Settings.Default.LursoftAddress + "?" +
                        "act=%20URSEARCH_XML%20&SessionId={0}&code={1}&userperscode=00000000000" +
                        "&userkey={2}&utf=1";
                    }
                    else
                    {
                        addressString = Settings.Default.LursoftAddress + "?" +
                        "act=%20URSEARCH_XML%20&SessionId={0}&code={1}&userperscode=00000000000" +
                        "&userkey={2}&utf=1&from=" + from.ToString();
                    }

                    break;
                case SearchType.Name:
                    if (from == 0)
                    {
                        addressString = Settings.Default.LursoftAddress + "?" +
                        "act=%20URSEARCH_XML%20&SessionId={0}&name={1}&userperscode=00000000000&" +
                        "userkey={2}&utf=1";
                    }
                    else
                    {
                        addressString = Settings.Default.LursoftAddress + "?" +
                        "act=%20URSEARCH_XML%20&SessionId={0}&name={1}&userperscode=00000000000&" +
                        "userkey={2}&utf=1&from=" + from.ToString();
                    }
                    break;
                case SearchType.Address:
                    if (from == 0)
                    {
                        addressString = Settings.Default.LursoftAddress + "?" +
                        "act=%20URSEARCH_XML%20&SessionId={0}&adr={1}&userperscode=00000000000" +
                        "&userkey={2}&utf=1";
                    }
                    else
                    {
                        addressString = Settings.Default.LursoftAddress + "?" +
                        "act=%20URSEARCH_XML%20&SessionId={0}&adr={1}&userperscode=00000000000" +
                        "&userkey={2}&utf=1&from=" + from.ToString();
                    }
                    break;
            }

            // The value is inserted as given, without URL encoding. The callers pass it through
            // RemoveSoftChar first.
            addressString = string.Format(addressString, this.SessionID, value, this.userKey);
            // This is a process-wide ServicePointManager setting, so it also applies to every
            // later request in the application.
            ServicePointManager.Expect100Continue = false;
            HttpWebRequest request = null;

            System.IO.Stream responseStream = null;

            request = (HttpWebRequest)WebRequest.Create(addressString);
            request.PreAuthenticate = false;
            request.KeepAlive = false;
            request.Method = "GET";
            request.ProtocolVersion = HttpVersion.Version10;
            request.Timeout = 10 * 1000;
            try
            {
                using (responseStream = ((HttpWebResponse)request.GetResponse()).GetResponseStream())
                {
                    XDocument xmlDocument = XDocument.Load(responseStream);
                    XNamespace headerNamespace = "x-schema:/schemas/lursoft_header.xsd";
                    // An ErrorCode in the header makes the search return 0, which GetData reports
                    // as "no records found".
                    var headerElement = xmlDocument.Descendants(headerNamespace + "ErrorCode").FirstOrDefault();
                    if (headerElement != null)
                    {
                        return 0;
                    }

                    // When count_full is missing, the current countFull field is returned and arr
                    // is left untouched.
                    var countFullElement = xmlDocument.Descendants("count_full").FirstOrDefault();
                    if (countFullElement == null)
                    {
                        return this.countFull;
                    }

                    // Convert.ToInt32 throws on a non-numeric value, and the catch blocks then
                    // return 0.
                    this.countFull = Convert.ToInt32(countFullElement.Value);
                    if (this.countFull == 0)
                    {
                        return this.countFull;
                    }

                    var countShn = xmlDocument.Descendants("count").FirstOrDefault();
                    this.countShown = Convert.ToInt32(countShn.Value);

                    var countFrom = xmlDocument.Descendants("count_from").FirstOrDefault();
                    this.countFrom = Convert.ToInt32(countFrom.Value);

                    // Worked example: countFull 25, page 2, count_from 21, count 5. The label
                    // reads "21-25 no 25", and the next button is disabled because 25 is not
                    // greater than 5 + 2*10. On page 1 with count 10 the label reads "11-20", and
                    // next is enabled because 25 > 20.
                    this.lblSearchResult.Text = $"Meklēšanas rezultāti. Uzņēmumi {this.countFrom}-{this.countShown + (this.page * 10)} no {this.countFull}";
                    if (this.countFull > this.countShown + this.page * 10)
                    {
                        this.btnNextRecords.Enabled = true;
                    }
                    else
                    {
                        this.btnNextRecords.Enabled = false;
                    }

                    // Enabled only when the page starts after record 10, so the first page never
                    // offers a previous button.
                    if (this.countFrom > 10)
                    {
                        this.btnPrevRecords.Enabled = true;
                    }
                    else
                    {
                        this.btnPrevRecords.Enabled = false;
                    }

                    // Each <object> element becomes one grid row. Its virtualid value is kept in
                    // the hidden VirtualID column, which later feeds GetFull.
                    foreach (var element in xmlDocument.Descendants("object"))
                    {
                        string name = element.TryGetElementValue("name");
                        string regCode = element.TryGetElementValue("regcode");
                        string address = element.TryGetElementValue("address");
                        string virtualId = element.TryGetElementValue("virtualid");
                        arr.Add(new LursoftSearchObject(name, regCode, address, virtualId));
                    }

                    return this.countFull;
                }
            }
            catch (WebException)
            {
                // Web failures and parse failures both return 0, so callers cannot tell them apart
                // from an empty result.
                return 0;
            }
            catch (Exception)
            {
                return 0;
            }
        }

        /// <summary>
        /// Logs user out of the current session. Returns true if query was successful.
        /// </summary>
        /// <returns></returns>
        public bool LogOut()
        {
            try
            {
                // The logout request carries only the session id.
                var source = (HttpWebRequest)WebRequest.Create(string.Format(Settings.Default.LursoftAddress + "?act=LOGOUTXML&SessionId={0}", this.SessionID));
                HttpWebResponse response = null;

                source.KeepAlive = false;
                source.Timeout = 10 * 1000;
                source.Method = "PUT";
                source.ContentLength = 0; // as in LogIn, for Mono
                source.ProtocolVersion = HttpVersion.Version10;

                response = (HttpWebResponse)source.GetResponse();
                // The response body is not read. Only the request's success matters.
                using (var stm = response.GetResponseStream())
                {
                    response.Close();
                }

                // True whenever the request completes without an exception; the response content
                // is not checked.
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Gets extended data about selected company and shows it.
        /// </summary>
        /// <param name="value">virtual id of the company</param>
        public void GetFull(string value)
        {
            // request url
            string part = "KAS";
            // The value put in the code parameter is the company's virtual id from the grid, not
            // its registration number.
            string addressString = string.Format(Settings.Default.LursoftAddress + "?" +
                "act=%20URPERSON_XML%20&SessionId={0}&code={1}&userperscode=00000000000" +
                "&userkey={2}&part={3}&utf=1", this.SessionID, value, this.userKey, part);
            ServicePointManager.Expect100Continue = false;

            HttpWebRequest request = null;

            System.IO.Stream responseStream = null;

            request = (HttpWebRequest)WebRequest.Create(addressString);
            request.PreAuthenticate = false;
            request.KeepAlive = false;
            request.Method = "GET";
            request.ProtocolVersion = HttpVersion.Version10;
            request.Timeout = 10 * 1000;
            try
            {
                using (responseStream = ((HttpWebResponse)request.GetResponse()).GetResponseStream())
                {
                    XDocument xmlDocument = XDocument.Load(responseStream);
                    // Only the first <person> element is used.
                    XElement objectElement = xmlDocument.Descendants("person").FirstOrDefault();

                    // human readable string
                    var tempList = new List<string>();

                    // GetStatusString turns the numeric status into text, and unknown codes become
                    // an empty line value.
                    string statuss = objectElement.TryGetElementValue("statuss");
                    tempList.Add(this.GetStatusString(statuss));

                    // When firm is non-empty the name is "firm, fname", for example "X" and "Y"
                    // give "X, Y". Otherwise fname alone is used.
                    string name = string.Empty;
                    if (string.IsNullOrEmpty(objectElement.TryGetElementValue("firm")))
                    {
                        name = objectElement.TryGetElementValue("fname");
                    }
                    else
                    {
                        name = objectElement.TryGetElementValue("firm") + ", " + objectElement.TryGetElementValue("fname");
                    }

                    tempList.Add(name);

                    string regcode = objectElement.TryGetElementValue("regcode");
                    tempList.Add(regcode);

                    string registered = objectElement.TryGetElementValue("registered");
                    tempList.Add(registered);

                    string register = objectElement.TryGetElementValue("register");
                    tempList.Add(this.GetRegisterString(register));

                    // addressElement is the first <address> anywhere in the document, while the
                    // test below checks for a direct child of the person element.
                    XElement addressElement = xmlDocument.Descendants("address").FirstOrDefault();
                    if (objectElement.Element("address") != null)
                    {
                        var addressFull = addressElement.TryGetElementValue("adress_full");
                        tempList.Add(addressFull);

                        var city = addressElement.TryGetElementValue("city");
                        var index = addressElement.TryGetElementValue("index");
                        var region = addressElement.TryGetElementValue("region");
                        // Address keeps what follows the second comma. "A, B, C" gives "C"; "A, B"
                        // has no second comma, so upTo steps back to the first comma and the
                        // result is "B". With no comma, upTo becomes -1 and the whole string is
                        // kept.
                        var upTo = addressFull.IndexOf(',') + 1;
                        var commaIndex = addressFull.IndexOf(',', upTo);
                        if (commaIndex != -1)
                            upTo = commaIndex;
                        else
                            upTo--;

                        fullObject.Region = region;
                        fullObject.Address = addressFull.Substring(upTo + 1, addressFull.Length - (upTo + 1)).Trim();
                        fullObject.City = city;
                        // The "LV-" prefix is added only to a non-empty index, so "1010" becomes
                        // "LV-1010" and an empty index stays empty.
                        fullObject.Index = (string.IsNullOrEmpty(index) ? "" : "LV-") + index;
                    }
                    else
                    {
                        // An empty entry keeps tempList at seven items, which the format call
                        // needs.
                        tempList.Add("");
                        fullObject.Region = "";
                        fullObject.Address = "";
                        fullObject.City = "";
                        fullObject.Index = "";
                    }

                    var phone = objectElement.TryGetElementValue("phone");
                    // Cuts the phone to at most 50 characters.
                    phone = phone.Substring(0, (phone.Length > 50 ? 50 : phone.Length));
                    tempList.Add(phone);
                    fullObject.Phone = phone;

                    fullObject.Name = name;
                    fullObject.RegNr = regcode;

                    // fill richeditor with colored text
                    this.rchData.Text = string.Format(this.tempData, tempList[0], tempList[1], tempList[2], tempList[3], tempList[4], tempList[5], tempList[6]);
                    // For each non-empty value, the loop finds its text in the rendered panel,
                    // searching from the previous match onward. It subtracts j, the value's index
                    // in tempList, which equals the number of lines before it, to get the document
                    // position it colours blue.
                    int fromPos = 0;
                    foreach (var item in tempList)
                    {
                        if (!string.IsNullOrEmpty(item))
                        {
                            int j = tempList.IndexOf(item);
                            var pos = this.rchData.Document.CreatePosition(this.rchData.Text.IndexOf(item, fromPos) - j);
                            var range = this.rchData.Document.CreateRange(pos, item.Length);
                            var cp = this.rchData.Document.BeginUpdateCharacters(range);
                            cp.ForeColor = System.Drawing.Color.Blue;
                            cp.FontName = "Tahoma";
                            cp.FontSize = 10.0f;
                            this.rchData.Document.EndUpdateCharacters(cp);
                            fromPos = this.rchData.Text.IndexOf(item);
                        }
                    }
                }
            }
            catch (Exception)
            {
                // Any failure shows a message and clears the grid, panel, paging buttons and
                // label. fullObject keeps whatever had been assigned before the failure.
                LorlarexMessageBox.Show("Notikusi kļūda. Lūdzu mēģiniet vēlreiz!", LorlarexMessageBoxIcon.Exclamation);

                this.grdLursoft.DataBindings.Clear();
                this.grdLursoft.DataSource = null;
                this.rchData.Text = "";
                this.btnPrevRecords.Enabled = false;
                this.btnNextRecords.Enabled = false;
                this.lblSearchResult.Text = "Meklēšanas rezultāti. ";
            }
        }
        #endregion

        #region GetterSetter
        /// <summary>
        /// Maps status codes "1" to "7" to Latvian status text; any other value, including null,
        /// gives an empty string.
        /// </summary>
        private string GetStatusString(string statuss)
        {
            switch (statuss)
            {
                case "1":
                    return "Reģistrēts";
                case "2":
                    return "Likvidēts";
                case "3":
                    return "Reorganizēts";
                case "4":
                    return "Reģistrācija anulēta";
                case "5":
                    return "Likvidācijas process";
                case "6":
                    return "Maksātnespējas process";
                case "7":
                    return "Saimnieciskā darbība apturēta";
                default:
                    return "";
            }
        }

        /// <summary>
        /// Maps one-letter register codes to register names; unknown or null codes give an empty
        /// string.
        /// </summary>
        private string GetRegisterString(string register)
        {
            switch (register)
            {
                case "U":
                    return "Uzņēmumu reģistrs";
                case "S":
                    return "Sabiedrisko organizāciju reģistrs";
                case "K":
                    return "Komercreģistrs";
                case "E":
                    return "Eiropas ekonomisko interešu grupu reģsitrs";
                case "R":
                    return "Reliģisko organizāciju un to iestāžu reģistrs";
                case "B":
                    return "Biedrību un nodibinājumu reģistrs";
                case "T":
                    return "Šķīrējtiesu reģistrs";
                case "A":
                    return "Arodbiedrību reģistrs";
                case "P":
                    return "Politisko partiju reģistrs";
                case "C":
                    return "Pārstāvniecību reģistrs";
                case "O":
                    return "Politisko organizāciju un to apvienību reģistrs";
                default:
                    return "";
            }
        }
        #endregion

        #region Events
        /// <summary>
        /// A new search always starts again from page 0 and the first result batch.
        /// </summary>
        private void btnSearch_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(this.txtSearch.Text))
            {
                LorlarexMessageBox.Show("Lūdzu aizpildiet meklēšanas lauku.", LorlarexMessageBoxIcon.Information);
                return;
            }

            this.page = 0;
            if (GetData(0))
            {
                string virtualID = this.grdViewLursoft.GetRowCellValue(this.grdViewLursoft.GetRowHandle(0), this.grdViewLursoft.Columns["VirtualID"]).ToString();
                this.GetFull(virtualID);
            }
        }

        /// <summary>
        /// Combo index 1 searches by registration number and 0 by name; anything else, including 2
        /// or an unset -1, searches by address. A non-zero count binds a fresh list that replaces
        /// the previous rows, and zero clears the grid and detail panel.
        /// </summary>
        private bool GetData(int newFrom = 0)
        {
            BindingList<LursoftSearchObject> arr = new BindingList<LursoftSearchObject>();
            int count = 0;
            if (this.cboSearchType.SelectedIndex == 1)
            {
                count = this.Get(SearchType.RegCode, RemoveSoftChar(this.txtSearch.Text), ref arr, newFrom);
            }
            else if (this.cboSearchType.SelectedIndex == 0)
            {
                count = this.Get(SearchType.Name, RemoveSoftChar(this.txtSearch.Text), ref arr, newFrom);
            }
            else
            {
                count = this.Get(SearchType.Address, RemoveSoftChar(this.txtSearch.Text), ref arr, newFrom);
            }

            if (count == 0)
            {
                LorlarexMessageBox.Show("Neviens ieraksts nav atrasts.", LorlarexMessageBoxIcon.Information);
                this.grdLursoft.DataBindings.Clear();
                this.grdLursoft.DataSource = null;
                this.rchData.Text = "";
                return false;
            }

            this.grdLursoft.DataSource = arr;
            return true;
        }
        /// <summary>
        /// Only data rows (non-negative handles) are handled, and not during paging. Rows without a
        /// VirtualID value are skipped.
        /// </summary>
        private void grdViewLursoft_FocusedRowChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e)
        {
            if (e.FocusedRowHandle >= 0 && !this.pressedNextPrev)
            {
                if (this.grdViewLursoft.GetRowCellValue(e.FocusedRowHandle, this.grdViewLursoft.Columns["VirtualID"]) != null)
                {
                    string virtualID = this.grdViewLursoft.GetRowCellValue(e.FocusedRowHandle, this.grdViewLursoft.Columns["VirtualID"]).ToString();
                    this.GetFull(virtualID);
                }
            }
        }

        /// <summary>
        /// The button caption acts as the connection state. Empty credentials are replaced by the
        /// demo account before the attempt. A failed login unchecks remember, so FormClosing will
        /// then clear the saved credentials.
        /// </summary>
        private void btnConnect_Click(object sender, EventArgs e)
        {
            if (this.btnConnect.Text == "Pieslēgties")
            {
                if (string.IsNullOrEmpty(this.txtUser.Text) || string.IsNullOrEmpty(this.txtPassword.Text))
                {
                    txtUser.Text = "demo_konts";
                    txtPassword.Text = "12345678!@#$@#$%^&";
                }

                if (this.LogIn())
                {

                    LorlarexMessageBox.Show("Pieslēgšanās notikusi veiksmīgi.", LorlarexMessageBoxIcon.Information);
                    this.btnSearch.Enabled = true;
                    this.btnConnect.Text = "Atslēgties";
                    this.txtUser.Enabled = false;
                    this.txtPassword.Enabled = false;
                }
                else
                {
                    LorlarexMessageBox.Show("Pieslēgšanās notikusi neveiksmīgi. Lūdzu mēģiniet atkārtoti.", LorlarexMessageBoxIcon.Information);
                    this.chkRememberPassword.Checked = false;
                    this.btnSearch.Enabled = false;
                }
            }
            else
            {
                // A successful logout unlocks the credentials and clears all search state. A
                // failed logout only disables searching and leaves the caption as "Atslēgties".
                if (this.LogOut())
                {
                    LorlarexMessageBox.Show("Atslēgšanās notikusi veiksmīgi.", LorlarexMessageBoxIcon.Information);
                    this.btnConnect.Text = "Pieslēgties";
                    this.btnSearch.Enabled = false;
                    this.txtUser.Enabled = true;
                    this.txtPassword.Enabled = true;
                    this.txtSearch.Text = "";
                    this.grdLursoft.DataBindings.Clear();
                    this.grdLursoft.DataSource = null;
                    this.rchData.Text = "";
                    this.btnPrevRecords.Enabled = false;
                    this.btnNextRecords.Enabled = false;
                }
                else
                {
                    LorlarexMessageBox.Show("Atslēgšanās notikusi neveiksmīgi. Lūdzu mēģiniet atkārtoti.", LorlarexMessageBoxIcon.Information);
                    this.btnSearch.Enabled = false;
                }
            }
        }

        /// <summary>
        /// The numeric values are not sent anywhere; the enum only selects the URL branch in Get.
        /// </summary>
        public enum SearchType
        {
            RegCode = 1,
            Name = 2,
            Address = 3
        }

        /// <summary>
        /// Lower-cases the input and replaces the eleven Latvian letters with diacritics by their
        /// base letters, for example "Ēnas" becomes "enas". Digits and other characters are
        /// unchanged, so registration numbers pass through as typed.
        /// </summary>
        private string RemoveSoftChar(string input)
        {
            char[] array = input.ToLower().ToCharArray();
            for (int i = 0; i < array.Count(); i++)
            {
                switch (array[i])
                {
                    case 'ā':
                        array[i] = 'a';
                        break;
                    case 'č':
                        array[i] = 'c';
                        break;
                    case 'ē':
                        array[i] = 'e';
                        break;
                    case 'ģ':
                        array[i] = 'g';
                        break;
                    case 'ī':
                        array[i] = 'i';
                        break;
                    case 'ķ':
                        array[i] = 'k';
                        break;
                    case 'ļ':
                        array[i] = 'l';
                        break;
                    case 'ņ':
                        array[i] = 'n';
                        break;
                    case 'š':
                        array[i] = 's';
                        break;
                    case 'ū':
                        array[i] = 'u';
                        break;
                    case 'ž':
                        array[i] = 'z';
                        break;
                }
            }

            return new string(array);
        }

        /// <summary>
        /// With remember checked, the current user name and password are stored in user settings;
        /// otherwise the stored values are blanked. Save runs in both cases, every time the form
        /// closes.
        /// </summary>
        private void PartnerEditLursoftForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (this.chkRememberPassword.Checked)
            {
                Settings.Default.LursoftUsername = this.txtUser.Text;
                Settings.Default.LursoftPassword = this.txtPassword.Text;
                Settings.Default.LursoftRememberData = true;
            }
            else
            {
                Settings.Default.LursoftRememberData = false;
                Settings.Default.LursoftUsername = string.Empty;
                Settings.Default.LursoftPassword = string.Empty;
            }

            Settings.Default.Save();
        }

        /// <summary>
        /// Example: countFull 25, countShown 10, page 0, countFrom 1. Since 25 &gt; 10, page
        /// becomes 1 and records from 11 are requested. If GetData fails, page and the flag are
        /// restored so the form stays on the old page. Get has already set the next button, and the
        /// check at the end disables it again on an exact match.
        /// </summary>
        private void btnNextRecords_Click(object sender, EventArgs e)
        {
            if (this.countFull > this.countShown + (this.page * 10))
            {
                this.pressedNextPrev = true;
                this.page++;
                if (!this.GetData(this.countFrom + 10))
                {
                    this.page--;
                    this.pressedNextPrev = false;
                    return;
                }
                string virtualID = this.grdViewLursoft.GetRowCellValue(this.grdViewLursoft.GetRowHandle(0), this.grdViewLursoft.Columns["VirtualID"]).ToString();
                this.GetFull(virtualID);
                this.pressedNextPrev = false;
                if (this.countFull == this.countShown + (this.page * 10))
                {
                    this.btnNextRecords.Enabled = false;
                }
            }
        }

        /// <summary>
        /// Example: countFrom 21 requests records from 11 and lowers page by one. A failed request
        /// restores page. Get has already updated the previous button from the new count_from.
        /// </summary>
        private void btnPrevRecords_Click(object sender, EventArgs e)
        {
            if (this.countFrom > 10)
            {
                this.pressedNextPrev = true;
                this.page--;
                if (!this.GetData(this.countFrom - 10))
                {
                    this.page++;
                    this.pressedNextPrev = false;
                    return;
                }
                string virtualID = this.grdViewLursoft.GetRowCellValue(this.grdViewLursoft.GetRowHandle(0), this.grdViewLursoft.Columns["VirtualID"]).ToString();
                this.GetFull(virtualID);
                this.pressedNextPrev = false;
                if (this.countFrom < 10)
                {
                    this.btnPrevRecords.Enabled = false;
                }
            }
        }

        /// <summary>
        /// Clearing the results on every type change keeps the grid from showing rows found with a
        /// different search type. page is reset later, by the next search.
        /// </summary>
        private void cboSearchType_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.grdLursoft.DataBindings.Clear();
            this.grdLursoft.DataSource = null;
            this.rchData.Text = "";
            this.btnPrevRecords.Enabled = false;
            this.btnNextRecords.Enabled = false;
            this.lblSearchResult.Text = "Meklēšanas rezultāti. ";
        }

        /// <summary>
        /// The dialog shows fullObject beside the partner's current data. On Yes its static
        /// ResultCheckEdits is copied into Result right away and the form closes; on No the form
        /// stays open.
        /// </summary>
        private void btnOk_Click(object sender, EventArgs e)
        {
            // ask user if he is confident about inputed data
            if (DialogResult.Yes == PartnerEditLorlarexCollationMessageBox.Show(
                "Vēlaties ierakstīt šo informāciju partnera kartiņā:\n",
                LorlarexMessageBoxButtons.YesNo, LorlarexMessageBoxIcon.Information, fullObject, this.nameIsEmpty, this.lorlarexPartnerData, PartnerFormType.Lursoft))
            {
                this.Result = PartnerEditLorlarexCollationMessageBox.ResultCheckEdits;
                this.Close();
            }
        }

        /// <summary>
        /// Removing every item leaves the read-only detail panel without context menu entries.
        /// </summary>
        private void rchData_PopupMenuShowing(object sender, DevExpress.XtraRichEdit.PopupMenuShowingEventArgs e)
        {
            e.Menu.Items.Clear();
        }

        /// <summary>
        /// Enter (character 13) runs the same search as the button, but only while searching is
        /// enabled. Empty text returns without a message.
        /// </summary>
        private void txtSearch_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == (Char)13 && this.btnSearch.Enabled)
            {
                if (string.IsNullOrEmpty(this.txtSearch.Text))
                    return;

                this.page = 0;
                if (GetData(0))
                {
                    string virtualID = this.grdViewLursoft.GetRowCellValue(this.grdViewLursoft.GetRowHandle(0), this.grdViewLursoft.Columns["VirtualID"]).ToString();
                    this.GetFull(virtualID);
                }
            }
        }

        /// <summary>
        /// This only warns; the box stays checked even when the fields are empty.
        /// </summary>
        private void chkRememberPassword_CheckedChanged(object sender, EventArgs e)
        {
            if (this.chkRememberPassword.Checked)
            {
                if (string.IsNullOrEmpty(this.txtUser.Text) || string.IsNullOrEmpty(this.txtPassword.Text))
                {
                    LorlarexMessageBox.Show("Lūdzu ievadiet lietotājvārdu un paroli.", LorlarexMessageBoxIcon.Information);
                }
            }
        }
        #endregion
    }
}
