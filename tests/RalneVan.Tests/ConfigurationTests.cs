/*
 * Drives the running program through its menus and through a host proxy reached over .NET
 * Remoting, then checks what reached the device, the settings and the window texts. All tests in
 * the "program" collection share one ProgramFixture, so each test puts back what it changes: the
 * language returns to English, the units to 0, and the settings panel is toggled twice. Menu
 * commands that open modal windows are clicked with BeginInvoke. That lets the test thread keep
 * running and then find the window among Application.OpenForms.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using RaltaLia;
using RaltaLia.AcqInterfaces;
using RaltaLia.Instruments.RalneVan;
using Xunit;

namespace RalneVan.Tests
{
    /// <summary>Tools > Configuration, host language and units changes, View > Settings, Help > Contents.</summary>
    [Collection("program")]
    public class ConfigurationTests
    {
        /// <summary>
        /// One fixture instance is shared by every class in the xUnit collection, so its program,
        /// form and device state carry over from test to test.
        /// </summary>
        readonly ProgramFixture p;
        public ConfigurationTests(ProgramFixture p) { this.p = p; }

        /// <summary>
        /// Each call asks the remoted LVAppFactory on the fixture's client port for a fresh
        /// IWindowsFormProxy. So the call in a finally block does not depend on a proxy obtained
        /// earlier.
        /// </summary>
        IWindowsFormProxy Host() => (IWindowsFormProxy)((LVAppFactory)Activator.GetObject(typeof(LVAppFactory),
            "tcp://localhost:" + p.ClientPort + "/RalneVanFactory.rem")).CreateInstance(typeof(IWindowsFormProxy), null);

        /// <summary>
        /// Items match by prefix after the '&amp;' mnemonic markers are removed, so "Tools" finds
        /// "&amp;Tools". First throws when nothing matches, which fails the test at once.
        /// </summary>
        MenuItem Menu(string top, string item = null)
        {
            Func<Menu, string, MenuItem> find = (m, t) => m.MenuItems.Cast<MenuItem>().First(i => i.Text.Replace("&", "").StartsWith(t));
            MenuItem parent = find(p.Form.Menu, top);
            return item == null ? parent : find(parent, item);
        }

        // Clicks a menu item whose command shows a modal window; returns that window once it shows.
        Form ClickModal(MenuItem item, Func<Form, bool> which)
        {
            // BeginInvoke queues the click on the form's thread and returns at once. A direct
            // PerformClick would block here inside the dialog's modal loop.
            p.Form.BeginInvoke((Action)item.PerformClick);
            Form shown = null;
            // shown is assigned inside the predicate, so the window found on the successful poll
            // is the one returned. Visible skips forms that are open but not yet shown.
            Assert.True(p.WaitFor(() => (shown = Application.OpenForms.Cast<Form>().FirstOrDefault(f => which(f) && f.Visible)) != null));
            return shown;
        }

        /// <summary>
        /// The three indices differ from one another (language 2, units 3, analog output 1), so a
        /// swapped argument in the device write shows up as a mismatch.
        /// </summary>
        [Fact]
        public void ConfigurationWritesTheChosenLanguageUnitsAndRangeToTheDevice()
        {
            Form dlg = ClickModal(Menu("Tools", "Configuration"), f => f is RalneVanConfigurationForm);
            p.Ui(() =>
            {
                // Find searches child controls recursively because of the true argument, and [0]
                // throws when no control has the name.
                ComboBox Combo(string name) => (ComboBox)dlg.Controls.Find(name, true)[0];
                // The index sent to the device is the one the translated list shows.
                Assert.Equal(new object[] { "English", "French", "Spanish" }, Combo("languageComboBox").Items.Cast<object>());
                Combo("languageComboBox").SelectedIndex = 2;
                Combo("unitsComboBox").SelectedIndex = 3;
                Combo("analogOutputNComboBox").SelectedIndex = 1;
                ((Button)dlg.Controls.Find("applyButton", true)[0]).PerformClick();
            });
            // Apply is expected to close the dialog, and waiting for that orders the device read
            // after the write.
            Assert.True(p.WaitFor(() => !dlg.Visible));
            byte language = 0, units = 0, analogOut = 0;
            // The values come back through ref parameters. None of 2, 3 and 1 is zero, so the zero
            // initial values cannot pass by accident.
            p.Device.Get8960LangAndUnits(ref language, ref units, ref analogOut);
            Assert.Equal(new byte[] { 2, 3, 1 }, new[] { language, units, analogOut });
        }

        [Fact]
        public void HostLanguageChangeRetranslatesTheMainWindowAndTheSettingsPanel()
        {
            var m = p.Form.MeterPanel;
            // Only visible meters count. Each call reads the headings again, so the second call
            // sees any retranslation.
            Func<string[]> headings = () => p.Ui(() => new[] { m.Meter1, m.Meter2, m.Meter3 }.Where(x => x.Visible).Select(x => x.Description).ToArray());
            // The titles are set to "stale" first, so the French assertions prove that the
            // language change rewrote them rather than finding old text.
            p.Ui(() => { p.Form.Text = "stale"; p.Form.SettingsPanel.Text = "stale"; p.Form.AvailablePackages(new int[0], 127); });
            string[] english = headings();
            // English is restored in finally, so later tests on the shared fixture read English
            // texts.
            try
            {
                Host().SetLanguage("fr");
                Assert.Equal("fr", p.Ui(() => Thread.CurrentThread.CurrentUICulture.Name));
                // The language change must also update the first App setting, not only the
                // thread's UI culture.
                Assert.Equal("fr", p.App.Settings[0].Value);
                Assert.Equal("Dynamomètre/alimentation à quatre quadrants", p.Ui(() => p.Form.Text));
                Assert.Equal("Paramètres", p.Ui(() => p.Form.SettingsPanel.Text));
                // The meter headings follow too.
                Assert.NotEmpty(english);
                // No English heading may survive the change. The NotEmpty check keeps this from
                // passing when no meter is visible.
                Assert.Empty(headings().Intersect(english));
            }
            finally { Host().SetLanguage("en"); }
        }

        [Fact]
        public void HostUnitsChangeConvertsTheTorqueSetpointToLbfInAndBack()
        {
            var host = Host();
            // Starting from units 0 means the 1f written next is in the base unit, whatever an
            // earlier test left.
            host.UnitsChanged(0);
            p.Ui(() => p.Settings["TqTorque2Quad"].Value = 1f);
            host.UnitsChanged(3);
            // The comparison is exact, so the stored value must be exactly 8.85f after 1 N·m is
            // converted to lbf·in. Going back to units 0 must give exactly 1f again.
            Assert.Equal(8.85f, p.Ui(() => (float)p.Settings["TqTorque2Quad"].Value));
            Assert.Equal("SettingTqTorqueLbfName", p.Ui(() => p.Settings["TqTorque2Quad"].NameKey));
            host.UnitsChanged(0);
            Assert.Equal(1f, p.Ui(() => (float)p.Settings["TqTorque2Quad"].Value));
            Assert.Equal("SettingTqTorqueName", p.Ui(() => p.Settings["TqTorque2Quad"].NameKey));
        }

        [Fact]
        public void ViewSettingsHidesThenShowsTheSettingsPanel()
        {
            MenuItem view = Menu("View"), item = Menu("View", "Settings");
            // OnPopup is not public, so reflection raises the Popup event the View menu would get
            // when it is opened, before its item is clicked.
            MethodInfo popup = typeof(MenuItem).GetMethod("OnPopup", BindingFlags.NonPublic | BindingFlags.Instance);
            bool hidden = p.Ui(() => p.Form.SettingsPanel.IsHidden);
            // Round 1 must flip the panel's hidden state and round 2 must flip it back: hidden ^
            // (i == 1) expects the opposite state, then the starting state. This leaves the panel
            // as it was found.
            for (int i = 1; i <= 2; i++)
            {
                p.Ui(() => { popup.Invoke(view, new object[] { EventArgs.Empty }); item.PerformClick(); });
                Assert.Equal(hidden ^ (i == 1), p.Ui(() => p.Form.SettingsPanel.IsHidden));
            }
        }

        [Fact]
        public void HelpContentsAsksForTheHostsHelpFileAndSurvivesItsAbsence()
        {
            // The message box window is found by its type name, and its text is read from its
            // non-public field msgbox_text.
            Form box = ClickModal(Menu("Help", "Contents"), f => f.GetType().Name == "MessageBoxForm");
            string text = p.Ui(() => (string)box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(box));
            // Only the help file name is checked, not the rest of the message.
            Assert.Contains("LVDacEms8960Ctrl0.chm", text);
            p.Ui(() => box.Close());
            // The main form must still be visible after the box closes: a missing help file may
            // not end the program.
            Assert.True(p.WaitFor(() => !box.Visible && p.Form.Visible));
        }
    }
}
