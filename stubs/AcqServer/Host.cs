// Stand-in for the host application: starts the program the way the host does
// (`RalneVan.exe <acq uri> <parent hwnd> <client port> [-lvqcmode]`), calls its RalneVanFactory.rem
// (IInstrument, IWindowsFormProxy) on typed commands and prints the instrument's events. This object
// is the events' sink, so it is a MarshalByRefObject called back through the server's channel.
using System;
using System.Collections;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Runtime.Serialization.Formatters.Binary;
using System.Threading;
using RaltaLia;
using RaltaLia.AcqInterfaces;
using RaltaLia.LVDacEms.LVEmsCommon;

namespace RaltaLia.AcqServer {
    public class Host : MarshalByRefObject {
        IWindowsFormProxy proxy;

        public override object InitializeLifetimeService() => null;

        public void Start(string exe, int acqPort, int clientPort, bool qc) {
            var info = new ProcessStartInfo("mono", "\"" + exe + "\" tcp://localhost:" + acqPort + "/LVDacEmsAcq.rem 0 " + clientPort + (qc ? " -lvqcmode" : "")) { UseShellExecute = false };
            info.EnvironmentVariables["MONO_IOMAP"] = "all";
            Console.WriteLine("host: starting " + info.FileName + " " + info.Arguments);
            Process.Start(info);
            var factory = (LVAppFactory)Activator.GetObject(typeof(LVAppFactory), "tcp://localhost:" + clientPort + "/RalneVanFactory.rem");
            object instrument = null;
            for (int i = 0; instrument == null; i++) {
                try { instrument = factory.CreateInstance(typeof(IInstrument), null); }
                catch (Exception e) { if (i == 600) { Console.WriteLine("host: program not reachable: " + e.Message); return; } Thread.Sleep(100); }
            }
            var inst = (IInstrument)instrument;
            inst.Loaded += OnLoaded;
            inst.Closing += OnClosing;
            inst.AskingData += OnAskingData;
            ((ISavingStateInstrument)instrument).SavingState += OnSavingState;
            ((I8960CtrlOperationMode)instrument).OpModeChanged += OnOpModeChanged;
            ((IDataTableEms)instrument).SettingsForDataTableChanged += OnSettingsForDataTableChanged;
            proxy = (IWindowsFormProxy)factory.CreateInstance(typeof(IWindowsFormProxy), null);
            Console.WriteLine("host: connected to " + instrument.GetType().Name + ", events subscribed");
        }

        public void OnLoaded(LVInstrumentEventArgs e) => Console.WriteLine("host: event Loaded");
        public void OnClosing(LVInstrumentEventArgs e) => Console.WriteLine("host: event Closing");
        public void OnAskingData(LVInstrumentEventArgs e) => Console.WriteLine("host: event AskingData");
        public void OnSavingState(LVSavedStateEventArgs e) => Console.WriteLine("host: event SavingState (" + e.StateType?.Name + ")");
        public void OnOpModeChanged() => Console.WriteLine("host: event OpModeChanged");
        public void OnSettingsForDataTableChanged() => Console.WriteLine("host: event SettingsForDataTableChanged");

        static string Show(object o) => o == null ? "null" : o.GetType().IsPrimitive || o is string || o is Enum ? o.ToString()
            : string.Join(", ", o.GetType().GetProperties().Where(p => p.GetIndexParameters().Length == 0).Select(p => p.Name + "=" + p.GetValue(o))
                .Concat(o.GetType().GetFields().Select(f => f.Name + "=" + f.GetValue(o))));

        // Runs one host command; false when the word is not a host command.
        public bool Command(string[] w) {
            if (proxy == null) return false;
            switch (w[0]) {
                case "lang": proxy.SetLanguage(w[1]); break;
                case "units": proxy.UnitsChanged(int.Parse(w[1])); break;
                case "acnet": proxy.SetACNetwork((LVEmsGlobal.ACNetwork)int.Parse(w[1])); break;
                case "packages": proxy.AvailablePackages(w.Skip(2).Select(int.Parse).ToArray(), int.Parse(w[1])); break;
                case "stop": proxy.Stop8960(); break;
                case "reconnect": proxy.Reconnect8960(); break;
                case "close": proxy.Close(); break;
                case "connstate":
                    if (w[1] == "set") proxy.SetConnectionState(w[2], w[3] == "1" ? LVEmsGlobal.ConnectionState.CONNECTED : LVEmsGlobal.ConnectionState.DISCONNECTED);
                    else Console.WriteLine("host: connection state " + proxy.GetConnectionState());
                    break;
                case "table": {
                    string instrument = "", name = "";
                    ArrayList settings = new ArrayList(), data = new ArrayList();
                    proxy.GetTableSetting(ref instrument, ref name, ref settings);
                    proxy.GetTableData(ref data);
                    Console.WriteLine("host: table of " + instrument + " (" + name + ")");
                    foreach (object s in settings) Console.WriteLine("host:   heading " + Show(s));
                    foreach (object d in data) Console.WriteLine("host:   value " + Show(d));
                    break;
                }
                case "save": {
                    object state = proxy.GetSettings();
                    using (var f = File.Create(w[1])) new BinaryFormatter().Serialize(f, state);
                    Console.WriteLine("host: saved " + state.GetType().Name + " to " + w[1]);
                    break;
                }
                case "restore":
                    using (var f = File.OpenRead(w[1])) proxy.SetSettings((IEmsSerializable)new BinaryFormatter().Deserialize(f), "");
                    break;
                default: return false;
            }
            Console.WriteLine("host: " + w[0] + " done");
            return true;
        }
    }
}
