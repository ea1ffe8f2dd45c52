// Example of the Div client: starts the service stand-in (stubs/Services/Div) at the configured
// address, unless run with --external, and runs the client's main jobs against it.
using System;
using System.IO;
using System.Linq;
using System.ServiceModel;
using System.Text;
using Eltalor.Div.Client;

namespace DivClient
{
    static class Program
    {
        const string Sender = "_DEFAULT@40000000001";
        const string Recipient = "_DEFAULT@40000000002";

        static void Main(string[] args)
        {
            // The recipient's certificate, made for this run; the stand-in hands out its public part.
            var certificate = DivStandIn.TestCertificate.Create("Sample Trade Ltd");
            string keys = Path.Combine(Path.GetTempPath(), "div-example-keys");
            Directory.CreateDirectory(keys);
            File.WriteAllBytes(Path.Combine(keys, Recipient + ".cer"), certificate.RawData);

            ServiceHost host = args.Contains("--external") ? null
                : DivStandIn.Program.Start(DivStandIn.Program.DefaultAddress, DivStandIn.Program.DefaultDataFile, keys);
            try
            {
                using (var client = new IntegrationClient())
                {
                    Console.WriteLine("Validate e-addresses for a new registered entity:");
                    foreach (EAddressValidationResult r in client.ValidateEAddress(new[] { "_DEFAULT@40000000009", Sender, "SALES@4000" }, AddreesseePersonType.RegisteredEntity))
                        Console.WriteLine("  {0}: {1} {2}", r.EAddress, r.IsValid ? "valid" : "not valid", r.Reason);

                    Console.WriteLine("Addressee units of 40000000001:");
                    foreach (AddresseeUnit u in client.SearchAddresseeUnits(new AddresseeUnitSearchCriteria { AddresseeOwnerCode = "40000000001" }))
                        Console.WriteLine("  {0} ({1}, parent '{2}', version {3})", u.EAddress, u.TypeCode, u.ParentEAddress, u.Version);

                    var message = new IntegrationMessage { SenderEAddress = Sender, Title = "Invoice 2024/17", ClientMessageId = "INV-2024-17" };
                    message.Recipients.Add(Recipient);
                    string text = string.Join("\n", Enumerable.Range(1, 300).Select(i => "Line " + i + " of the invoice"));
                    message.Files.Add(Encoding.UTF8.GetBytes(text), "invoice.txt");
                    string id = client.SendMessage(message);
                    MessageServerConfirmation confirmation = client.GetServerConfirmation(id);
                    Console.WriteLine("Sent {0}: {1} bytes, received {2:yyyy-MM-dd HH:mm}, deliver by {3:yyyy-MM-dd}", confirmation.MessageId, text.Length, confirmation.ServerReceivedOn, confirmation.DeliveryBy);

                    foreach (IntegrationMessageHeader h in client.GetMessageHeaders())
                        Console.WriteLine("Waiting: {0} from {1}", h.MessageId, h.Sender);

                    IntegrationMessage received = client.GetMessage();
                    // Sent encrypted when the service had the recipient's public key (the stand-in started
                    // here has it; one started apart has it when given the key folder).
                    bool encrypted = received.Recipients.Any(r => r.EncryptedKey != null);
                    Console.WriteLine("Received {0} '{1}' from {2}, encrypted: {3}", received.MessageId, received.Title, received.SenderEAddress, encrypted);
                    FileReceiveContext context = encrypted ? new FileReceiveContext(received, certificate) : null;
                    foreach (MessageFile file in received.Files)
                    {
                        byte[] content = client.GetMessageFileContent(file, context);
                        Console.WriteLine("  {0} ({1} bytes): same as sent: {2}", file.Name, content.Length, Encoding.UTF8.GetString(content) == text);
                    }
                    client.ConfirmMessage(received);

                    var notifications = client.GetNotifications();
                    foreach (Notification n in notifications)
                        Console.WriteLine("Notification {0}: {1} of {2}", n.Id, n.NotificationType, n.MessageId);
                    client.ConfirmNotifications(notifications);
                }
            }
            finally
            {
                if (host != null)
                    host.Close();
            }
        }
    }
}
