// Starts one stand-in: mono Services.exe lursoft|firmas|telema [port]
using System;
using System.Threading;

namespace Services
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            if (args.Length < 1)
            {
                Console.Error.WriteLine("usage: Services.exe lursoft|firmas|telema [port]");
                return 2;
            }
            int port = args.Length > 1 ? int.Parse(args[1]) : DefaultPort(args[0]);
            var standIn = StandIn.Create(args[0]);
            Console.WriteLine($"{args[0]} stand-in listening on {standIn.Start(port)}");
            Thread.Sleep(Timeout.Infinite);
            return 0;
        }

        public static int DefaultPort(string name)
        {
            switch (name)
            {
                case "lursoft": return 8471;
                case "firmas": return 8472;
                default: return 8473;
            }
        }
    }
}
