// Stand-in for the UniFi Network controller (a server, not rebuilt): written from the driver's calls.
using System;

namespace UnifiController
{
    // Starts the stand-in: first argument the port (0 picks a free one), second an optional data file
    public static class Program
    {
        public static void Main(string[] args)
        {
            int port = args.Length > 0 ? int.Parse(args[0]) : 0;
            using (ControllerServer server = ControllerServer.Start(port, args.Length > 1 ? args[1] : null))
            {
                Console.WriteLine("UniFi controller stand-in listening on https://127.0.0.1:" + server.Port);
                // Until Ctrl+C or SIGTERM
                server.waitForStop();
            }
        }
    }
}
