/*
 * Asks the Firmas service whether any monitored company has an event newer than the user's last
 * recorded monitoring visit. CheckNewMonitoringEvents first secures a session: it logs in when no
 * session is given, or when the given session is rejected. It then fetches the monitoring list
 * over HTTP GET and parses each returned object into arr. Finally it compares the newest event
 * date with the LastMonitoringVisitDate setting and returns true only when a strictly newer event
 * exists.
 */
namespace Lorlarex.Win.Forms.Firmas {
    using UV;

    using Lorlarex.Win.Common;
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Net;
    using System.Windows.Forms;
    using System.Xml;

    public class MonitoringFunctions {
        private COM com;
        private string firmasLogin = "";
        private string firmasPassword = "";
        /// <summary>
        /// Passed by ref to the login helper, so a fresh session replaces the value in this field;
        /// the caller's own argument is not updated.
        /// </summary>
        private string SessionID;
        private string subscriptionProfiles = string.Empty;
        private string subscriptionProfilesUsed = string.Empty;
        private string subscriptionEnd = string.Empty;
        /// <summary>
        /// Rebuilt on each call that reaches the request, and holds the events parsed from that
        /// response.
        /// </summary>
        private List<Monitoring.MonitoringSearchObject> arr;
        private bool logedIn;
        private DateTime lastMonitoringVisiteDateTimeDateTime;
		public bool CheckNewMonitoringEvents(string firmasLogin, string firmasPassword, string sessionID) {
            this.firmasLogin = firmasLogin;
            this.firmasPassword = firmasPassword;
			SessionID = sessionID;
         	bool result = false;
           	// With remembered credentials enabled, the saved username and password replace the
           	// parameters used by the login calls below, while the fields keep the values that were
           	// passed in.
           	if (Properties.Settings.Default.FirmasRememberData)
			{
                firmasLogin = Properties.Settings.Default.FirmasUsername;
                firmasPassword = Properties.Settings.Default.FirmasPassword;
			}
            com = new COM();

            // A null or empty session forces a login; otherwise the session is checked first, and
            // a login is tried only if the check fails.
            if (string.IsNullOrEmpty(SessionID))
            {
                if (CommonFunctions.FirmasCommonFunctions.LogInToFirmas(firmasLogin, firmasPassword, ref SessionID, ref subscriptionProfiles, ref subscriptionProfilesUsed, ref subscriptionEnd))
                {
                    logedIn = true;
                }
            }
            else
            {
                if (!CommonFunctions.FirmasCommonFunctions.CheckSession(SessionID))
                {
                    if (CommonFunctions.FirmasCommonFunctions.LogInToFirmas(firmasLogin, firmasPassword, ref SessionID, ref subscriptionProfiles, ref subscriptionProfilesUsed, ref subscriptionEnd))
                    {
                        logedIn = true;
                    }
                }
                // A session the service still accepts is used as it is (it was never marked as logged in).
                else logedIn = true;
            }

            if (logedIn)
            {
                arr = new List<Monitoring.MonitoringSearchObject>();
                string res = string.Empty;
                // The session goes in as a query parameter, and the start value is fixed in the
                // URL rather than taken from the last visit date.
                string url = string.Format(Properties.Settings.Default.FirmasAddress + "?act=MONITORING&start=1990-04-00&SessionId={0}", SessionID);
                // This is a process-wide ServicePointManager setting, so it also affects later
                // requests made by the application.
                ServicePointManager.Expect100Continue = false;
                HttpWebRequest request = null;

                Stream httpWebStream = null;
                request = (HttpWebRequest)WebRequest.Create(url);
                request.PreAuthenticate = false;
                request.KeepAlive = false;
                request.Method = "GET";
                // Uses HTTP/1.0 without keep-alive and a 10-second timeout; a timeout surfaces as
                // a WebException and makes the method return false.
                request.ProtocolVersion = HttpVersion.Version10;
                request.Timeout = 10000;
                try
                {
                    using (httpWebStream = ((HttpWebResponse)request.GetResponse()).GetResponseStream())//get the response
                    {
                        var document = System.Xml.Linq.XDocument.Load(httpWebStream);
                        var Namespace = (System.Xml.Linq.XNamespace)"x-schema:http://www.firmas.lv/schemas/firmaslv_header.xsd";
                        // An ErrorCode element in the header namespace means the service refused
                        // the request, so no events are read.
                        var errorCode = document.Descendants(Namespace + "ErrorCode").FirstOrDefault();
                        if (errorCode != null)
                        {
                            return false;
                        }
                       var countFull = document.Descendants("count_full").FirstOrDefault();
                        var obj = document.Descendants("object");
                        foreach (var el in obj)
                        {
                            // Each object must contain every one of these child elements. A
                            // missing one throws NullReferenceException, and an unparsable date
                            // makes DateTime.Parse (current culture) throw FormatException; the
                            // WebException handler catches neither.
                            string name = el.Descendants("name").FirstOrDefault().Value;
                            string regcode = el.Descendants("regcode").FirstOrDefault().Value;
                            string event_description = el.Descendants("event_description").FirstOrDefault().Value;
                            DateTime event_dateTime = DateTime.Parse(el.Descendants("event_date").FirstOrDefault().Value);
                            string monitor_id = el.Descendants("monitor_id").FirstOrDefault().Value;
                            string event_type = el.Descendants("event_type").FirstOrDefault().Value;
                            if (string.IsNullOrEmpty(el.Descendants("event_type").FirstOrDefault().Value))
                            {
                                arr.Add(new Monitoring.MonitoringSearchObject(name, regcode, monitor_id, false, event_description, event_dateTime, Common.MonitoringType.Null));
                            }
                            else
                            {
                                arr.Add(new Monitoring.MonitoringSearchObject(name, regcode, monitor_id, false, event_description, event_dateTime, Common.MonitoringType.Null));
                            }
                        }
                    }
                    // With no events returned, result stays false.
                    if (arr.Count > 0)
                    {
                        DateTime lastEventDate = arr.Max(date => date.Event_Date);
                        lastMonitoringVisiteDateTimeDateTime = Properties.Settings.Default.LastMonitoringVisitDate;
                        // Only a strictly later date counts: if the newest event equals the stored
                        // visit date, Compare returns 0 and the result stays false, while one
                        // second later gives true.
                        if (DateTime.Compare(lastEventDate, lastMonitoringVisiteDateTimeDateTime) > 0)
                        {
                            result = true;
                        }

                    }
                }
                catch (WebException)
                {
                    result = false;
                }
            }

            return result;
          }
    }
}
