/*
 * Starts the program once for the whole "program" collection, inside this process, with the
 * arguments the host would give it. The constructor opens a remoting listener and publishes an
 * AcqFactory over a Device8960, so the program talks to a device these tests control. It then runs
 * the program's assembly on a background STA thread with the acquisition URI, a parent window of 0
 * and a fresh client port, and polls until the LVApp and its visible main form exist. Tests reach
 * the form only through Ui and WaitFor, which marshal onto its thread.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Runtime.Remoting;
using System.Threading;
using RaltaLia;
using RaltaLia.AcqServer;
using RaltaLia.Instruments.RalneVan;
using Xunit;

namespace RalneVan.Tests
{
    /// <summary>
    /// Runs the program the way the host starts it (RalneVan.Main with uri, parent window and client
    /// port) against the acquisition server stand-in, served from this process.
    /// </summary>
    public sealed class ProgramFixture : IDisposable
    {
        public readonly Device8960 Device = new Device8960("8960-T");
        public readonly int ClientPort = FreePort();
        public RaltaLia.Instruments.RalneVan.RalneVan App;
        public RalneVanModuleForm Form;

        public ProgramFixture()
        {
            int acqPort = FreePort();
            Program.Listen(acqPort);
            RemotingServices.Marshal(new AcqFactory(Device), "LVDacEmsAcq.rem");

            string exe = typeof(RaltaLia.Instruments.RalneVan.RalneVan).Assembly.Location;
            string[] args = { "tcp://localhost:" + acqPort + "/LVDacEmsAcq.rem", "0", ClientPort.ToString() };
            // ExecuteAssembly blocks for the program's whole life, so it gets its own background
            // thread; Windows Forms needs STA.
            var ui = new Thread(() => AppDomain.CurrentDomain.ExecuteAssembly(exe, args)) { IsBackground = true };
            ui.SetApartmentState(ApartmentState.STA);
            ui.Start();
            // Polls every 100 ms, at most 300 times (30 s), re-reading App and Form on each pass.
            for (int i = 0; i < 300 && (Form == null || !Form.IsHandleCreated || !Form.Visible); i++)
            {
                Thread.Sleep(100);
                App = (RaltaLia.Instruments.RalneVan.RalneVan)LVApp.GetApp(typeof(RaltaLia.Instruments.RalneVan.RalneVan));
                Form = (RalneVanModuleForm)App?.MainForm;
            }
            // The empty Invoke returns only once the UI thread processes messages, and it throws
            // if no form appeared.
            Ui(() => { });
        }

        public RalneVanSettings Settings => Form.Settings8960;

        public T Ui<T>(Func<T> f) => (T)Form.Invoke(f);

        public void Ui(Action a) => Form.Invoke(a);

        /// <summary>Waits until the condition, read on the UI thread, holds.</summary>
        public bool WaitFor(Func<bool> condition, int ms = 5000)
        {
            // Checks every 50 ms until ms has passed and returns false instead of throwing,
            // leaving the assert to the caller.
            for (int t = 0; t < ms; t += 50, Thread.Sleep(50))
                if (Ui(condition)) return true;
            return false;
        }

        public static int FreePort()
        {
            var l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            // Port 0 lets the OS pick a free loopback port, which is read back and released.
            int port = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            return port;
        }

        public void Dispose()
        {
        }
    }

    [CollectionDefinition("program")]
    public class ProgramCollection : ICollectionFixture<ProgramFixture> { }
}
