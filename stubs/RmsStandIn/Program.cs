// Stand-in servers for this machine: `mono RmsStandIn.exe [http://127.0.0.1:18080/ [PID]]` serves the
// item-admin replacement under /rms/mall/rsf/item/vc and the licence server under /license/check,
// until process PID (the tests that started it) ends, or else until it is stopped.
namespace RmsStandIn
{
    using System;
    using System.Diagnostics;
    using System.Linq;
    using System.Threading;

    public static class Program
    {
        public static void Main(string[] args)
        {
            StandInServer server = new StandInServer(args.Length > 0 ? args[0] : "http://127.0.0.1:18080/");
            server.Start();
            Console.WriteLine("RmsStandIn: " + server.Prefix);
            if (args.Length < 2)
                Thread.Sleep(Timeout.Infinite);
            // Mono cannot wait for a process that is not its child: look for it until it is gone.
            int parent = int.Parse(args[1]);
            while (Process.GetProcesses().Any(p => p.Id == parent))
                Thread.Sleep(1000);
        }
    }
}
