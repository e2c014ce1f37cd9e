/*
 * Drives the running program from the host's side over .NET remoting, and starts a separate server
 * process to watch how it shuts down. The first test fetches the factory the program publishes on
 * its client port and creates a form proxy and an instrument object from it. It hooks HostSink's
 * counters to the instrument's events, so callbacks from the program land back in this process. It
 * then pushes packages, units, connection states, start/stop commands and a language through the
 * proxy, and checks each against the fixture's settings, form and device. The second test
 * round-trips the module's settings through BinaryFormatter, and the third reads a child process's
 * output for the order of events on close.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using System.Text;
using System.Threading;
using RaltaLia;
using RaltaLia.AcqInterfaces;
using RaltaLia.Instruments;
using RaltaLia.Instruments.RalneVan;
using RaltaLia.LVDacEms.LVEmsCommon;
using RaltaLia.Settings;
using Xunit;
using static RaltaLia.LVDacEms.LVEmsCommon.LVEms8960;

namespace RalneVan.Tests
{
    /// <summary>The host's end of the remote events.</summary>
    public class HostSink : MarshalByRefObject
    {
        /// <summary>
        /// Counters bumped by the program's remote event callbacks; the test notes a value, for
        /// example OpMode before a mode change, and waits for it to rise past that value.
        /// </summary>
        public int TableChanged, OpMode;
        public void OnTableChanged() => TableChanged++;
        public void OnOpMode() => OpMode++;
        /// <summary>
        /// Returning null gives this object an unlimited remoting lifetime, so the program's
        /// callbacks keep reaching it however long the test runs.
        /// </summary>
        public override object InitializeLifetimeService() => null;
    }

    /// <summary>
    /// Shares the single ProgramFixture, and so the one running program, with every class in the
    /// "program" collection; xUnit runs them one after another, so each test must leave settings
    /// that the others can start from.
    /// </summary>
    [Collection("program")]
    public class HostTests
    {
        readonly ProgramFixture p;
        public HostTests(ProgramFixture p) { this.p = p; }

        [Fact]
        public void HostCallsThroughRalneVanFactoryReachTheProgram()
        {
            // Activator.GetObject only builds a proxy for the URL; nothing connects until the
            // first call, so a wrong port shows up at CreateInstance, not here.
            var factory = (LVAppFactory)Activator.GetObject(typeof(LVAppFactory), "tcp://localhost:" + p.ClientPort + "/RalneVanFactory.rem");
            var proxy = (IWindowsFormProxy)factory.CreateInstance(typeof(IWindowsFormProxy), null);
            // One instrument object is cast to both IDataTableEms and I8960CtrlOperationMode
            // below; HostSink derives from MarshalByRefObject, so the program calls back into this
            // process rather than into a copy.
            object inst = factory.CreateInstance(typeof(IInstrument), null);
            var sink = new HostSink();
            ((IDataTableEms)inst).SettingsForDataTableChanged += sink.OnTableChanged;
            ((I8960CtrlOperationMode)inst).OpModeChanged += sink.OnOpMode;
            // The finally block restores English and detaches both handlers even when an assertion
            // fails.
            try
            {
                // 127 sets the low seven package bits, so every function is offered before the
                // mode is toggled.
                proxy.AvailablePackages(new int[0], 127);
                p.Device.SetMode(false);
                Assert.True(p.WaitFor(() => !p.Settings.LoadSwitch));
                // The count is taken only after power-supply mode has settled, so the wait below
                // sees the event raised by the switch back to the dynamometer and not a late one
                // from the first switch.
                int modeChanges = sink.OpMode;
                p.Device.SetMode(true);
                Assert.True(p.WaitFor(() => sink.OpMode > modeChanges && p.Settings.LoadSwitch && p.Form.MeterPanel.Meter1.Description == "Speed"));

                string instrument = "", name = "";
                ArrayList headings = new ArrayList(), data = new ArrayList();
                // Units code 3 makes the torque column report lbf•in; headings come back by ref,
                // and by then the program has raised its table event at least once.
                proxy.UnitsChanged(3);
                proxy.GetTableSetting(ref instrument, ref name, ref headings);
                Assert.True(sink.TableChanged > 0);
                Assert.Equal("lbf•in", ((LVRecordSetting)headings[1]).Unit);
                // Code 0 returns to N•m for the assertions that follow and for later tests.
                proxy.UnitsChanged(0);
                proxy.GetTableSetting(ref instrument, ref name, ref headings);
                proxy.GetTableData(ref data);
                Assert.Equal("RalneVan", instrument);
                Assert.Equal(new[] { "Speed", "Torque", "Power", "Energy", "Temperature" }, Array.ConvertAll(headings.ToArray(), h => ((LVRecordSetting)h).Description));
                Assert.Equal("N•m", ((LVRecordSetting)headings[1]).Unit);
                Assert.Equal(5, data.Count);
                // data[4] lines up with the fifth heading, Temperature, so this checks a live
                // reading within 10 to 60 rather than a fixed value.
                Assert.InRange(((LVRecordData)data[4]).Value, 10f, 60f);

                // "8960-T" is the serial that ProgramFixture gives its Device8960.
                proxy.SetConnectionState("8960-T", LVEmsGlobal.ConnectionState.DISCONNECTED);
                Assert.Equal(LVEmsGlobal.ConnectionState.DISCONNECTED, proxy.GetConnectionState());
                proxy.SetConnectionState("8960-T", LVEmsGlobal.ConnectionState.CONNECTED);
                Assert.Equal(LVEmsGlobal.ConnectionState.CONNECTED, proxy.GetConnectionState());

                // Stop8960 and Reconnect8960 must each leave OpStatus at Stop, so it is set back
                // to Start before each call to keep the two effects apart.
                p.Ui(() => p.Settings["OpStatus"].Value = StartStopStatus.Start);
                proxy.Stop8960();
                Assert.Equal(StartStopStatus.Stop, p.Ui(() => p.Settings["OpStatus"].Value));
                p.Ui(() => p.Settings["OpStatus"].Value = StartStopStatus.Start);
                proxy.Reconnect8960();
                Assert.Equal(StartStopStatus.Stop, p.Ui(() => p.Settings["OpStatus"].Value));

                // SetLanguage changes the UI thread's culture, which is why that culture is read
                // through p.Ui, and it also stores the language as the app's first setting.
                proxy.SetLanguage("fr");
                Assert.Equal("fr", p.Ui(() => Thread.CurrentThread.CurrentUICulture.Name));
                Assert.Equal("fr", p.App.Settings[0].Value);
            }
            finally
            {
                proxy.SetLanguage("en");
                ((IDataTableEms)inst).SettingsForDataTableChanged -= sink.OnTableChanged;
                ((I8960CtrlOperationMode)inst).OpModeChanged -= sink.OnOpMode;
            }
        }

        [Fact]
        public void SettingsComeBackThroughBinaryFormatter()
        {
            var module = p.App.Module;
            var curve = new float[,] { { -100f, 2f }, { 0f, 0.5f }, { 100f, 2.5f } };
            Point place = p.Ui(() => p.Form.Location);
            var saved = p.Ui(() =>
            {
                p.Form.MeterPanel.SetMLUserDefined(curve);
                p.Settings["PRatio"].Value = PulleyRatio.PR_24_12;
                p.Settings["MlInertia"].Value = 0.05f;
                var s = new RalneVanSerializable();
                module.GetSettings(ref s, p.Settings);
                return s;
            });
            // Serializing to a MemoryStream and reading it back checks that RalneVanSerializable
            // and all it holds survive BinaryFormatter; Position must be rewound to 0, or
            // Deserialize would start at the end of the stream.
            var formatter = new BinaryFormatter();
            var stream = new MemoryStream();
            formatter.Serialize(stream, saved);
            stream.Position = 0;
            var back = (RalneVanSerializable)formatter.Deserialize(stream);

            p.Ui(() =>
            {
                p.Form.MeterPanel.SetMLUserDefined(new float[,] { { 0f, 0f } });
                p.Settings["PRatio"].Value = PulleyRatio.Ratio5to11;
                p.Settings["MlInertia"].Value = 0.01f;
                // Every value is changed away first, and the form is moved by 40 and 30 pixels, so
                // each assertion below can pass only if SetSettings restored it from the
                // deserialized copy.
                p.Form.Location = new Point(place.X + 40, place.Y + 30);
                module.SetSettings(back, p.Settings);
            });
            Assert.Equal(PulleyRatio.PR_24_12, p.Ui(() => p.Settings["PRatio"].Value));
            Assert.Equal(0.05f, p.Ui(() => p.Settings["MlInertia"].Value));
            Assert.Equal(curve, p.Ui(() => p.Form.MeterPanel.GetMLUserDefined()));
            Assert.Equal(place, p.Ui(() => p.Form.Location));
        }

        /// <summary>Closes its own program, started by the host stand-in, as the host asks it to.</summary>
        [Fact]
        public void ClosingSavesStateAndClosesTheDevice()
        {
            string dir = Path.GetDirectoryName(typeof(RaltaLia.AcqServer.Host).Assembly.Location);
            // Runs the server executable under mono with the "host" argument and two fresh ports;
            // stdin carries the close command and stdout the event log the assertions read.
            var info = new ProcessStartInfo("mono", "\"" + Path.Combine(dir, "RalneVanAcqServer.exe") + "\" host " + ProgramFixture.FreePort() + " " + ProgramFixture.FreePort())
                { UseShellExecute = false, RedirectStandardInput = true, RedirectStandardOutput = true };
            var log = new StringBuilder();
            // Polls the log every 100 ms for at most 600 tries, about a minute, and returns
            // whether the text appeared, so a timeout shows as a failed assertion.
            Func<string, bool> seen = s => { for (int t = 0; t < 600 && !log.ToString().Contains(s); t++) Thread.Sleep(100); return log.ToString().Contains(s); };
            using (var server = Process.Start(info))
            {
                // OutputDataReceived fires on another thread, so appends take the lock; reading
                // starts only after the handler is attached.
                server.OutputDataReceived += (s, e) => { lock (log) log.AppendLine(e.Data); };
                server.BeginOutputReadLine();
                try
                {
                    Assert.True(seen("host: event Loaded"));
                    server.StandardInput.WriteLine("close");
                    Assert.True(seen("host: event Closing"));
                    // The pause gives a second Closing event time to appear, so the count below
                    // catches a close handled twice.
                    Thread.Sleep(1000);
                    string text = log.ToString();
                    Assert.True(System.Text.RegularExpressions.Regex.Matches(text, "host: event Closing").Count == 1, text);
                    // IndexOf gives -1 for a missing line, so saving > 0 also proves SavingState
                    // was logged; the required order is SavingState, then the device's Close8960,
                    // then Closing.
                    int saving = text.IndexOf("host: event SavingState (RalneVanSerializable)"), close = text.IndexOf("device: Close8960");
                    Assert.True(saving > 0 && close > saving && text.IndexOf("host: event Closing") > close, text);
                }
                finally { server.Kill(); }
            }
        }
    }
}
