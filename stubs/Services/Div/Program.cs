// Stand-in for the Div e-address service: starts DivService on a WCF ServiceHost (BasicHttpBinding)
// at a 127.0.0.1 address. Run alone: DivStandIn.exe [address] [data file] [public key folder].
using System;
using System.IO;
using System.ServiceModel;
using Eltalor.Div.Client.Reference;

namespace DivStandIn
{
    public static class Program
    {
        public const string DefaultAddress = "http://127.0.0.1:8733/div";

        /// <summary>
        /// Opens the stand-in at the address. Public keys are read from keysDirectory/&lt;e-address&gt;.cer.
        /// </summary>
        public static ServiceHost Start(string address, string dataFile, string keysDirectory)
        {
            var host = new ServiceHost(new DivService(dataFile, keysDirectory), new Uri(address));
            var binding = new BasicHttpBinding();
            binding.MaxReceivedMessageSize = int.MaxValue;
            binding.ReaderQuotas.MaxArrayLength = int.MaxValue;
            host.AddServiceEndpoint(typeof(UnifiedServiceInterface), binding, "");
            host.Description.Behaviors.Add(new FaultHandler());
            host.Open();
            return host;
        }

        /// <summary>The div-data.xml in the program's folder (copied there with the stand-in).</summary>
        public static string DefaultDataFile
        {
            get { return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "div-data.xml"); }
        }

        static void Main(string[] args)
        {
            string address = args.Length > 0 ? args[0] : DefaultAddress;
            string data = args.Length > 1 ? args[1] : DefaultDataFile;
            string keys = args.Length > 2 ? args[2] : null;
            ServiceHost host = Start(address, data, keys);
            Console.WriteLine("Div stand-in listening on " + address + "; press Enter to stop.");
            Console.ReadLine();
            host.Close();
        }
    }
}
