/*
 * Talks to an EDI service in one of two modes, chosen by which Init runs: REST calls under the
 * channel's URL with an API key header, or SOAP posts to one endpoint with a client certificate
 * and a user and password in the envelope header. Both Init overloads end in Open, which asks the
 * service for the channel and resets the session counters. GetOrders, markReceived and
 * SendDocument then go through Call and raise those counters, and writeSessionLog writes them to
 * the shared log file. Requests and answers are XML, with file contents carried as Base64.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Xml.Linq;

namespace Lorlarex.Data
{
    /// <summary>
    /// Telema EDI driver behind TelemaCOM: the REST mode (endpoint, API key, channel) or the older SOAP
    /// mode (client certificate, endpoint, SOAP user and password). Downloads the channel's inbox into a
    /// folder, marks documents received, sends documents and keeps a log of errors and sessions.
    /// </summary>
    public class Telema
    {
        /// <summary>0 nothing new, 1 documents saved, 2 saved and more still waiting.</summary>
        public enum GetOrdersResult
        {
            NoDocs = 0,
            Docs = 1,
            NewDocs = 2
        }

        /// <summary>
        /// The SOAP 1.1 envelope namespace, used both to build requests and to find the Body of
        /// answers.
        /// </summary>
        private static readonly XNamespace Soap = "http://schemas.xmlsoap.org/soap/envelope/";

        /// <summary>The log that CustomError, the session summary and the Telema log window share.</summary>
        public static string LogFile = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "Lorlarex", "Telema.log");

        /// <summary>
        /// Becomes true only when Open's channel call succeeds; a failing certificate load or call
        /// leaves it false.
        /// </summary>
        public bool connectionEstablished = false;
        private string endpoint;
        private string apiKey;
        private string channelId;
        private string soapUsername;
        private string soapPassword;
        private X509Certificate2 certificate;
        private DateTime sessionStart;
        /// <summary>
        /// Per-session counts, reset by Open and reported by writeSessionLog.
        /// </summary>
        private int received, marked, sent;

        /// <summary>REST mode.</summary>
        public bool Init(string endpoint, string apiKey, string channelId)
        {
            this.endpoint = endpoint;
            this.apiKey = apiKey;
            this.channelId = channelId;
            // Clearing the SOAP user is what puts Call in REST mode, since Call checks only this
            // field.
            soapUsername = null;
            certificate = null;
            return Open();
        }

        /// <summary>Older SOAP mode with a client certificate.</summary>
        public bool Init(string certFile, string certpass, string endpoint, string soapUsername, string soapPassword)
        {
            connectionEstablished = false;
            certificate = new X509Certificate2(certFile, certpass);
            this.endpoint = endpoint;
            this.soapUsername = soapUsername;
            this.soapPassword = soapPassword;
            return Open();
        }

        private bool Open()
        {
            connectionEstablished = false;
            // Replaces the channel id with the one the service returns; in REST mode the given id
            // builds this first URL. Open either returns true or throws from Call.
            channelId = (string)Call("Channel", "GET", "", null).Attribute("id");
            sessionStart = DateTime.Now;
            received = marked = sent = 0;
            connectionEstablished = true;
            return true;
        }

        /// <summary>Saves the inbox documents into the folder under their file names.</summary>
        public GetOrdersResult GetOrders(string path)
        {
            var inbox = Call("Inbox", "GET", "inbox", null);
            var documents = inbox.Elements("document").ToList();
            foreach (var document in documents)
            {
                // Path.GetFileName strips any folder part the service sends, so each file lands
                // directly in the given folder; a file of the same name is overwritten.
                File.WriteAllBytes(Path.Combine(path, Path.GetFileName((string)document.Attribute("fileName"))), Convert.FromBase64String(document.Value));
                received++;
            }
            if (documents.Count == 0)
                return GetOrdersResult.NoDocs;
            // An empty inbox gives NoDocs whatever remaining says. Example: three documents with
            // remaining="5" give NewDocs, with remaining="0" Docs.
            return (int)inbox.Attribute("remaining") > 0 ? GetOrdersResult.NewDocs : GetOrdersResult.Docs;
        }

        public bool markReceived(string docID, string selfGLN, string selfName, string selfRegNr, string selfVatNr)
        {
            return markReceived(new[] { docID }, selfGLN, selfName, selfRegNr, selfVatNr);
        }

        /// <summary>Marks all the documents received, or none when one is unknown.</summary>
        public bool markReceived(string[] docID, string selfGLN, string selfName, string selfRegNr, string selfVatNr)
        {
            // All ids go in one request next to the sender's own details; the count rises only
            // after the call returns, since a refusal throws.
            Call("Received", "POST", "inbox/received", new XElement("received", Self(selfGLN, selfName, selfRegNr, selfVatNr),
                docID.Select(id => new XElement("id", id))));
            marked += docID.Length;
            return true;
        }

        /// <summary>Sends the file; gives back the document id and its status.</summary>
        public string[] SendDocument(string path, string selfGLN, string selfName, string selfRegNr, string selfVatNr)
        {
            var answer = Call("Send", "POST", "outbox", new XElement("document", new XAttribute("fileName", Path.GetFileName(path)),
                Self(selfGLN, selfName, selfRegNr, selfVatNr), Convert.ToBase64String(File.ReadAllBytes(path))));
            sent++;
            // The id and status attributes of the answer; a missing attribute comes back as null.
            return new[] { (string)answer.Attribute("id"), (string)answer.Attribute("status") };
        }

        public void writeSessionLog()
        {
            // One summary line: the channel, when Open ran, and the three counters.
            Log($"Telema session {channelId} since {sessionStart:yyyy-MM-dd HH:mm:ss}: {received} received, {marked} marked received, {sent} sent");
        }

        public static void Log(string line)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(LogFile));
            File.AppendAllText(LogFile, $"{DateTime.Now:yyyy-MM-dd HH:mm:ss} {line}{Environment.NewLine}");
        }

        private static object[] Self(string gln, string name, string regNr, string vatNr)
        {
            // Null details become empty strings because an XAttribute cannot take a null value.
            return new object[] { new XAttribute("gln", gln ?? ""), new XAttribute("name", name ?? ""), new XAttribute("regnr", regNr ?? ""), new XAttribute("vatnr", vatNr ?? "") };
        }

        /// <summary>One call in the mode chosen by Init; a refusal throws with the service's text.</summary>
        private XElement Call(string operation, string method, string path, XElement body)
        {
            bool soap = soapUsername != null;
            // REST example: endpoint "E/", channel "a b" and path "inbox" give
            // "E/channels/a%20b/inbox"; an empty path stops at the channel. SOAP uses the bare
            // endpoint for every operation.
            string url = soap ? endpoint : endpoint.TrimEnd('/') + "/channels/" + Uri.EscapeDataString(channelId ?? "") + (path.Length > 0 ? "/" + path : "");
            var request = (HttpWebRequest)WebRequest.Create(url);
            request.Timeout = 30 * 1000;
            // SOAP always posts, and the operation name travels in the SOAPAction header and as
            // the element wrapping the body.
            request.Method = soap ? "POST" : method;
            if (soap)
            {
                request.Headers["SOAPAction"] = operation;
                request.ClientCertificates.Add(certificate);
                // The envelope is built even for a null body, so in SOAP mode every call sends a
                // body.
                body = new XElement(Soap + "Envelope",
                    new XElement(Soap + "Header", new XElement("Auth", new XElement("Username", soapUsername), new XElement("Password", soapPassword))),
                    new XElement(Soap + "Body", new XElement(operation, body)));
            }
            else
            {
                request.Headers["X-Api-Key"] = apiKey;
            }
            if (body != null)
            {
                byte[] bytes = Encoding.UTF8.GetBytes(body.ToString(SaveOptions.DisableFormatting));
                request.ContentType = "text/xml; charset=utf-8";
                // ContentLength is set before the request stream is opened, as HttpWebRequest
                // requires.
                request.ContentLength = bytes.Length;
                using (var stream = request.GetRequestStream())
                    stream.Write(bytes, 0, bytes.Length);
            }
            // Only WebExceptions carrying an HTTP response are caught below; timeouts and other
            // failures leave as they are.
            try
            {
                using (var response = request.GetResponse())
                using (var stream = response.GetResponseStream())
                {
                    var answer = XElement.Load(stream);
                    // A SOAP answer is unwrapped to the first element inside Body, so callers read
                    // the same shape in both modes.
                    return soap ? answer.Element(Soap + "Body").Elements().First() : answer;
                }
            }
            catch (WebException ex) when (ex.Response is HttpWebResponse failed)
            {
                string text;
                using (var reader = new StreamReader(failed.GetResponseStream()))
                    text = reader.ReadToEnd();
                try
                {
                    var error = XElement.Parse(text);
                    // A SOAP fault gives its faultstring, any other XML error its whole text
                    // content.
                    text = (string)error.Descendants("faultstring").FirstOrDefault() ?? error.Value;
                }
                catch (Exception)
                {
                    // not XML: the text as it came
                }
                // Example: a 404 on Received throws "Received: 404 " followed by the service's
                // text.
                throw new InvalidOperationException($"{operation}: {(int)failed.StatusCode} {text}");
            }
        }
    }
}
