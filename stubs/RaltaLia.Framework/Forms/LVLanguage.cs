// Stand-in for the maker's framework (RaltaLia.Localization): language switching of the open windows,
// the translatable-container contract and readable enum names.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Resources;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using RaltaLia.Windows.Forms;

namespace RaltaLia.Localization
{
    /// <summary>A window or panel whose texts come from a resource manager and are re-read on a language change.</summary>
    public interface ITranslatableContainer
    {
        ResourceManager GetRessMgr();
        void OnTranslate(object sender, EventArgs e);
    }

    public static class LVLanguage
    {
        const string StringsResource = ".Resources.Translation.Strings.resources";
        static readonly Dictionary<Assembly, ResourceManager> managers = new Dictionary<Assembly, ResourceManager>();

        /// <summary>Window (key) → its LVLanguagePropertyProvider (value); the windows register themselves.</summary>
        public static Hashtable LanguagePropertyProviderHashtable { get; } = new Hashtable();

        /// <summary>Makes every thread (timers, pool) read resources in the UI thread's language.</summary>
        public static void InitializeResourceManager()
        {
            CultureInfo.DefaultThreadCurrentUICulture = Thread.CurrentThread.CurrentUICulture;
        }

        /// <summary>The translation strings of an assembly: its manifest resource "…Resources.Translation.Strings".</summary>
        public static ResourceManager GetTranslateResManager(Assembly assembly)
        {
            lock (managers)
            {
                if (!managers.TryGetValue(assembly, out ResourceManager rm))
                {
                    string name = assembly.GetManifestResourceNames().FirstOrDefault(n => n.EndsWith(StringsResource))
                        ?? assembly.GetName().Name + StringsResource;
                    managers[assembly] = rm = new ResourceManager(name.Substring(0, name.Length - ".resources".Length), assembly);
                }
                return rm;
            }
        }

        /// <summary>
        /// Sets the UI language ("fr", "fr-CA", "French" or "français") and re-translates every open window,
        /// its translatable panels and every registered window.
        /// </summary>
        public static void SetLanguage(string language)
        {
            CultureInfo culture = ToCulture(language);
            Thread.CurrentThread.CurrentUICulture = culture;
            CultureInfo.DefaultThreadCurrentUICulture = culture;

            Hashtable registered = LanguagePropertyProviderHashtable;
            foreach (Control dead in registered.Keys.OfType<Control>().Where(c => c.IsDisposed).ToArray())
                registered.Remove(dead);

            var containers = new List<object>();
            foreach (Form form in Application.OpenForms.Cast<Form>().ToArray())
                Collect(form, containers);
            foreach (object key in registered.Keys)
                if (!containers.Contains(key))
                    containers.Add(key);
            foreach (object container in containers)
                Translate(container);
        }

        /// <summary>Re-applies the container's translation IDs, then lets it re-read its own texts.</summary>
        internal static void Translate(object container)
        {
            if (LanguagePropertyProviderHashtable[container] is LVLanguagePropertyProvider provider)
                provider.Translate(GetTranslateResManager(container.GetType().Assembly));
            if (container is ITranslatableContainer translatable)
                translatable.OnTranslate(container, EventArgs.Empty);
            else if (container is LVForm form)
                form.OnTranslate(container, EventArgs.Empty);
            else if (container is LVModuleForm moduleForm)
                moduleForm.OnTranslate(container, EventArgs.Empty);
            else
                OnTranslateOf(container)?.Invoke(container, new object[] { container, EventArgs.Empty });
        }

        // A docked panel's own OnTranslate: the maker's DockContent declared one, DockPanelSuite's has none.
        static MethodInfo OnTranslateOf(object container) => container.GetType().GetMethod("OnTranslate", new[] { typeof(object), typeof(EventArgs) });

        static void Collect(Control control, List<object> containers)
        {
            if ((control is ITranslatableContainer || control is LVForm || control is LVModuleForm || OnTranslateOf(control) != null) && !containers.Contains(control))
                containers.Add(control);
            foreach (Control child in control.Controls)
                Collect(child, containers);
        }

        static CultureInfo ToCulture(string language)
        {
            foreach (CultureInfo c in CultureInfo.GetCultures(CultureTypes.NeutralCultures))
                if (new[] { c.Name, c.EnglishName, c.NativeName }.Any(n => string.Equals(n, language, StringComparison.OrdinalIgnoreCase)))
                    return c;
            return CultureInfo.GetCultureInfo(language);
        }
    }

    public static class EnumLocalization
    {
        /// <summary>A readable name: "DISC_CHARGING" → "Disc charging", "CutOff" → "Cut off".</summary>
        public static string GetTranslatedText(Enum value)
        {
            string words = Regex.Replace(value.ToString(), "(?<=[a-z0-9])(?=[A-Z])", " ").Replace('_', ' ').Trim().ToLowerInvariant();
            return words.Length == 0 ? words : char.ToUpperInvariant(words[0]) + words.Substring(1);
        }
    }
}
