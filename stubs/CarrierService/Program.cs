// Stand-in for the carrier's SOAP order service: serves one account on a local port until stopped.
using System;
using System.Threading;

namespace CarrierService
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            if (args.Length != 4)
            {
                Console.Error.WriteLine("usage: mono CarrierService.exe PORT CUSTOMER_CODE KEY TOKEN");
                return 2;
            }
            var server = new CarrierServer(int.Parse(args[0]), args[1], args[2], args[3]);
            server.Start();
            Console.WriteLine("carrier stand-in on port " + args[0] + "; point the plug-in's proxy at http://127.0.0.1:" + args[0]);
            Thread.Sleep(Timeout.Infinite);
            return 0;
        }
    }
}
