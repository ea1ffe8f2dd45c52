// Stand-in base for the outside servers that the Lorlarex dialogs call (Lursoft, Firmas.lv, Telema):
// a small HTTP server on 127.0.0.1 that answers each request with XML computed from the request and
// from the stand-in's own data file (data/*.xml, embedded); and the login, sessions and error answer
// that Lursoft and Firmas.lv share.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Xml.Linq;

namespace Services
{
    public abstract class StandIn : IDisposable
    {
        private HttpListener listener;
        protected readonly XDocument Data;
        /// <summary>The header namespace and the error elements' first word (Lursoft, Firmas.lv).</summary>
        protected readonly XNamespace Header;
        private readonly string error;
        /// <summary>The logged-in users by session id.</summary>
        protected readonly Dictionary<string, XElement> Sessions = new Dictionary<string, XElement>();

        protected StandIn(string dataFile, XNamespace header = null, string error = null)
        {
            Header = header;
            this.error = error;
            using (var stream = typeof(StandIn).Assembly.GetManifestResourceStream(dataFile))
                Data = XDocument.Load(stream);
        }

        public static StandIn Create(string name)
        {
            switch (name)
            {
                case "lursoft": return new Lursoft();
                case "firmas": return new Firmas();
                case "telema": return new Telema();
                default: throw new ArgumentException("unknown stand-in: " + name);
            }
        }

        /// <summary>Starts listening; port 0 takes a free one.</summary>
        public string Start(int port = 0)
        {
            if (port == 0)
            {
                var probe = new TcpListener(IPAddress.Loopback, 0);
                probe.Start();
                port = ((IPEndPoint)probe.LocalEndpoint).Port;
                probe.Stop();
            }
            string baseAddress = $"http://127.0.0.1:{port}/";
            listener = new HttpListener();
            listener.Prefixes.Add(baseAddress);
            listener.Start();
            new Thread(Loop) { IsBackground = true }.Start();
            return baseAddress;
        }

        private void Loop()
        {
            while (listener.IsListening)
            {
                HttpListenerContext context;
                try { context = listener.GetContext(); }
                catch (Exception) { return; }
                Serve(context);
            }
        }

        private void Serve(HttpListenerContext context)
        {
            int status = 200;
            string body;
            try
            {
                string requestBody;
                using (var reader = new StreamReader(context.Request.InputStream, Encoding.UTF8))
                    requestBody = reader.ReadToEnd();
                lock (this)
                    body = Handle(context.Request, requestBody, ref status).ToString(SaveOptions.DisableFormatting);
            }
            catch (Exception ex)
            {
                status = 500;
                body = new XElement("error", ex.Message).ToString();
            }
            byte[] bytes = new UTF8Encoding(false).GetBytes("<?xml version=\"1.0\" encoding=\"utf-8\"?>" + body);
            try
            {
                context.Response.StatusCode = status;
                context.Response.ContentType = "text/xml; charset=utf-8";
                context.Response.ContentLength64 = bytes.Length;
                context.Response.OutputStream.Write(bytes, 0, bytes.Length);
                context.Response.Close();
            }
            catch (Exception)
            {
                // the client went away
            }
        }

        /// <summary>Answers one request; sets status for anything but 200.</summary>
        protected abstract XElement Handle(HttpListenerRequest request, string body, ref int status);

        /// <summary>The query string, decoded as UTF-8.</summary>
        protected static System.Collections.Specialized.NameValueCollection Query(HttpListenerRequest request)
        {
            int mark = request.RawUrl.IndexOf('?');
            return System.Web.HttpUtility.ParseQueryString(mark < 0 ? "" : request.RawUrl.Substring(mark + 1), Encoding.UTF8);
        }

        /// <summary>The data file's user whose id and password the query's Userid and Password give, or null.</summary>
        protected XElement User(System.Collections.Specialized.NameValueCollection query)
            => Data.Root.Elements("user").FirstOrDefault(u =>
                (string)u.Attribute("id") == query["Userid"] && (string)u.Attribute("password") == query["Password"]);

        /// <summary>act=LOGINXML: a new session for the query's user, its id and more(user) in the header.</summary>
        protected XElement Login(System.Collections.Specialized.NameValueCollection query, Func<XElement, object> more)
        {
            var user = User(query);
            if (user == null)
                return Error(-1, "Nepareizs lietotājvārds vai parole", new XElement(Header + "SessionId"));
            string sessionId = Guid.NewGuid().ToString("N");
            Sessions[sessionId] = user;
            return new XElement("answer", new XElement(Header + "header", new XElement(Header + "SessionId", sessionId), more(user)));
        }

        protected XElement Error(int code, string text, params object[] more)
        {
            return new XElement("answer", new XElement(Header + "header", more,
                new XElement(Header + error + "Code", code), new XElement(Header + error + "Text", text)));
        }

        /// <summary>Lower case, Latvian letters without their marks, as the search words arrive.</summary>
        protected static string Plain(string text)
        {
            var sb = new StringBuilder();
            foreach (char c in (text ?? "").Normalize(NormalizationForm.FormD).ToLowerInvariant())
                if (System.Globalization.CharUnicodeInfo.GetUnicodeCategory(c) != System.Globalization.UnicodeCategory.NonSpacingMark)
                    sb.Append(c);
            return sb.ToString();
        }

        public void Dispose()
        {
            if (listener != null && listener.IsListening)
                listener.Close();
        }
    }
}
