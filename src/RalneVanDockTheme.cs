using System.Reflection;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;

namespace RaltaLia.Instruments.RalneVan
{
    /// <summary>
    /// DockPanelSuite 3.x needs a theme on every DockPanel and its default one is refused by
    /// DockContent.Show: this theme reuses the package's default factories.
    /// </summary>
    public class RalneVanDockTheme : ThemeBase
    {
        public RalneVanDockTheme()
        {
            DockPanelExtender defaults = new DockPanel().Theme.Extender;
            foreach (PropertyInfo factory in typeof(DockPanelExtender).GetProperties())
                if (factory.CanWrite)
                    factory.SetValue(Extender, factory.GetValue(defaults, null), null);
        }

        /// <summary>
        /// Sets the theme on the panel; under Mono the default auto-hide strip covers the docked
        /// windows, so it is kept at the back.
        /// </summary>
        public static void Apply(DockPanel panel)
        {
            panel.Theme = new RalneVanDockTheme();
            panel.ControlAdded += delegate(object sender, ControlEventArgs e) {
                if (e.Control is AutoHideStripBase) e.Control.SendToBack();
            };
            foreach (Control control in panel.Controls)
                if (control is AutoHideStripBase) control.SendToBack();
        }
    }
}
