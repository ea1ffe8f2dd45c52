using System;
using System.Security.Cryptography;
using System.ServiceModel;

using Eltalor.Div.Client.Reference;

namespace Eltalor.Div.Client
{
    /// <summary>
    /// Integratsioonisõnumi päiseinfo
    /// </summary>
    public class IntegrationMessageHeader
    {
        /// <summary>
        /// Hangib/määrab saadetud sõnumi ID
        /// </summary>
        public string MessageId { get; set; }
        /// <summary>
        /// Hangib/määrab sõnumi saatja
        /// </summary>
        public string Sender { get; set; }
        /// <summary>
        /// Hangib/määrab sõnumi vahetuse koordinaatori poolt saatmise aja
        /// </summary>
        public DateTime SentOn { get; set; }
        /// <summary>
        /// Hangib/määrab kas sõnum on saaja(te)le edastatud
        /// </summary>
        public bool IsDelivered { get; set; }
    }
}
