// Stand-in for the acquisition server program that owns the 8960, with the host application's part.
//   RalneVanAcqServer.exe                       standalone: serves LVDacEmsAcq.rem on 9165 and 9190
//   RalneVanAcqServer.exe host [acq port] [client port] [-lvqcmode] [path/RalneVan.exe]
//                                               serves it on <acq port> (9300) and starts the program
//                                               as the host does, with <client port> (9301)
// Commands are read from standard input ('help'); at its end the server keeps running.
using System;
using System.Collections;
using System.IO;
using System.Linq;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Tcp;
using System.Runtime.Serialization.Formatters;
using System.Threading;

namespace RaltaLia.AcqServer {
    public static class Program {
        const string Help = "device: mode ps|dyn, fault <code> (0 clears), therm <raw> (-1: computed)\n"
            + "host:   lang <xx>, units <0-3>, acnet <0-2>, packages <8960 bits> [9063 ints...], connstate set <sn> <0|1> | get,\n"
            + "        stop, reconnect, table, save <file>, restore <file>, close";

        static void Main(string[] args) {
            bool hosted = args.Length > 0 && args[0] == "host";
            int[] numbers = args.Skip(1).Where(a => a.All(char.IsDigit)).Select(int.Parse).ToArray();
            int acqPort = numbers.Length > 0 ? numbers[0] : 9300, clientPort = numbers.Length > 1 ? numbers[1] : 9301;
            var device = new Device8960("8960-0001");
            foreach (int port in hosted ? new[] { acqPort } : new[] { 9165, 9190 }) Listen(port);
            RemotingServices.Marshal(new AcqFactory(device), "LVDacEmsAcq.rem");
            Console.WriteLine("server: LVDacEmsAcq.rem ready; 'help' lists the commands");

            Host host = null;
            if (hosted) {
                string exe = args.FirstOrDefault(a => a.EndsWith(".exe", StringComparison.OrdinalIgnoreCase))
                    ?? Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "RalneVan.exe");
                host = new Host();
                host.Start(exe, acqPort, clientPort, args.Contains("-lvqcmode"));
            }
            string line;
            while ((line = Console.ReadLine()) != null) {
                string[] w = line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                if (w.Length == 0) continue;
                try {
                    if (w[0] == "mode") device.SetMode(w[1] == "dyn");
                    else if (w[0] == "fault") device.SetFault(int.Parse(w[1]));
                    else if (w[0] == "therm") device.SetThermistorReading(int.Parse(w[1]));
                    else if (!(host?.Command(w) ?? false)) Console.WriteLine(Help);
                } catch (Exception e) {
                    Console.WriteLine("error: " + (e.InnerException ?? e).Message);
                }
            }
            Thread.Sleep(Timeout.Infinite);
        }

        // A TCP channel on the port, accepting any serializable type, that also makes outgoing calls.
        public static void Listen(int port) {
            IDictionary props = new Hashtable { ["name"] = "AcqServer" + port, ["port"] = port };
            var server = new BinaryServerFormatterSinkProvider { TypeFilterLevel = TypeFilterLevel.Full };
            ChannelServices.RegisterChannel(new TcpChannel(props, new BinaryClientFormatterSinkProvider(), server), false);
        }
    }
}
