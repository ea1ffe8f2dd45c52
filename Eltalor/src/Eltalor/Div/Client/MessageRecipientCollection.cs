/*
 * Holds a message's recipients and converts them to and from an array of RecipientEntryStructure,
 * leaving each element's mapping to MessageRecipient.SchemaType. The getter walks the recipients
 * in enumeration order, and the setter creates a recipient for each structure and appends it. The
 * public Add overloads build a recipient from an e-address, optionally with details, without
 * checking either argument.
 */
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.ServiceModel;

using Eltalor.Div.Client.Reference;

namespace Eltalor.Div.Client
{
    /// <summary>
    /// Saajate kollektsioon
    /// </summary>
    public class MessageRecipientCollection : BaseCollection<MessageRecipient>
    {
        /// <summary>
        /// Hangib/määrab andmeväljavahetuse standardskeemis kirjeldatud objektide massiivi
        /// </summary>
        internal RecipientEntryStructure[] SchemaType
        {
            get
            {
                RecipientEntryStructure[] retVal = null;

                List<RecipientEntryStructure> retVal2 = new List<RecipientEntryStructure>();
                foreach (MessageRecipient recipient in this)
                {
                    retVal2.Add(recipient.SchemaType);
                }

                // With no recipients the getter returns null rather than an empty array.
                if (retVal2.Count > 0)
                {
                    retVal = retVal2.ToArray();
                }

                return retVal;
            }
            set
            {
                // A null array adds nothing, and the new entries are appended to the existing
                // recipients without clearing them first.
                if (value == null)
                {
                    return;
                }

                foreach (RecipientEntryStructure recipient in value)
                {
                    MessageRecipient recipient2 = new MessageRecipient();
                    recipient2.SchemaType = recipient;
                    this.Add(recipient2);
                }
            }
        }

        /// <summary>
        /// Saajate kollektsiooni konstruktor
        /// </summary>
        internal MessageRecipientCollection() {}
        
        /// <summary>
        /// Lisab kollektsiooni uue saaja
        /// </summary>
        /// <param name="eAddress">Saaja eAadress</param>
        public void Add(string eAddress)
        {
            MessageRecipient recipient = new MessageRecipient();
            recipient.EAddress = eAddress;

            this.Add(recipient);
        }

        /// <summary>
        /// Lisab kollektsiooni uue saaja
        /// </summary>
        /// <param name="eAddress">Saaja eAadress</param>
        /// <param name="recipientDetails">Saaja üksikasjad</param>
        public void Add(string eAddress, Correspondent recipientDetails)
        {
            MessageRecipient recipient = new MessageRecipient();
            recipient.EAddress = eAddress;
            // Details may be null; the recipient's schema getter then leaves RecipientInfo unset.
            recipient.Details = recipientDetails;

            this.Add(recipient);
        }
    }
}
