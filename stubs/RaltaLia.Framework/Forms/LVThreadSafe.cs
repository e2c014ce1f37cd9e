// Stand-in for the maker's framework (RaltaLia.Windows.Forms): control updates marshalled to the control's thread.
using System;
using System.Collections;
using System.Reflection;
using System.Resources;
using System.Windows.Forms;

namespace RaltaLia.Windows.Forms
{
    public static class LVThreadSafe
    {
        public static void SetText(Control control, string text) => Run(control, () => control.Text = text);

        public static void Refresh(Control control) => Run(control, control.Refresh);

        public static void Show(Control control) => Run(control, control.Show);

        public static void Hide(Control control) => Run(control, control.Hide);

        /// <summary>
        /// Sets target.property (or element index of it, e.g. ComboBox.Items[i]) to the string "key" of the
        /// generated resource class resType (its static ResourceManager property).
        /// </summary>
        public static void SetPropertyFromResKey(object target, Type resType, string key, string property, object index = null)
        {
            var rm = (ResourceManager)resType.GetProperty("ResourceManager", BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic)
                .GetValue(null, null);
            SetProperty(target, property, index, rm.GetString(key));
        }

        /// <summary>Sets a property (a missing value leaves it unchanged).</summary>
        internal static void SetProperty(object target, string property, object index, object value)
        {
            if (value == null)
                return;
            Run(target, () =>
            {
                PropertyInfo p = target.GetType().GetProperty(property);
                if (index == null)
                    p.SetValue(target, value, null);
                else if (p.GetIndexParameters().Length > 0)
                    p.SetValue(target, value, new[] { index });
                else
                    ((IList)p.GetValue(target, null))[(int)index] = value;
            });
        }

        static void Run(object target, MethodInvoker action)
        {
            if (target is Control control && control.InvokeRequired)
                control.Invoke(action);
            else
                action();
        }
    }
}
