/*
 * Keeps a message's attachment files and converts them to and from the exchange schema's
 * FileStructure array. The SchemaType getter maps each file through its own SchemaType in
 * enumeration order, and the setter builds a MessageFile from each structure and appends it. The
 * two public Add overloads wrap raw bytes or a stream, together with a name, into a MessageFile
 * before adding it.
 */
using System.Linq;
using System.ServiceModel;
using System.Collections.Generic;
using System.IO;

using Eltalor.Div.Client.Reference;

namespace Eltalor.Div.Client
{
    /// <summary>
    /// Manusefailide kollektsioon
    /// </summary>
    public class MessageFileCollection : BaseCollection<MessageFile>
    {
        /// <summary>
        /// Hangib/määrab andmeväljavahetuse standardskeemis kirjeldatud objektide massiivi
        /// </summary>
        internal FileStructure[] SchemaType
        {
            get
            {
                List<FileStructure> retVal = new List<FileStructure>();
                foreach (MessageFile file in this)
                {
                    retVal.Add(file.SchemaType);
                }

                // An empty collection yields null instead of a zero-length array, so a caller
                // serialising the result gets no file entries at all.
                FileStructure[] retVal2 = null;
                if (retVal.Count > 0)
                {
                    retVal2 = retVal.ToArray();
                }

                return retVal2;
            }
            set
            {
                // A null array adds nothing; a non-null one is appended to the files already held,
                // since nothing is cleared first.
                if (value == null)
                {
                    return;
                }

                foreach (FileStructure file in value)
                {
                    MessageFile newFile = new MessageFile();
                    newFile.SchemaType = file;
                    this.Add(newFile);
                }
            }
        }

        /// <summary>
        /// Failide kollektsiooni konstruktor
        /// </summary>
        internal MessageFileCollection() {}

        /// <summary>
        /// Lisab kollektsiooni uue faili
        /// </summary>
        /// <param name="content">Manusefaili sisu</param>
        /// <param name="name">Manusefaili nimi</param>
        public void Add(byte[] content, string name)
        {
            // Only the content is checked here; the name is passed on as given, null included.
            if (content == null)
            {
                throw ExceptionBuilder.ArgumentNull("content");
            }

            MessageFile file = new MessageFile(content, name);
            this.Add(file);
        }

        /// <summary>
        /// Lisab kollektsiooni uue faili
        /// </summary>
        /// <param name="inputStream">Manusefaili sisu objektina</param>
        /// <param name="name">Manusefaili nimi</param>
        public void Add(Stream inputStream, string name)
        {
            if (inputStream == null)
            {
                throw ExceptionBuilder.ArgumentNull("inputStream");
            }

            MessageFile file = new MessageFile(inputStream, name);
            this.Add(file);
        }
    }
}
