/*
 * Checks the knob, the torque-speed curve dialog and the diagram panel of the running program
 * through the shared ProgramFixture. Private controls and device state are reached by reflection
 * through F, Call, Dev and DevValue, which look members up by name at run time, so a renamed
 * member fails here with a NullReferenceException rather than at compile time. Each test begins
 * with Mode, which stops the run, selects SI units, offers all packages, moves the device's switch
 * and picks a function, so no test depends on the order the tests run in. Form state is only read
 * and written through p.Ui or p.WaitFor, which run on the form's thread.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using RaltaLia.Instruments.RalneVan;
using RaltaLia.LVDacEms.LVEmsCommon;
using RaltaLia.Settings;
using RaltaLia.Windows.Forms;
using Xunit;
using static RaltaLia.LVDacEms.LVEmsCommon.LVEms8960;

namespace RalneVan.Tests
{
    /// <summary>Knob and slider, torque-speed curve, diagram panel (jobs 6, 7, 8).</summary>
    [Collection("program")]
    public class KnobCurveDiagramTests
    {
        readonly ProgramFixture p;
        public KnobCurveDiagramTests(ProgramFixture p) { this.p = p; }

        /// <summary>
        /// Covers public, non-public, instance and static members, so the same lookup serves a
        /// control's private field and a static resource property.
        /// </summary>
        const BindingFlags Any = BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static;
        static T F<T>(object o, string name) => (T)o.GetType().GetField(name, Any).GetValue(o);
        static object Call(object o, string name, params object[] a) => o.GetType().GetMethod(name, Any).Invoke(o, a);
        object Dev(string field) => F<object>(p.Device, field);
        /// <summary>
        /// Reads the float stored under "Set8960" plus the name in the device's private values
        /// dictionary, for example "Set8960Voltage"; a missing key throws KeyNotFoundException.
        /// </summary>
        float DevValue(string name) => ((System.Collections.Generic.Dictionary<string, float>)Dev("values"))["Set8960" + name];
        LVKnobBtn Knob => F<LVKnobBtn>(p.Form.MeterPanel, "knobBtn");

        // Packages from the host, SI units, the device's switch in the mode, stopped, the function chosen.
        void Mode(bool dyn, object function)
        {
            // The run is stopped before anything else changes, and mask 127 offers every package,
            // so any function can be chosen afterwards.
            p.Ui(() => { p.Settings["OpStatus"].Value = StartStopStatus.Stop; p.Form.UnitsChanged(0); p.Form.AvailablePackages(new int[0], 127); });
            p.Device.SetMode(dyn);
            // SetMode changes only the device, and LoadSwitch follows once the program has read
            // it, hence the wait.
            Assert.True(p.WaitFor(() => p.Settings.LoadSwitch == dyn));
            // LdType holds the dynamometer function and PSType the power-supply one; only the one
            // for the requested mode is written.
            p.Ui(() => p.Settings[dyn ? "LdType" : "PSType"].Value = function);
        }

        [Fact]
        public void KnobSetsTheActiveSetpointWithinItsRangeAndTheDeviceGetsIt()
        {
            Mode(false, PowerSupplyType.Voltage);
            p.Ui(() => p.Settings["VoltageCtrl"].Value = KnobControl.Knob);
            var box = F<Control>(p.Form.MeterPanel, "knobGroupBox");
            // The knob's group box must be shown and lie entirely inside its parent's client area.
            Assert.True(p.WaitFor(() => box.Visible && box.Top >= 0 && box.Bottom <= box.Parent.ClientSize.Height));
            float up = p.Ui(() => (float)p.Settings["Voltage"].Up), bottom = p.Ui(() => (float)p.Settings["Voltage"].Bottom);
            p.Ui(() => Knob.Value = 75);
            // Knob values map linearly onto the setting's range, so 75 gives Bottom + 0.75 × (Up −
            // Bottom), for example 50 for a −100 to 100 range; the device must get the same
            // number, compared to 3 decimals.
            Assert.Equal(bottom + 0.75f * (up - bottom), p.Ui(() => (float)p.Settings["Voltage"].Value), 3);
            Assert.Equal(bottom + 0.75f * (up - bottom), DevValue("Voltage"), 3);
            // 1000 lies past the knob's 100 end, and the setpoint stops at Up instead of
            // extrapolating.
            p.Ui(() => Knob.Value = 1000);
            Assert.Equal(up, p.Ui(() => (float)p.Settings["Voltage"].Value), 3);
            // A setpoint typed in the grid turns the knob and repaints it at once.
            int paints = 0;
            Knob.Paint += (s, e) => paints++;
            p.Ui(() => p.Settings["Voltage"].Value = -30f);
            // This is the reverse mapping: with Bottom −100 and Up 100, −30 gives (−30 + 100) ×
            // 100 / 200 = 35.
            Assert.Equal((-30 - bottom) * 100 / (up - bottom), p.Ui(() => Knob.Value), 3);
            Assert.True(p.WaitFor(() => paints > 0));
        }

        [Fact]
        public void KnobKeepsTheTorqueSetpointWhenThePulleyRatioChanges()
        {
            Mode(true, LoadType.Torque_2_Quadrant);
            p.Ui(() => { p.Settings["TorqueCtrl"].Value = KnobControl.Knob; p.Settings["PRatio"].Value = PulleyRatio.PR_24_24; });
            p.Ui(() => p.Settings["TqTorque2Quad"].Value = 0.3f);
            // Changing the ratio from 24:24 to 24:12 must leave the stored 0.3 alone, so one knob
            // step afterwards adds exactly one hundredth of the range to 0.3.
            p.Ui(() => p.Settings["PRatio"].Value = PulleyRatio.PR_24_12);
            p.Ui(() => Knob.Value += 1);
            float range = p.Ui(() => (float)p.Settings["TqTorque2Quad"].Up - (float)p.Settings["TqTorque2Quad"].Bottom);
            Assert.Equal(0.3f + range / 100, p.Ui(() => (float)p.Settings["TqTorque2Quad"].Value), 3);
        }

        [Fact]
        public void CurveDialogOkMakesTheUserDefinedCurveAndSendsItToTheDevice()
        {
            Mode(true, LoadType.MechanicalLoad);
            Assert.True(p.Ui(() => F<Control>(p.Form.MeterPanel, "graphGroupBox").Visible));
            var curve = new float[,] { { -100, 20 }, { 0, 0 }, { 100, -40 } };
            // The dialog is modal: Edit runs on the UI thread while this thread fills and closes it.
            p.Form.BeginInvoke((Action)(() => F<Button>(p.Form.MeterPanel, "buttonEdit").PerformClick()));
            RalneVanTNDlg dlg = null;
            // dlg is assigned inside the predicate, so the next step can use the dialog once it is
            // visible.
            Assert.True(p.WaitFor(() => (dlg = Application.OpenForms.OfType<RalneVanTNDlg>().FirstOrDefault()) != null && dlg.Visible));
            // SetCurve and the btnSave click run in one UI call; the checks below show MlType
            // became UserDefined and the device's tnCurve holds exactly these points.
            p.Ui(() => { dlg.SetCurve(curve); F<Button>(dlg, "btnSave").PerformClick(); });
            Assert.True(p.WaitFor(() => (MechanicalLoadType)p.Settings["MlType"].Value == MechanicalLoadType.UserDefined));
            Assert.Equal(curve, (float[,])Dev("tnCurve"));
            // Each load type redraws the meter panel's graph at once (it sits in a group box of the panel).
            int paints = 0;
            F<Control>(p.Form.MeterPanel, "graphicTN").Paint += (s, e) => paints++;
            foreach (var type in new[] { MechanicalLoadType.Fan, MechanicalLoadType.Conveyor, MechanicalLoadType.FlyWheel })
            {
                // before is taken for each type, so each pass needs a new repaint caused by that
                // type.
                int before = paints;
                p.Ui(() => p.Settings["MlType"].Value = type);
                Assert.True(p.WaitFor(() => paints > before));
            }
        }

        [Fact]
        public void CurveFileRoundTripsAndTorqueCaptionFollowsUnits()
        {
            string file = Path.GetTempFileName(), nm = "T: torque (N·m)", lbf = "T: torque (lbf·in)";
            p.Ui(() =>
            {
                // The dialog is a Windows Forms control built here, so everything that touches it
                // runs on the UI thread.
                using (var dlg = new RalneVanTNDlg(LVEmsGlobal.UnitsEnum.SI))
                {
                    Assert.Equal(nm, F<Control>(dlg, "labelTDesc").Text);
                    dlg.SetCurve(new float[,] { { -50, 10 }, { 50, -10 } });
                    // SaveFile and OpenFile are private and called by reflection; any exception
                    // inside arrives wrapped in TargetInvocationException, which the
                    // truncated-file check expects.
                    Call(dlg, "SaveFile", file);
                    dlg.SetCurve(new float[,] { { 0, 0 } });
                    Call(dlg, "OpenFile", file);
                    Assert.Equal(new float[,] { { -50, 10 }, { 50, -10 } }, dlg.GetCurve());
                    // Two points make 20 bytes: 4 bytes before the points, then 8 per point, which
                    // is two 4-byte floats.
                    Assert.Equal(4 + 2 * 8, new FileInfo(file).Length);
                    // A truncated file throws and leaves the file closed.
                    File.WriteAllBytes(file, File.ReadAllBytes(file).Take(10).ToArray());
                    Assert.Throws<TargetInvocationException>(() => Call(dlg, "OpenFile", file));
                    // Opening with FileShare.None fails if OpenFile left a handle open, so this
                    // line is the check that the file was closed.
                    File.Open(file, FileMode.Open, FileAccess.ReadWrite, FileShare.None).Dispose();
                }
                // Metric keeps the N·m caption of SI; only English switches to lbf·in.
                Assert.Equal(nm, F<Control>(new RalneVanTNDlg(LVEmsGlobal.UnitsEnum.Metric), "labelTDesc").Text);
                Assert.Equal(lbf, F<Control>(new RalneVanTNDlg(LVEmsGlobal.UnitsEnum.English), "labelTDesc").Text);
            });
            File.Delete(file);
        }

        /// <summary>
        /// Reads a bitmap from the program's Images resource class by property name; GetValue(null)
        /// works only because the property is static.
        /// </summary>
        static Bitmap Img(string name) => (Bitmap)typeof(RalneVanModuleForm).Assembly.GetType("RaltaLia.Instruments.RalneVan.Resources.Translation.Images").GetProperty(name, Any).GetValue(null);

        static bool Same(Image a, Image b)
        {
            var x = (Bitmap)a; var y = (Bitmap)b;
            // Compares only the middle row, every fourth pixel: enough to tell the front-panel
            // pictures apart, not a full image comparison.
            return x.Size == y.Size && Enumerable.Range(0, x.Width / 4).All(i => x.GetPixel(i * 4, x.Height / 2) == y.GetPixel(i * 4, y.Height / 2));
        }

        [Fact]
        public void DiagramFollowsTheFunctionZoomsAndShowsTheFrontPanel()
        {
            Mode(false, PowerSupplyType.Voltage);
            RalneVanDiagramPanel d = p.Form.DiagramPanel;
            p.Ui(() => p.Settings["PSType"].Value = PowerSupplyType.Current);
            Assert.Equal("Current Source", p.Ui(() => F<Label>(d, "labelTitle").Text));
            p.Ui(() => p.Settings["PSType"].Value = PowerSupplyType.Solar);
            Assert.Equal("Solar Panel", p.Ui(() => F<Label>(d, "labelTitle").Text));
            var pic = F<PictureBox>(d, "pictureDiagram");
            // w is the width after one ZoomIn; a second ZoomIn must widen past it, and two
            // ZoomOuts from there must end narrower than w.
            int w = p.Ui(() => { d.ZoomIn(); return pic.Width; });
            Assert.True(p.Ui(() => { d.ZoomIn(); return pic.Width; }) > w);
            Assert.True(p.Ui(() => { d.ZoomOut(); d.ZoomOut(); return pic.Width; }) < w);

            Mode(true, LoadType.WindTurbine);
            Assert.Equal("Wind Turbine", p.Ui(() => F<Label>(d, "labelTitle").Text));
            Mode(true, LoadType.Hydraulic);
            p.Ui(() => F<Button>(d, "buttonShowFrontPanel").PerformClick());
            Assert.True(p.Ui(() => p.Form.FrontPanel.Visible));
            // With the vane on SLIDER_GCI the front panel shows the command-input picture and with
            // Slider the slider picture; Quad then brings up the Facade_8960_USB picture.
            p.Ui(() => p.Settings["VaneCtrl"].Value = SliderControl.SLIDER_GCI);
            Assert.True(p.Ui(() => Same(p.Form.FrontPanel.Picture, Img("Front_Panel_Command_Input"))));
            p.Ui(() => p.Settings["VaneCtrl"].Value = SliderControl.Slider);
            Assert.True(p.Ui(() => Same(p.Form.FrontPanel.Picture, Img("Front_Panel_Slider"))));
            p.Ui(() => { p.Settings["LdType"].Value = LoadType.Quad; p.Form.FrontPanel.Close(); });
            Assert.True(p.Ui(() => Same(p.Form.FrontPanel.Picture, Img("Facade_8960_USB"))));
            // Only the user's close is turned into hiding; an application exit goes through.
            var exit = new FormClosingEventArgs(CloseReason.ApplicationExitCall, false);
            // OnFormClosing is protected, so it is called by reflection with a made-up
            // ApplicationExitCall; Cancel staying false means the form lets the exit through.
            p.Ui(() => Call(p.Form.FrontPanel, "OnFormClosing", exit));
            Assert.False(exit.Cancel);
        }
    }
}
