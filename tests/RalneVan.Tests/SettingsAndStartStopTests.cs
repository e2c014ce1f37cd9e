/*
 * Checks the settings panel's grid, package filtering, start and stop, fault handling, unit
 * scaling of torque limits and function names against the running program and its device. Running
 * and Sent read the device's private running flag and values dictionary by reflection, with Sent
 * taking the device's lock. Every test begins with Mode, which sets the package mask, clears the
 * fault, moves the switch, waits for the program to follow and stops the run. Rows walks up to the
 * grid's root and flattens it, so a test can compare the visible parameters as one sorted string.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using RaltaLia.Instruments.RalneVan;
using RaltaLia.LVDacEms.LVEmsCommon;
using RaltaLia.Settings;
using Xunit;
using static RaltaLia.LVDacEms.LVEmsCommon.LVEms8960;

namespace RalneVan.Tests
{
    [Collection("program")]
    public class SettingsAndStartStopTests
    {
        const BindingFlags Any = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance;
        readonly ProgramFixture p;
        public SettingsAndStartStopTests(ProgramFixture p) { this.p = p; }

        RalneVanSettings S => p.Settings;
        static object F(object o, string name) => o.GetType().GetField(name, Any).GetValue(o);
        bool Running => (bool)F(p.Device, "running");
        float Sent(string name) { lock (p.Device) return ((Dictionary<string, float>)F(p.Device, "values"))["Set8960" + name]; }
        bool Stopped => (StartStopStatus)S["OpStatus"].Value == StartStopStatus.Stop;
        void Set(string name, object value) => p.Ui(() => S[name].Value = value);
        /// <summary>
        /// Invokes a protected Control method such as OnClick or OnMouseWheel by name to simulate
        /// input without focus.
        /// </summary>
        static void On(Control c, string handler, EventArgs e) => typeof(Control).GetMethod(handler, Any).Invoke(c, new object[] { e });

        // Packages as the host sends them, the device in that mode, no fault, stopped.
        void Mode(bool dyn, int packages = 127)
        {
            p.Ui(() => p.Form.AvailablePackages(new int[0], packages));
            p.Device.SetFault(0);
            p.Device.SetMode(dyn);
            Assert.True(p.WaitFor(() => S.LoadSwitch == dyn));
            Set("OpStatus", StartStopStatus.Stop);
        }

        // The rows the settings panel's grid shows.
        static IEnumerable<GridItem> Items(GridItem g) => new[] { g }.Concat(g.GridItems.Cast<GridItem>().SelectMany(Items));
        /// <summary>
        /// Rows sorts by name, so the expected strings are alphabetical.
        /// </summary>
        static string Names(GridItem[] rows) => string.Join(" ", rows.Select(i => i.PropertyDescriptor.Name));
        PropertyGrid Grid => (PropertyGrid)F(p.Form.SettingsPanel, "propertyGrid");
        GridItem[] Rows() => p.Ui(() =>
        {
            // SelectedGridItem can be any row; climbing Parent reaches the root, and rows without
            // a PropertyDescriptor, such as categories, are dropped.
            GridItem root = Grid.SelectedGridItem;
            while (root.Parent != null) root = root.Parent;
            return Items(root).Where(i => i.PropertyDescriptor != null).OrderBy(i => i.PropertyDescriptor.Name).ToArray();
        });

        [Fact]
        public void PanelShowsTheFunctionsParametersRefusesOutOfRangeWritesTheDevice()
        {
            Mode(false);
            Set("PSType", PowerSupplyType.FlaBatteryCharger);
            Assert.Equal("FlaCCurrent FlaFloatVoltage FlaGassingVoltage FlaMaxCurrent OpStatus PSType ThermistorType", Names(Rows()));
            Set("PSType", PowerSupplyType.CvBatteryCharger);
            GridItem[] rows = Rows();
            Assert.Equal("CvCurrent CvCutOffVoltage CvTco OpStatus PSType ThermistorType", Names(rows));
            // Translated names and help texts.
            Assert.All(rows, i => Assert.True(i.Label != i.PropertyDescriptor.Name && i.PropertyDescriptor.Description != ""));

            // rows[0] is CvCurrent, first in alphabetical order.
            GridItem current = rows[0];
            TypeConverter converter = current.PropertyDescriptor.Converter;
            // The converter enforces the 0 to 5 A range with ArgumentException, and "3" written
            // through the descriptor reaches the device as 3.
            Assert.Throws<ArgumentException>(() => converter.ConvertFromString("6"));   // 0..5 A
            p.Ui(() => current.PropertyDescriptor.SetValue(S, converter.ConvertFromString("3")));
            Assert.Equal(3f, Sent("CvCurrent"));
            // A wheel notch over the selected row steps it by its Step (1 A).
            p.Ui(() => { Grid.SelectedGridItem = current; On(Grid, "OnMouseWheel", new MouseEventArgs(MouseButtons.None, 0, 0, 0, 120)); });
            Assert.Equal(4f, Sent("CvCurrent"));
        }

        [Fact]
        public void OnlyTheFunctionsOfTheActivePackagesAreOffered()
        {
            Func<string, object[]> offered = n => p.Ui(() => TypeDescriptor.GetProperties(S)[n].Converter.GetStandardValues().Cast<object>().ToArray());
            // Bits 1 and 8 give the base power-supply and discharger functions in that order, and
            // bit 32 alone gives the turbine functions.
            Mode(false, 1 | 8);
            Assert.Equal(Module8960Packages.BasePackPowerSupply.Concat(Module8960Packages.DischargerPack).Cast<object>(), offered("PSType"));
            Mode(true, 32);
            Assert.Equal(Module8960Packages.TurbinesPack.Cast<object>(), offered("LdType"));
            Mode(true, 0);   // no package: manual-only
            Assert.True(p.Ui(() => !S["LdType"].Visible && !S["OpStatus"].Visible));
            // Restores all packages, 127, for later tests.
            Mode(true);
        }

        [Fact]
        public void StartStopLocksParametersStopsOnFunctionControlAndDeviceStop()
        {
            Mode(true);
            Set("LdType", LoadType.SpeedStep);
            Control button = (Control)F(F(p.Form, "meterPanel"), "buttonStartStop");
            Action click = () => p.Ui(() => On(button, "OnClick", EventArgs.Empty));
            click();
            // While running, SsStartSpeed and PRatio are read-only; the second click must stop the
            // device and unlock them.
            Assert.True(p.WaitFor(() => Running && S["SsStartSpeed"].ReadOnly && S["PRatio"].ReadOnly));
            click();
            Assert.True(p.WaitFor(() => !Running && Stopped && !S["SsStartSpeed"].ReadOnly));

            // The settings panel's status starts it; a new function, then a new control source stop it.
            foreach (var (name, value) in new (string, object)[] { ("LdType", LoadType.TorqueStep), ("TorqueCtrl", KnobControl.Rear) })
            {
                Set("OpStatus", StartStopStatus.Start);
                Assert.True(p.WaitFor(() => Running));
                Set(name, value);
                // name is the assertion message, so a failure shows which change did not stop the
                // run.
                Assert.True(p.WaitFor(() => !Running && Stopped), name);
            }
            // After its one 2 s step the device stops by itself: its stopped bit stops the view.
            p.Ui(() => { S["TsStepNumber"].Value = 1f; S["TsStepTime"].Value = 2f; S["OpStatus"].Value = StartStopStatus.Start; });
            Assert.True(p.WaitFor(() => Running));
            // 8 s covers the 2 s step plus the time for the program to see the device's stopped
            // bit.
            Assert.True(p.WaitFor(() => Stopped, 8000));
        }

        [Fact]
        public void FaultStopsShowsMessageLocksStatusUntilCleared()
        {
            Mode(true);
            Set("OpStatus", StartStopStatus.Start);
            Assert.True(p.WaitFor(() => Running));
            p.Device.SetFault(3);
            Form box = null;   // shown modal from the acquisition thread: closed on that thread
            try
            {
                // The box is matched by its type name and visibility among Application.OpenForms.
                Assert.True(p.WaitFor(() => (box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == "MessageBoxForm" && f.Visible)) != null));
                Assert.True(p.Ui(() => Stopped && S["OpStatus"].ReadOnly && !Running));
            }
            finally { box?.Invoke((Action)box.Close); }
            p.Device.SetFault(0);
            // Once the fault is cleared, OpStatus becomes writable again.
            Assert.True(p.WaitFor(() => !S["OpStatus"].ReadOnly));
        }

        [Fact]
        public void TorqueLimitOfPulleyRatioScaledOnlyInImperialUnits()
        {
            Mode(true);
            // units holds the form's unit code and is restored in finally, so later tests keep
            // their units.
            int before = (int)F(p.Form, "units");
            try
            {
                // S6 names the function MagneticBrakeTorqueDecrease, S7 sets the limit of Quad.
                Set("LdType", LoadType.MagneticBrakeTorqueDecrease);
                Set("PRatio", PulleyRatio.PR_24_24);
                // Code 0 keeps the 3 limit; code 3, which gives lbf•in in the host test,
                // multiplies it by 8.850744, about 26.552.
                foreach (var (code, up) in new[] { (0, 3f), (3, 3f * 8.850744f) })
                {
                    p.Ui(() => p.Form.UnitsChanged(code));
                    Assert.Equal(up, (float)S["TqTorque2Quad"].Up, 3);
                }
            }
            finally { p.Ui(() => p.Form.UnitsChanged(before)); }
        }

        [Fact]
        public void FunctionNamedInAnyDialectReachesEachBranch()
        {
            Mode(false);
            // S6's (and S5's) names set the function; S7 shows that function's parameters.
            foreach (var (ps, shown) in new[] { (PowerSupplyType._180VDC_7_5A, "VoltageCtrl"),
                (PowerSupplyType.FastChargeOfNickelCaderniumBattery, "FlaMaxCurrent"), (PowerSupplyType.Discharge, "DisCurrent") })
            {
                Set("PSType", ps);
                Assert.True(p.Ui(() => S[shown].Visible), shown);
            }
            // MF reads the value as LoadType.DischargerOption: the status bar's discharger timer, and
            // the cut-off (here the 3 s duration) stops the run.
            Set("DisDuration", 0.05f);
            Set("OpStatus", StartStopStatus.Start);
            // tslTimer is the status bar's discharger timer, which must be shown while the
            // discharge runs.
            var timer = (ToolStripItem)F(p.Form, "tslTimer");
            Assert.True(p.WaitFor(() => Running && timer.Visible));
            // The run must end by itself within 8 s, well after the 3 s cut-off.
            Assert.True(p.WaitFor(() => !Running && Stopped, 8000));
        }
    }
}
