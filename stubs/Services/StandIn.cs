// Stand-in base for the outside servers that the Lorlarex dialogs call (Lursoft, Firmas.lv, Telema):
// a small HTTP server on 127.0.0.1 that answers each request with XML computed from the request and
// from the stand-in's own data file (data/*.xml, embedded).
using System;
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

        /// <summary>http://127.0.0.1:port/ once started.</summary>
        public string BaseAddress { get; private set; }

        protected StandIn(string dataFile)
        {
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
            BaseAddress = $"http://127.0.0.1:{port}/";
            listener = new HttpListener();
            listener.Prefixes.Add(BaseAddress);
            listener.Start();
            new Thread(Loop) { IsBackground = true }.Start();
            return BaseAddress;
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
