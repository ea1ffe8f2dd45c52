/*
 * Static helpers for MD5 hex hashing, digit and string handling, stripping XML namespaces, and
 * HTTP calls to the service at Properties.Settings.Default.FirmasAddress. Each of the three
 * service methods sends one GET over HTTP/1.0 with keep-alive off and a 10-second timeout. Each
 * then loads the reply with XDocument and reads elements by name. LogInToFirmas returns a session
 * id through its ref parameter, and CheckSession and GetUserMonitoringList send that id as their
 * SessionId query value, so login has to happen first. The only state they share is the
 * application settings and the process-wide ServicePointManager flag that CheckSession sets.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Security.Cryptography;
using System.Xml;
using System.Text.RegularExpressions;
using System.Net;
using System.IO;
using System.Xml.Linq;
using Lorlarex.Exceptions;
using Lorlarex.Core;
using DevExpress.XtraEditors;
using System.Windows.Forms;


namespace Lorlarex.Win.Common
{
    public static class CommonFunctions
    {
        /// <summary>
        /// Returns the MD5 digest of the input as lowercase hex: the 16 hash bytes give a
        /// 32-character string.
        /// </summary>
        public static string CalculateMd5Hash(string input)
        {
            // step 1, calculate MD5 hash from input
            MD5 md5 = System.Security.Cryptography.MD5.Create();
            // ASCII encoding turns every character outside the ASCII range into '?' before
            // hashing.
            byte[] inputBytes = System.Text.Encoding.ASCII.GetBytes(input);
            byte[] hash = md5.ComputeHash(inputBytes);

            // step 2, convert byte array to hex string
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < hash.Length; i++)
            {
                // The "x2" format pads each byte to two lowercase digits, so byte 10 becomes "0a"
                // rather than "a" and the output length stays fixed.
                sb.Append(hash[i].ToString("x2"));
            }
            return sb.ToString();
        }

        /// <summary>
        /// Joins the elements with no separator, so {"ab", "c"} gives "abc" and an empty array
        /// gives an empty string.
        /// </summary>
        public static string ConvertStringArrayToString(string[] array)
        {
            // Concatenate all the elements into a StringBuilder.
            StringBuilder builder = new StringBuilder();
            foreach (string value in array)
            {
                // A null element appends nothing, but a null array throws when the foreach starts.
                builder.Append(value);
                
            }
            return builder.ToString();
        }

        /// <summary>
        /// Only the ASCII characters '0' to '9' pass, so other Unicode digits return false. An
        /// empty string returns true because the loop never runs.
        /// </summary>
        public static bool IsDigitsOnly(string str)
        {
            foreach (char c in str)
            {
                if (c < '0' || c > '9')
                    return false;
            }

            return true;
        }

        public static string GetDigitsFromString(string txt)
        {
            // \D matches every character that is not a Unicode decimal digit, so "A-12 b3" becomes
            // "123" and non-ASCII digits are kept.
            return Regex.Replace(txt, @"\D", "");
        }

        public abstract class XmlUtils
        {
            /// <summary>
            /// Strips xmlns declarations and the prefixes of element and attribute names from the text
            /// and reparses it, so elements can be found by plain name. A new document is returned and
            /// the input is left unchanged.
            /// </summary>
            public static XmlDocument StripXmlDocumentNamespace(XmlDocument xmlDocument)
            {
                XmlDocument cleanXmlDocument = new XmlDocument();
                // The inner pass removes xmlns and xmlns:prefix declarations with their quoted
                // values. The outer pass then removes prefixes after "<" or "</" and before
                // attribute names followed by ="..." (for example <a:Item b:id="1"> becomes <Item
                // id="1">).
                cleanXmlDocument.LoadXml(Regex.Replace(Regex.Replace(xmlDocument.OuterXml, @"(xmlns:?[^=]*=[""][^""]*[""])", "",
                                                 RegexOptions.IgnoreCase | RegexOptions.Multiline),
                                                 @"(?<=</?)[\w.-]+:|(?<=\s)[\w.-]+:(?=[\w.-]+\s*=\s*"")", ""));
                return cleanXmlDocument;
            }
        }

        public abstract class FirmasCommonFunctions
        {
            /// <summary>
            /// Returns false only when the reply carries errorCode -3. Any other code, an empty
            /// code or no error element counts as a live session. Only LorlarexException is caught
            /// here, so network, XML and number-parse errors reach the caller.
            /// </summary>
            public static bool CheckSession(string sessionId)
            {

                bool ret = false;
                // The session id is placed in the query string as given, without escaping.
                var url = string.Format(Properties.Settings.Default.FirmasAddress + "?SessionId={0}", sessionId);
                
                // ServicePointManager is process-wide, so turning off Expect: 100-continue here
                // also affects every later request in the application.
                ServicePointManager.Expect100Continue = false;
                HttpWebRequest request = null;

                Stream response = null;
                  
                request = (HttpWebRequest)HttpWebRequest.Create(url);
                request.PreAuthenticate = false;
                request.KeepAlive = false;
                request.Method = "GET";
                request.ProtocolVersion = HttpVersion.Version10;
                request.Timeout = 10000;

                try
                {
                    using (response = ((HttpWebResponse)request.GetResponse()).GetResponseStream())
                    {

                        // The lookup uses the header namespace, so an errorCode element in any
                        // other namespace is not found and the session counts as live.
                        XDocument doc = XDocument.Load(response);
                        //XML failas ir bez namespace, tāpēc esam spiesti manuāli norādīt
                        XNamespace NSFirmasLvHeader = "x-schema:http://www.firmas.lv/schemas/firmaslv_header.xsd";
                        //atrodam kļūdas daļu
                        var errorEl = doc.Descendants(NSFirmasLvHeader + "errorCode").FirstOrDefault();

                        if (errorEl != null)
                        {
                            var errorCode = errorEl.Value;

                            if (!string.IsNullOrEmpty(errorCode))
                            {
                                // For example, errorCode "-3" leaves ret false, while "0" or "12"
                                // sets it to true.
                                if (Int32.Parse(errorCode) == -3)
                                {
                                    ret = false;
                                }
                                else
                                {
                                    ret = true;
                                }
                            }
                            else
                            {
                                ret = true;
                            }

                        }
                        else
                        {
                            ret = true;
                        }
                    }
                }

                catch (LorlarexException)
                {
                    return ret;
                }
                return ret;
            }

            /// <summary>
            /// Returns true only when the reply has a non-empty SessionId and no errorCode element
            /// in the header namespace. Any exception, including a missing element, makes it return
            /// false.
            /// </summary>
            public static bool LogInToFirmas(string username, string password, ref string sessionID,
                                          ref string subscriptionProfiles, ref string subscriptionProfilesUsed,
                                          ref string subscriptionEnd)
            {

                try
                {
                    // Credentials are percent-escaped, and a null username or password is sent as
                    // an empty value.
                    HttpWebRequest request = (HttpWebRequest)WebRequest.Create(String.Format(
                        Properties.Settings.Default.FirmasAddress + "?act=LOGINXML&Userid={0}&Password={1}",
                        Uri.EscapeDataString(username ?? string.Empty), Uri.EscapeDataString(password ?? string.Empty)));
                    HttpWebResponse httpWebResponse = null;
                    Stream response = null;


                    request.KeepAlive = false;
                    request.Timeout = 10000;
                    request.Method = "GET";
                    request.ProtocolVersion = HttpVersion.Version10;
                    httpWebResponse = (HttpWebResponse)request.GetResponse();

                    using (response = httpWebResponse.GetResponseStream())
                    {

                        XDocument doc = XDocument.Load(response);

                        //XML failas ir bez namespace, tāpēc esam spiesti manuāli norādīt
                        XNamespace NSFirmasLvHeader = "x-schema:http://www.firmas.lv/schemas/firmaslv_header.xsd";

                        var elements = doc.Descendants(NSFirmasLvHeader + "SessionId").FirstOrDefault();
                        // A missing SessionId element throws here and the catch returns false. In
                        // that case none of the ref arguments change.
                        sessionID = elements.Value;

                        //atrodam kļūdas daļu
                        var errorEl = doc.Descendants(NSFirmasLvHeader + "errorCode").FirstOrDefault();

                        // The session id from the reply has already been written to sessionID when
                        // an error reply returns false, so callers should check the return value
                        // and not the ref value.
                        if (errorEl != null)
                        {
                            return false;
                        }
                        else
                        {
                            // The three subscription values are assigned in order. If a later
                            // element is missing, the earlier refs are already updated and the
                            // method returns false.
                            elements = doc.Descendants(NSFirmasLvHeader + "SubscriptionProfiles").FirstOrDefault();
                            subscriptionProfiles = elements.Value;

                            elements = doc.Descendants(NSFirmasLvHeader + "SubscriptionProfilesUsed").FirstOrDefault();
                            subscriptionProfilesUsed = elements.Value;

                            elements = doc.Descendants(NSFirmasLvHeader + "SubscriptionEnd").FirstOrDefault();
                            subscriptionEnd = elements.Value;
                        }

                        httpWebResponse.Close();
                        
                    }
                    return (!string.IsNullOrEmpty(sessionID));
                }
                catch(Exception)
                {
                    return false;
                }

            }

            /// <summary>
            /// Returns every element named "code" in the reply. If a failure happens before the
            /// list is built, the result is empty instead of an exception.
            /// </summary>
            public static List<XElement> GetUserMonitoringList(string sessionID)
            {
                List<XElement> monitoringCodeList = new List<XElement>();

                try
                {
                    HttpWebRequest request =
                        (HttpWebRequest) WebRequest.Create(string.Format(
                            Properties.Settings.Default.FirmasAddress + "?act=MONITORING_LIST&SessionId={0}", sessionID));
                    HttpWebResponse httpWebResponse = null;
                    Stream response = null;


                    request.KeepAlive = false;
                    request.Timeout = 10000;
                    request.Method = "GET";
                    request.ProtocolVersion = HttpVersion.Version10;
                    httpWebResponse = (HttpWebResponse) request.GetResponse();

                    using (response = httpWebResponse.GetResponseStream())
                    {
                        XDocument doc = XDocument.Load(response);

                        //XML failas ir bez namespace, tāpēc esam spiesti manuāli norādīt
                        XNamespace NSFirmasLvHeader = "x-schema:http://www.firmas.lv/schemas/firmaslv_header.xsd";

                        // "code" is looked up with no namespace, so only code elements without a
                        // namespace are returned. The returned elements stay attached to the
                        // loaded document.
                        monitoringCodeList = doc.Descendants("code").ToList();

                        httpWebResponse.Close();
                               
                    }
                }
                catch (Exception)
                {
                    return monitoringCodeList;
                }
                return monitoringCodeList;
                
            }
        }
    }
}
