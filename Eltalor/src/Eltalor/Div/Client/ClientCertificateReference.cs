/*
 * Names a certificate by thumbprint and store location; the location defaults to the local machine
 * store.
 */
using System.Security.Cryptography.X509Certificates;

namespace Eltalor.Div.Client
{
    public class ClientCertificateReference
    {
        public ClientCertificateReference()
        {
            this.Store = StoreLocation.LocalMachine;
        }
        public string Thumbprint { get; set; }
        public StoreLocation Store { get; set; }        
    }
}
