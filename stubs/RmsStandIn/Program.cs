// Stand-in servers for this machine: `mono RmsStandIn.exe [http://127.0.0.1:18080/]` serves the
// item-admin replacement under /rms/mall/rsf/item/vc and the licence server under /license/check.
namespace RmsStandIn
{
    using System;
    using System.Threading;

    public static class Program
    {
        public static void Main(string[] args)
        {
            StandInServer server = new StandInServer(args.Length > 0 ? args[0] : "http://127.0.0.1:18080/");
            server.Start();
            Console.WriteLine("RmsStandIn: " + server.Prefix);
            Thread.Sleep(Timeout.Infinite);
        }
    }
}
