/*
 * Exposes the request's cookie list as one string: reading joins the stored entries with "; ", and
 * writing passes the whole string to the list's Text property.
 */
using System.Text;
using System.Security.Cryptography;
using SBSystem;
using SBHTTP;
using SBSSLCommon;
using SBX509;
using SBHTTPCommon;
using SBHTTPSCommon;
using SBHTTPSExtensions;

namespace SBHTTPSClient
{
    internal class TElHTTPRequestParams : TElHTTPCustomRequestParams
    {
        /// <summary>
        /// Builds the value from FCookies; for example, entries "a=1" and "b=2" give "a=1; b=2".
        /// </summary>
        protected internal string GetCookie()
        {
            string result;
            // With no cookies the result is an empty string, not null.
            if (FCookies.Count == 0)
            {
                result = "";
            }
            else if (FCookies.Count == 1)
            {
                result = FCookies[0];
            }
            else
            {
                StringBuilder buf = new StringBuilder();
                int fcl = 0;
                int lastIndex = FCookies.Count - 1;
                for (int i = 0; i <= lastIndex; i++)
                {
                    // The separator goes before every entry except the first, so no trailing "; "
                    // remains.
                    if (fcl > 0)
                    {
                        buf.Append("; ");
                    }
                    buf.Append(FCookies[i]);
                    fcl++;
                }
                if (fcl > 0)
                {
                    result = buf.ToString();
                }
                else
                {
                    result = null;
                }
            }
            return result;
        }

        protected internal void SetCookie(string Value)
        {
            FCookies.Text = Value;
        }

        /// <summary>
        /// Both accessors delegate to GetCookie and SetCookie, so the joining and storing rules
        /// live there.
        /// </summary>
        protected internal string Cookie
        {
            get
            {
                return GetCookie();
            }
            set
            {
                SetCookie(value);
            }
        }
    }
}
