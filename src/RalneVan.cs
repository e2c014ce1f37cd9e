/*
 * Runs an instrument process that publishes its factory over .NET Remoting, wraps a RalneVanModule
 * and its window, and relays lifecycle and data events to a host reached through an IFactory
 * proxy. Main parses the command line and builds and initializes the module. It then constructs
 * RalneVan, which registers the remoting channel and hooks the form's Load and Closed events, and
 * only then starts the message loop. A static type field lets any code reach the running instance
 * through GetApp. Closing the form disposes the instrument, which notifies the host, unhooks the
 * form and disposes the module.
 */
namespace RaltaLia.Instruments.RalneVan
{
    using RaltaLia;
    using RaltaLia.AcqInterfaces;
    using RaltaLia.LVDacEms.LVEmsCommon;
    using RaltaLia.Localization;
    using RaltaLia.Net;
    using System;
    using System.Collections;
    using System.Diagnostics;
    using System.Threading;
    using System.Windows.Forms;

    public class RalneVan : LVInstrument, IDataTableEms, IInstrument, I8960CtrlOperationMode, IDisposable, ISavingStateInstrument
    {
        protected RalneVanModule module;
        protected LVAppSettings appSettings;
        /// <summary>
        /// Runtime type of the constructed instance, used as the lookup key by GetApp; it stays
        /// unset until the first constructor runs.
        /// </summary>
        protected static Type _8960CtrlType;

        /// <summary>
        /// The module must already be initialized with its ClientPort set, because the remoting
        /// channel opens on that port and the main form is taken from the module; the host factory
        /// is a proxy built from uri, and no connection is made until it is first called.
        /// </summary>
        public RalneVan(RalneVanModule _8960CtrlModule, string uri, string ahMainWnd) : base((IFactory) Activator.GetObject(typeof(IFactory), uri), ahMainWnd)
        {
            InitRemoteService(typeof(RalneVan), typeof(RalneVanFactory), _8960CtrlModule.ClientPort);
            this.mMainForm = _8960CtrlModule.ModuleForm;
            this.module = _8960CtrlModule;
            _8960CtrlType = base.GetType();
            this.mSettings = new LVAppSettings();
            this.mMainForm.Closed += new EventHandler(this.OnMainFormClosing);
            this.mMainForm.Load += new EventHandler(this.OnMainFormLoading);
        }

        /// <summary>
        /// Raises Closing before anything is torn down, so subscribers still see a live instrument,
        /// then removes the form handlers the constructor added and disposes the module before the
        /// base.
        /// </summary>
        public override void Dispose()
        {
            if (this.Closing != null)
            {
                this.Closing(new LVInstrumentEventArgs(this));
            }
            this.mMainForm.Closed -= new EventHandler(this.OnMainFormClosing);
            this.mMainForm.Load -= new EventHandler(this.OnMainFormLoading);
            this.module.Dispose();
            base.Dispose();
        }

        /// <summary>
        /// Looks up the instance that LVApp holds under the runtime type recorded by the
        /// constructor, so there is no key to look up before a RalneVan has been built.
        /// </summary>
        public static RalneVan GetApp()
        {
            return (RalneVan) LVApp.GetApp(_8960CtrlType);
        }

        public RalneVanModule Module
        {
            get
            {
                return this.module;
            }
        }

        public event Instrument8960CtrlOpModeChangedHandler OpModeChanged;

        public void OnSettingsChanged(object sender, EventArgs e)
        {
        }

        public void run()
        {
            Application.Run(this.mMainForm);
        }

        public void SendSettingsForDataTableChanged()
        {
            if (this.SettingsForDataTableChanged != null)
            {
                this.SettingsForDataTableChanged();
            }
        }

        public void SendOpModeChanged()
        {
            if (this.OpModeChanged != null)
            {
                this.OpModeChanged();
            }
        }

        public void AskData()
        {
            if (this.AskingData != null)
            {
                this.AskingData(new LVInstrumentEventArgs(this));
            }
        }

        public IFactory AcqFactory
        {
            get
            {
                return (IFactory) this.mAcqFactory;
            }
        }

        public event InstrumentClosingHandler Closing;

        public event InstrumentLoadedHandler Loaded;

        public event InstrumentAskingHandler AskingData;

        public event InstrumentSettingsForDataTableChangedHandler SettingsForDataTableChanged;

        public event InstrumentSavingStateHandler SavingState;

        [STAThread]
        private static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            LVLanguage.InitializeResourceManager();
            RalneVan ctrl;
            RalneVanModule module;
            // A launching host passes the factory URI (also the source of the module's URI port),
            // the main window handle as an integer and this process's remoting port, plus an
            // optional mode flag; with fewer than three arguments the process starts standalone
            // against a local factory on fixed ports.
            if (args.Length >= 3)
            {
                Trace.WriteLine("Starting RalneVan args = " + args[0] + " " + args[1] + " " + args[2]);
                int uriPort = LVTcpBase.ParseURIPort(args[0]);
                int clientPort = int.Parse(args[2]);
                module = new RalneVanModule((IntPtr) Convert.ToInt32(args[1]), new RalneVanSettings(), uriPort);
                // ClientPort has to be set before the RalneVan constructor, which opens the
                // remoting channel on it.
                module.ClientPort = clientPort;
                module.Initialize();
                ctrl = new RalneVan(module, args[0], args[1]);
                // The flag is lower-cased before comparing, so -LVQCMODE matches as well.
                if ((args.Length >= 4) && (args[3].ToLower() == "-lvqcmode"))
                {
                    ctrl.ProgramMode = LVApp.ExecutingMode.LVQCMODE;
                }
            }
            else
            {
                module = new RalneVanModule(IntPtr.Zero, new RalneVanSettings(), 9190);
                module.Initialize();
                ctrl = new RalneVan(module, "tcp://localhost:9165/LVDacEmsAcq.rem", "");
            }
            ((RalneVanModuleForm) module.ModuleForm).SetModule8960Index(0);
            module.StartThreads();
            ctrl.run();
        }

        /// <summary>
        /// The snapshot is built only when someone subscribes; settings are read from the form,
        /// copied into a new serializable object and handed on together with its type.
        /// </summary>
        public void SaveState()
        {
            if (this.SavingState != null)
            {
                RalneVanModule module = GetApp().Module;
                RalneVanSettings settings = ((RalneVanModuleForm) module.ModuleForm).Settings8960;
                RalneVanSerializable serializable = new RalneVanSerializable();
                module.GetSettings(ref serializable, settings);
                this.SavingState(new LVSavedStateEventArgs(serializable, serializable.GetType()));
            }
        }

        /// <summary>
        /// Opens a TCP channel named after the instrument type on the given port, accepting local
        /// requests only; the server sink's Full filter level lets incoming calls carry object
        /// references and delegates. Registering a channel name that is already registered throws,
        /// so this succeeds once per process.
        /// </summary>
        private static void InitRemoteService(Type instrumentType, Type instrumentFactoryType, int portNumber)
        {
            string name = instrumentType.FullName + ".Channel";
            IDictionary properties = new Hashtable();
            properties["name"] = name;
            properties["port"] = portNumber;
            properties["rejectRemoteRequests"] = true;
            System.Runtime.Remoting.Channels.BinaryServerFormatterSinkProvider serverSinkProvider = new System.Runtime.Remoting.Channels.BinaryServerFormatterSinkProvider {
                TypeFilterLevel = System.Runtime.Serialization.Formatters.TypeFilterLevel.Full
            };
            System.Runtime.Remoting.Channels.IChannel chnl = new System.Runtime.Remoting.Channels.Tcp.TcpChannel(properties, new System.Runtime.Remoting.Channels.BinaryClientFormatterSinkProvider(), serverSinkProvider);
            System.Runtime.Remoting.Channels.ChannelServices.RegisterChannel(chnl, false);
            // For example, RalneVanFactory is published as a singleton at "RalneVanFactory.rem".
            System.Runtime.Remoting.RemotingConfiguration.RegisterWellKnownServiceType(instrumentFactoryType, instrumentFactoryType.Name + ".rem", System.Runtime.Remoting.WellKnownObjectMode.Singleton);
        }

        /// <summary>
        /// Gives the host up to ten rounds of 100 ms, about one second, to subscribe to Loaded,
        /// pumping messages meanwhile so the form keeps responding; if nobody subscribes in time,
        /// the event is skipped.
        /// </summary>
        private void OnMainFormLoading(object sender, EventArgs e)
        {
            for (int i = 0; (this.Loaded == null) && (i < 10); i++)
            {
                Application.DoEvents();
                Thread.Sleep(100);
            }
            if (this.Loaded != null)
            {
                this.Loaded(new LVInstrumentEventArgs(this));
            }
        }

        private void OnMainFormClosing(object sender, EventArgs e)
        {
            // Dispose raises Closing, so the host is told once.
            this.Dispose();
        }
    }
}
