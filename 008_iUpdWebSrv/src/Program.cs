using System;

namespace iUpdWebSrv
{
    /// <summary>
    /// Console host of the update file server: iUpdWebSrv.exe [port] [root folder].
    /// Enter or end of input stops it.
    /// </summary>
    static class Program
    {
        static void Main(string[] args)
        {
            iUpdWebServer server = new iUpdWebServer();
            if (args.Length > 0)
                server.Port = int.Parse(args[0]);
            if (args.Length > 1)
                server.RootDir = args[1];
            server.OnMessage += e => Console.WriteLine(e.Message);
            server.Start();
            Console.ReadLine();
            server.Stop();
        }
    }
}
