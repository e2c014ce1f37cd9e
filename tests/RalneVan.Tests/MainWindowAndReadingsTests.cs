/*
 * Checks the main window, the live meter readings, the switch between power-supply and dynamometer
 * mode, and refresh behaviour against the shared running program. Expected texts come from the
 * program's own string resources in the UI thread's culture, so the assertions hold whatever
 * language the form is in. Mode and Run bring the program to a known state, and Run goes on to
 * start a function from a PC setpoint and wait until the first meter settles. Tests that start a
 * run stop it in a finally block. Frames measures how often readings arrive by watching the energy
 * meter, which grows with every new frame while a source runs.
 */
using System;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Resources;
using System.Threading;
using System.Windows.Forms;
using System.Globalization;
using RaltaLia.Instruments.RalneVan;
using RaltaLia.LVDacEms.LVEmsCommon;
using RaltaLia.Settings;
using RaltaLia.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;
using Xunit;
using static RaltaLia.LVDacEms.LVEmsCommon.LVEms8960;

namespace RalneVan.Tests;

// Jobs 1, 2, 3, 9: main window, live readings, operating mode, refresh.
[Collection("program")]
public class MainWindowAndReadingsTests
{
    readonly ProgramFixture p;
    public MainWindowAndReadingsTests(ProgramFixture p) { this.p = p; }

    RalneVanGraphicPanel M => p.Form.MeterPanel;
    /// <summary>
    /// The ResourceManager is found from RalneVanSettings' namespace and assembly, so it reads the
    /// same Strings table the program uses.
    /// </summary>
    static readonly ResourceManager Rm = new ResourceManager(typeof(RalneVanSettings).Namespace + ".Resources.Translation.Strings", typeof(RalneVanSettings).Assembly);

    // Texts in the UI thread's language.
    string T(string key) => Rm.GetString(key, p.Form.InvokeRequired ? p.Ui(() => CultureInfo.CurrentUICulture) : CultureInfo.CurrentUICulture);
    string[] Ts(params string[] keys) => keys.Select(T).ToArray();
    static string[] Desc(params Meter[] m) => m.Select(x => x.Description).ToArray();

    /// <summary>
    /// Returns the texts of every item in the form's one StatusStrip; Single throws if there is
    /// none or more than one.
    /// </summary>
    string[] Status() => p.Ui(() => p.Form.Controls.OfType<StatusStrip>().Single().Items.Cast<ToolStripItem>().Select(i => i.Text).ToArray());
    /// <summary>
    /// MenuItems[1] is the View menu, and its items are matched by their translated text.
    /// </summary>
    MenuItem ViewItem(string key) => p.Ui(() => p.Form.Menu.MenuItems[1].MenuItems.Cast<MenuItem>().First(i => i.Text == T(key)));
    /// <summary>
    /// Calls the protected Control.OnClick, which raises Click without focus or a mouse, so buttons
    /// can be clicked from the test thread.
    /// </summary>
    void Click(Control c) => p.Ui(() => typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(c, new object[] { EventArgs.Empty }));
    void Stop() => p.Ui(() => p.Settings["OpStatus"].Value = StartStopStatus.Stop);

    // Stopped, SI units, packages from the host, the device's switch in the mode.
    void Mode(bool dyn)
    {
        Stop();
        p.Ui(() => { p.Form.UnitsChanged(0); p.Form.AvailablePackages(new int[0], 127); });
        p.Device.SetMode(dyn);
        // The wait ends only when LoadSwitch and the status bar's mode text both match the device,
        // so the visible UI has caught up as well as the settings.
        Assert.True(p.WaitFor(() => p.Settings.LoadSwitch == dyn && Status().Any(s => s.EndsWith(T(dyn ? "OperatingModeDyn" : "OperatingModePS")))));
    }

    // Runs a function with its setpoint from the PC until the first meter reads it (12 V by default).
    void Run(bool dyn, object function, string ctrl, string setpoint, float value, Func<double, bool> settled = null)
    {
        Mode(dyn);
        p.Ui(() =>
        {
            p.Settings[dyn ? "LdType" : "PSType"].Value = function;
            p.Settings[ctrl].Value = KnobControl.PC;
            p.Settings[setpoint].Value = value;
            p.Settings["OpStatus"].Value = StartStopStatus.Start;
        });
        // By default the first meter must read 12 within 0.01; the dynamometer test passes its own
        // check, a speed above 1000, and the wait lasts up to 8 s.
        Assert.True(p.WaitFor(() => (settled ?? (v => Math.Abs(v - 12) < 0.01))(M.Meter1.Value), 8000));
    }

    [Fact]
    public void MainWindowShowsTitleMenusPanelsAndTheDeviceStatus()
    {
        // Mask 0 leaves no package, which the program treats as manual-only.
        p.Ui(() => p.Form.AvailablePackages(new int[0], 0));
        Assert.False(p.Ui(() => M.Meter1.Visible));   // manual-only: no meters
        Mode(true);
        Assert.True(p.Ui(() => M.Meter1.Visible && M.Meter5.Visible));   // the packages bring them
        p.Ui(() =>
        {
            Assert.Equal(T("Form8960Ctrl"), p.Form.Text);
            Assert.Equal(Ts("MenuFile", "MenuView", "MenuTools", "MenuHelp"), p.Form.Menu.MenuItems.Cast<MenuItem>().Select(i => i.Text));
            Assert.NotNull(p.Form.Icon);
            Assert.Equal(DockStyle.Bottom, M.DockPanel.Dock);
            Assert.Equal(DockState.Document, p.Form.DiagramPanel.DockState);
            Assert.Equal(DockState.DockRight, p.Form.SettingsPanel.VisibleState);
        });
        string sn = p.Device.GetModule8960SerialNumber();
        // The status bar must show the serial prefix joined to the device's serial, then follow
        // the connected and unconnected states the host reports.
        Assert.Contains(T("SerialNumberPrefix") + sn, Status());
        p.Form.SetConnectionState(sn, LVEmsGlobal.ConnectionState.DISCONNECTED);
        Assert.Contains(T("StateUnconnected"), Status());
        p.Form.SetConnectionState(sn, LVEmsGlobal.ConnectionState.CONNECTED);
        Assert.Contains(T("StateConnected"), Status());
    }

    [Fact]
    public void VoltageSourceReadingsReachTheMetersAndEnergyIntegratesPower()
    {
        Run(false, PowerSupplyType.Voltage, "VoltageCtrl", "Voltage", 12f);
        try
        {
            p.Ui(() =>
            {   // 12 V across the device's 10 ohm load: 1.2 A, 14.4 W.
                Assert.Equal(1.2, M.Meter2.Value, 3);
                Assert.Equal(14.4, M.Meter3.Value, 2);
                Assert.Equal("#0.00", M.Meter1.Precision);
                Assert.Equal(Ts("Voltage", "Current", "Power", "Energy", "Temperature"), Desc(M.Meter1, M.Meter2, M.Meter3, M.Meter4, M.Meter5));
                Assert.Equal(new[] { "V", "A", "W" }, new[] { M.Meter1, M.Meter2, M.Meter3 }.Select(m => m.Modes.CurrentUnits.CurrentSingleUnit));
            });
            // The energy meter's button clears what ran before, then 14.4 W adds up again from 0.
            Thread.Sleep(1500);
            Click(M.Meter4.Controls.OfType<Button>().First(b => b.Text == ">"));
            Thread.Sleep(2000);
            // Meter4 × 3600 / 14.4 turns W·h back into seconds at 14.4 W, for example 0.008 W·h
            // gives 2 s; the 1.3 to 2.7 window allows for timing and frame spacing.
            Assert.InRange(p.Ui(() => M.Meter4.Value) * 3600 / 14.4, 1.3, 2.7);
        }
        finally { Stop(); }
    }

    [Fact]
    public void DynamometerMetersDecodeSpeedTorquePowerAndHydraulicShowsTheVaneFirst()
    {
        Run(true, LoadType.Torque_CT_Prime_Mover_CW, "TorqueCtrl", "TqCTPrimeMoverCW", 1f, n => n > 1000);
        try
        {
            p.Ui(() =>
            {   // 1 N.m drives the shaft CW; the torque read adds the dynamometer's own friction.
                Assert.InRange(M.Meter2.Value, 1.0, 1.1);
                // P = n × T × 2π / 60 with n in r/min and T in N·m gives watts, for example 1200
                // r/min at 1.05 N·m is about 132 W; compared to one decimal.
                Assert.Equal(M.Meter1.Value * M.Meter2.Value * 2 * Math.PI / 60, M.Meter3.Value, 1);
                Assert.Equal(Ts("Speed", "Torque", "Power", "Energy"), Desc(M.Meter1, M.Meter2, M.Meter3, M.Meter4));
                Assert.Equal("r/min", M.Meter1.Modes.CurrentUnits.CurrentSingleUnit);
            });
            p.Ui(() => p.Settings["LdType"].Value = LoadType.Hydraulic);
            // Under Hydraulic the first meter becomes the vane position with one decimal and must
            // track the device's vane within 0.1, while speed moves to the second meter.
            Assert.True(p.WaitFor(() => Desc(M.Meter1, M.Meter2).SequenceEqual(Ts("VanePosition", "Speed")) && M.Meter1.Precision == "#0.0"
                && Math.Abs(M.Meter1.Value - p.Device.Get8960VanePosition()) < 0.1));
        }
        finally { Stop(); }
    }

    [Fact]
    public void DeviceLoadSwitchMovesTheProgramBetweenPowerSupplyAndDynamometer()
    {
        int raised = 0;
        Instrument8960CtrlOpModeChangedHandler count = () => raised++;
        // Find searches the panel's children recursively by name, and [0] takes the first match.
        Func<bool> graph = () => M.Controls.Find("graphGroupBox", true)[0].Visible;
        p.App.OpModeChanged += count;
        try
        {
            Mode(false);
            // Whether the first switch fires depends on the mode an earlier test left, so the
            // count restarts here and the two switches after it must fire exactly twice.
            raised = 0;
            Mode(true);
            p.Ui(() => p.Settings["LdType"].Value = LoadType.MechanicalLoad);
            Assert.True(p.Ui(() => p.Settings["LdType"].Visible && !p.Settings["PSType"].Visible && M.Meter1.Description == T("Speed") && graph()));
            Mode(false);
            Assert.True(p.Ui(() => p.Settings["PSType"].Visible && !p.Settings["LdType"].Visible && M.Meter1.Description == T("Voltage") && !graph()));
            Assert.Equal(2, raised);
            Func<bool> slide = () => M.Controls.Find("slideGroupBox", true)[0].Visible;
            p.Ui(() => { p.Settings["PSType"].Value = PowerSupplyType.Solar; p.Settings["SolarIrradianceCtrl"].Value = SliderControl.Slider; });
            Assert.True(p.Ui(slide));
            Mode(true);
            // The slider group box belongs to the solar function and must hide when the
            // dynamometer mode takes over.
            Assert.False(p.Ui(slide));
        }
        finally { p.App.OpModeChanged -= count; }
    }

    // Frames that reach the meters after the action: the running source's energy grows at each.
    int Frames(Action act, int ms = 1500)
    {
        int n = 0;
        double last = p.Ui(() => M.Meter4.Value), e;
        act();
        // e is read in the condition and copied to last by the loop's step, so n counts changes
        // rather than samples, polling every 40 ms.
        for (var w = Stopwatch.StartNew(); w.ElapsedMilliseconds < ms; Thread.Sleep(40), last = e)
            if ((e = p.Ui(() => M.Meter4.Value)) != last) n++;
        return n;
    }

    [Fact]
    public void RefreshAsksTheDeviceOnceOrEvery500msAndPollingRunsWhileConnected()
    {
        string sn = p.Device.GetModule8960SerialNumber();
        Run(false, PowerSupplyType.Voltage, "VoltageCtrl", "Voltage", 12f);
        try
        {
            p.Form.SetConnectionState(sn, LVEmsGlobal.ConnectionState.DISCONNECTED);
            MenuItem cont = ViewItem("MenuContinuousRefresh"), once = ViewItem("MenuRefresh");
            Assert.True(cont.Checked);   // starting runs it
            // With continuous refresh off and the host disconnected, nothing polls: the counts are
            // 0 frames, then exactly 1 for each single refresh, then 3 to 5 over 2 s once the
            // continuous button runs, which fits a 500 ms period.
            p.Ui(() => cont.PerformClick());
            // The pause lets a frame still in flight arrive before counting starts.
            Thread.Sleep(600);
            Assert.Equal(0, Frames(() => { }));   // nothing asks the device
            Assert.Equal(1, Frames(() => p.Ui(once.PerformClick)));
            Assert.Equal(1, Frames(() => Click(M.RefreshButton)));
            Assert.InRange(Frames(() => Click(M.ContRefreshButton), 2000), 3, 5);
            Click(M.ContRefreshButton);
            // Continuous refresh is off again, so the frames here come only from the polling that
            // reconnection restarts.
            Assert.InRange(Frames(() => p.Form.SetConnectionState(sn, LVEmsGlobal.ConnectionState.CONNECTED), 2000), 1, 3);
        }
        finally { p.Form.SetConnectionState(sn, LVEmsGlobal.ConnectionState.CONNECTED); Stop(); }
    }
}
