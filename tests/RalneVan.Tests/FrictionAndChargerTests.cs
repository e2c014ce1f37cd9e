/*
 * Covers friction calibration, copying the default friction table, the QC-mode menu item and the
 * charger and discharger status bar against the device behind the shared ProgramFixture. Menu
 * commands are clicked through BeginInvoke. The windows they open are then found among
 * Application.OpenForms and answered through the window's own Invoke, because the command that
 * opened them waits in ShowDialog. Non-public timers, tables and OnTimerFriction are reached by
 * reflection, so the calibration steps can be driven without the timer. Each test puts back what
 * it changed: the friction table, the fault, the run state or the program mode.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Resources;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using RaltaLia;
using RaltaLia.Instruments.RalneVan;
using RaltaLia.LVDacEms.LVEmsCommon;
using RaltaLia.Localization;
using RaltaLia.Settings;
using Xunit;
using static RaltaLia.LVDacEms.LVEmsCommon.LVEms8960;

namespace RalneVan.Tests
{
    /// <summary>Friction calibration, copy default friction and the QC item, charger status (jobs 11-13).</summary>
    [Collection("program")]
    public class FrictionAndChargerTests
    {
        readonly ProgramFixture p;
        public FrictionAndChargerTests(ProgramFixture p) { this.p = p; }

        /// <summary>
        /// Non-public instance members, used both by Field and by the OnTimerFriction lookup.
        /// </summary>
        const BindingFlags F = BindingFlags.NonPublic | BindingFlags.Instance;
        /// <summary>
        /// Expected texts come from the program's own translation resources, so they follow the
        /// current UI language instead of being written out.
        /// </summary>
        static readonly ResourceManager Rm = new ResourceManager("RaltaLia.Instruments.RalneVan.Resources.Translation.Strings", typeof(RalneVanModuleForm).Assembly);
        static string T(string key) => Rm.GetString(key);
        /// <summary>
        /// The dynamic result lets callers call Stop or StartsWith on the field or treat it as
        /// int[] without casts. A wrong name makes GetField return null, and the GetValue call then
        /// throws.
        /// </summary>
        static dynamic Field(object o, string name) => o.GetType().GetField(name, F).GetValue(o);
        RalneVanGraphicPanel M => p.Form.MeterPanel;
        /// <summary>
        /// The tests compare this array by reference, which tells whether the device holds the very
        /// array that was passed in.
        /// </summary>
        int[] Table(string name) => Field(p.Device, name);

        /// <summary>
        /// Only the third top-level menu is searched. The item is looked up through p.Ui but
        /// clicked through the form's BeginInvoke, so the caller stays free to answer the dialog
        /// the click opens.
        /// </summary>
        void Click(Form f, Func<string, bool> text) => f.BeginInvoke((Action)p.Ui(() => f.Menu.MenuItems[2].MenuItems.Cast<MenuItem>().First(i => text(i.Text))).PerformClick);
        /// <summary>
        /// The translated text must match exactly, so this fails if the menu shows another
        /// language.
        /// </summary>
        void Click(string key) => Click(p.Form, t => t == T(key));
        Form Shown(Func<Form, bool> which) => Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Visible && which(f));
        // Answers a shown window on its own thread (its caller waits in ShowDialog).
        void Answer(Func<Form, bool> which, Action<Form> answer)
        {
            // Waits up to 15 s, fetches the window again through p.Ui, then answers it with
            // Invoke, which returns only after the answer has run.
            Assert.True(p.WaitFor(() => Shown(which) != null, 15000));
            Form f = p.Ui(() => Shown(which));
            f.Invoke((Action)(() => answer(f)));
        }
        /// <summary>
        /// A message box is recognised by the translated start of its text. Setting DialogResult
        /// closes a modal form, so the waiting caller receives r.
        /// </summary>
        void Box(string key, DialogResult r) => Answer(f => f.GetType().Name == "MessageBoxForm" && Field(f, "msgbox_text").StartsWith(T(key)), f => f.DialogResult = r);
        static void Ok(Form f) => ((Button)f.Controls.Find("buttonOk", true)[0]).PerformClick();
        /// <summary>
        /// The calibration progress window is the one with a label showing the translated
        /// calibrating message. The method returns null while no such window is open.
        /// </summary>
        Form Popup() => Shown(f => f.Controls.OfType<Label>().Any(l => l.Text == T("MessageFrictionCalibrating")));
        void Stop() => p.Ui(() => p.Settings["OpStatus"].Value = StartStopStatus.Stop);

        /// <summary>
        /// Sets a known state before switching modes: stopped, units 0, and the same
        /// AvailablePackages call. It then waits until the settings report the device's new
        /// LoadSwitch.
        /// </summary>
        void Mode(bool dyn)
        {
            p.Ui(() => { p.Settings["OpStatus"].Value = StartStopStatus.Stop; p.Form.UnitsChanged(0); p.Form.AvailablePackages(new int[0], 127); });
            p.Device.SetMode(dyn);
            Assert.True(p.WaitFor(() => p.Settings.LoadSwitch == dyn));
        }

        /// <summary>
        /// Ticks skip-warm-up so the run starts at once, confirms the warning, and returns only
        /// once the progress window is up.
        /// </summary>
        void StartCalibration()
        {
            Click("MenuFrictionComp");
            Answer(f => f is RalneVanFrictionDlg, f => { ((CheckBox)f.Controls.Find("checkBoxSkipWarmUp", true)[0]).Checked = true; Ok(f); });
            Answer(f => f is RalneVanWarningDlg, Ok);
            Assert.True(p.WaitFor(() => Popup() != null));
        }

        [Fact]
        public void FrictionCalibrationSendsTheFitOfTheMeasuredFriction()
        {
            Mode(true);
            StartCalibration();
            // After the program's first step the test takes each step once the speed settled (the timer waits 7 s).
            Assert.True(p.WaitFor(() => M.Meter1.Value > 2490, 15000));
            // Stopping the private timer hands the pacing to the loop below, which calls the timer
            // handler itself.
            Field(p.Form, "timerFriction").Stop();
            Task last = null;
            // The thirteen speeds are expected in this order. A step is taken only when meter 1 is
            // within 3 of the speed.
            foreach (float n in new[] { 2500f, 2250, 2000, 1750, 1500, 1250, 1000, 750, 500, 375, 250, 150, 50 })
            {
                Assert.True(p.WaitFor(() => Math.Abs(M.Meter1.Value - n) < 3));
                // The handler runs on a pool thread with two null arguments. The last call is not
                // waited on here, because it ends in the success message box, which must be
                // answered first.
                last = Task.Run(() => typeof(RalneVanModuleForm).GetMethod("OnTimerFriction", F).Invoke(p.Form, new object[2]));
                if (n > 50) last.Wait();
            }
            Box("FrictionCompSuccess", DialogResult.OK);
            // The final handler call can only return once its message box has been answered.
            last.Wait();
            Assert.True(p.WaitFor(() => Popup() == null && M.Meter1.Value == 0));
            try
            {
                // The 0.5 N.m the uncoupled 8960 measures at 1000 r/min: the table sent cancels it.
                p.Ui(() => { p.Settings["SpCSPrimeMoverCW"].Value = 1000f; p.Settings["OpStatus"].Value = StartStopStatus.Start; });
                Assert.True(p.WaitFor(() => Math.Abs(M.Meter1.Value - 1000) < 2, 15000));
                Assert.InRange(p.Ui(() => M.Meter2.Value), -0.02, 0.02);
            }
            finally { Stop(); p.Device.Set8960FrictionLookup(new int[1024]); }   // others read the bare friction
        }

        [Fact]
        public void FrictionCalibrationRefusedInPowerSupplyModeAndStoppedByCancelOrFault()
        {
            // In power-supply mode the command only shows the refusal message, and answering it is
            // all that happens.
            Mode(false);
            Click("MenuFrictionComp");
            Box("MessageFrictionLoadSwitch1", DialogResult.OK);
            Mode(true);
            // A stopped run means both that the progress window has closed and that meter 1 reads
            // exactly 0.
            Func<bool> stopped = () => Popup() == null && M.Meter1.Value == 0;
            try
            {
                StartCalibration();
                // The progress window's only button cancels the run; Single fails if the window
                // has more than one button.
                Answer(f => f == Popup(), f => f.Controls.OfType<Button>().Single().PerformClick());
                Box("FrictionCompAborted", DialogResult.OK);
                Assert.True(p.WaitFor(stopped, 15000));
                StartCalibration();
                // A nonzero device fault must end the run with the fault message. The finally
                // clears the fault for later tests.
                p.Device.SetFault(5);
                Box("MessageFault", DialogResult.OK);
                Assert.True(p.WaitFor(stopped, 15000));
            }
            finally { p.Device.SetFault(0); }
        }

        [Fact]
        public void CopyDefaultFrictionAsksAndQcModeOverwritesTheDefault()
        {
            var table = new int[1024];   // compensates nothing, as the other tests expect
            p.Device.Set8960FrictionLookup(table);
            // In normal mode the third menu has no item starting with "[QC]".
            Assert.DoesNotContain(p.Ui(() => p.Form.Menu.MenuItems[2].MenuItems.Cast<MenuItem>()), i => i.Text.StartsWith("[QC]"));
            p.App.ProgramMode = LVApp.ExecutingMode.LVQCMODE;   // as Main sets it for -lvqcmode; then a form loads
            // A second form, separate from the fixture's, is shown so it loads under QC mode. It
            // is disposed in finally.
            var qc = p.Ui(() => { var f = new RalneVanModuleForm(IntPtr.Zero); f.Show(); return f; });
            try
            {
                Click(qc, t => t.StartsWith("[QC]"));
                Box("MessageOverwriteFrictionLUT", DialogResult.Yes);
                // Reference equality proves that the device's default table is the very array
                // written above.
                Assert.True(SpinWait.SpinUntil(() => Table("defaultFrictionTable") == table, 5000));
            }
            finally
            {
                p.App.ProgramMode = LVApp.ExecutingMode.Normal;
                // timerPoll is stopped before Dispose so it cannot fire on a disposed form.
                p.Ui(() => { Field(qc, "timerPoll").Stop(); qc.Dispose(); p.Settings.Write(); });   // the device as the program has it
            }
            // A fresh zero array, not table, is written so the reference checks below can tell
            // whether the default was copied.
            p.Device.Set8960FrictionLookup(new int[1024]);
            Click("MenuCopyDefaultFriction");
            Box("MessageResetFrictionLUT", DialogResult.No);
            // The empty UI call gives the No answer time to be handled before the check.
            p.Ui(() => { });
            // After the No answer the device must not hold the default table.
            Assert.NotSame(table, Table("frictionTable"));
            Click("MenuCopyDefaultFriction");
            Box("MessageResetFrictionLUT", DialogResult.Yes);
            Assert.True(SpinWait.SpinUntil(() => Table("frictionTable") == table, 5000));
        }

        /// <summary>
        /// Returns the texts of the visible status bar items, read again on every call.
        /// </summary>
        string[] Status() => p.Ui(() => p.Form.Controls.OfType<StatusStrip>().Single().Items.Cast<ToolStripItem>().Where(i => i.Visible).Select(i => i.Text).ToArray());
        /// <summary>
        /// The expected status text is the translated label, a space, and the enum's translated
        /// name, for example the Step label followed by the name of CHARGING.
        /// </summary>
        static string Text(string key, Enum v) => T(key) + " " + EnumLocalization.GetTranslatedText(v);

        [Fact]
        public void ChargerAndDischargerStatusFromTheDevice()
        {
            Mode(false);
            try
            {
                foreach (var (function, step, stop) in new[] { (PowerSupplyType.ConstantVoltage, (Enum)ChargeStep.CHARGING, StopParameter.Voltage),
                                                               (PowerSupplyType.DischargeOnlyBatteryCharger, DischargeStep.DISC_CHARGING, StopParameter.Time) })
                {
                    // The function is set before Start so each run starts in it. DisDuration of 60
                    // is set in both rounds.
                    p.Ui(() => { p.Settings["PSType"].Value = function; p.Settings["DisDuration"].Value = 60f; p.Settings["OpStatus"].Value = StartStopStatus.Start; });
                    // Each run must show its own step and stop parameter: charging stopped by
                    // voltage, then discharging stopped by time.
                    Assert.True(p.WaitFor(() => Status().Contains(Text("Step", step)) && Status().Contains(Text("StopParameter", stop))));
                }
                // Time left: the 60 min set less the time the device has discharged.
                Assert.True(p.WaitFor(() => Status().Any(s => s.StartsWith(T("DischargerTimeLeft") + " 59 min."))));
            }
            finally { Stop(); }
            // Once stopped, no visible status item may begin with the Step label.
            Assert.True(p.WaitFor(() => !Status().Any(s => s.StartsWith(T("Step")))));
        }
    }
}
