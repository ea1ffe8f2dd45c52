using System.Security.Cryptography.X509Certificates;

namespace Eltalor.Div.Client
{
    public class ClientCertificateReferenceCollection : BaseCollection<ClientCertificateReference>
    {
        /// <summary>
        /// Internal constructor, so instances can only be created inside this library.
        /// </summary>
        internal ClientCertificateReferenceCollection() : base() { }

        //
        // Summary:
        //     Locates a certificate referred with a thumbprint based on StoreLocation.LocalMachine
        //
        // Parameters:
        //   thumbprint:
        //     Thumbprint of the reference certificate displayed on certificate :Certificates
        //     for this application dialog in Visual Studio)

        public void Add(string thumbprint)
        {
            // This overload defaults to the machine-wide store. A certificate installed only in
            // the current user's store needs the two-argument overload.
            Add(thumbprint, StoreLocation.LocalMachine);
        }
        //
        // Summary:
        //     Locates a certificate referred with a thumbprint.
        //
        // Parameters:
        //   thumbprint:
        //     Thumbprint of the reference certificate displayed on certificate :Certificates
        //     for this application dialog in Visual Studio)
        //
        //   store:
        //     Certificate Location of a certificate
        public void Add(string thumbprint, StoreLocation store)
        {
            // The thumbprint is stored as given and is not validated or looked up when it is
            // added. A null value or a duplicate is accepted as well.
            ClientCertificateReference item = new ClientCertificateReference();
            item.Thumbprint = thumbprint;
            item.Store = store;
            Add(item);
        }
    }
}
