// Stands in for the game and video services both apps call: starts the stand-in server on
// 127.0.0.1 and prints the address it listens on as its first output line.
namespace ServiceStandIn
{
    using System;
    using System.Globalization;

    public static class Program
    {
        public static int Main(string[] args)
        {
            int port = args.Length > 0 ? int.Parse(args[0], CultureInfo.InvariantCulture) : 0;
            Console.WriteLine(StandInServer.Start(port));
            Console.Out.Flush();
            StandInServer.WaitForShutdown();
            return 0;
        }
    }
}
