// Stand-in for the maker's framework (RaltaLia.Windows.Forms): simple controls with thread-safe setters,
// and the message popup.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace RaltaLia.Windows.Forms
{
    public class LVLabel : Label
    {
        public void SetEnable(bool enable) => LVThreadSafe.SetProperty(this, "Enabled", null, enable);

        public void SetPropertyFromResKey(Type resType, string key, string property) => LVThreadSafe.SetPropertyFromResKey(this, resType, key, property);
    }

    public class LVButton : Button
    {
        public void SetPropertyFromResKey(Type resType, string key, string property) => LVThreadSafe.SetPropertyFromResKey(this, resType, key, property);
    }

    public class LVCheckBox : CheckBox
    {
        public void SetEnable(bool enable) => LVThreadSafe.SetProperty(this, "Enabled", null, enable);
    }

    public class LVGroupBox : GroupBox
    {
        public void SetPropertyFromResKey(Type resType, string key, string property) => LVThreadSafe.SetPropertyFromResKey(this, resType, key, property);
    }

    public class LVComboBox : ComboBox
    {
    }

    /// <summary>Closes the popup shown by LVMessagePopperEx.</summary>
    public static class LVMessagePopper
    {
        internal static Form Popup;

        /// <summary>Closes the popup, from any thread. It is disposed: Mono's Close leaves a window open
        /// while a modal box on another thread (a fault message) keeps it disabled.</summary>
        public static void Close()
        {
            Form popup = Popup;
            Popup = null;
            if (popup != null && !popup.IsDisposed)
            {
                if (popup.InvokeRequired)
                    popup.Invoke((MethodInvoker)popup.Dispose);
                else
                    popup.Dispose();
            }
        }
    }

    /// <summary>A small topmost window with a message and one button that raises ButtonClick.</summary>
    public static class LVMessagePopperEx
    {
        public delegate void LVMessagePopperExEvent();

        public static event LVMessagePopperExEvent ButtonClick;

        public static void Show(string message, string button)
        {
            LVMessagePopper.Close();
            var popup = new Form
            {
                FormBorderStyle = FormBorderStyle.FixedToolWindow, ControlBox = false, TopMost = true, ShowInTaskbar = false,
                StartPosition = FormStartPosition.CenterScreen, ClientSize = new Size(360, 110), Padding = new Padding(8)
            };
            var text = new Label { Text = message, Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleCenter };
            var press = new Button { Text = button, Dock = DockStyle.Bottom, Height = 28 };
            press.Click += (s, e) => ButtonClick?.Invoke();
            popup.Controls.Add(text);
            popup.Controls.Add(press);
            LVMessagePopper.Popup = popup;
            popup.Show();
        }
    }
}
