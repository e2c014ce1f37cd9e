// Stand-in for the maker's framework (RaltaLia.Windows.Forms): base forms of the program's windows.
using System;
using System.Windows.Forms;
using RaltaLia.Localization;

namespace RaltaLia.Windows.Forms
{
    /// <summary>A dialog translated to the current language when it loads and on every language change.</summary>
    public class LVForm : Form
    {
        protected HelpProvider mHelpProvider = new HelpProvider();

        /// <summary>Re-reads the texts that no translation ID covers; called after the IDs are re-applied.</summary>
        public virtual void OnTranslate(object sender, EventArgs e)
        {
        }

        protected override void OnLoad(EventArgs e)
        {
            LVLanguage.Translate(this);
            base.OnLoad(e);
        }
    }

    /// <summary>A module's main window: help file, translation, and the menu commands of its LVModuleMenu.</summary>
    public class LVModuleForm : Form
    {
        protected HelpProvider mHelpProvider = new HelpProvider();

        public string HelpFileName { get; set; }

        public string HelpNamespace
        {
            get => mHelpProvider.HelpNamespace;
            set => mHelpProvider.HelpNamespace = value;
        }

        /// <summary>Brings the window to the current language (translation IDs, then OnTranslate).</summary>
        public void Initialize() => LVLanguage.Translate(this);

        public virtual void OnTranslate(object sender, EventArgs e)
        {
        }

        /// <summary>A menu item was clicked; e is an LVModuleMenuEventArgs.</summary>
        protected virtual void OnMenuItemClick(object sender, EventArgs e)
        {
        }

        /// <summary>A menu opens; e is an LVModuleMenuEventArgs (subscribe it to LVModuleMenu.ItemPopup).</summary>
        protected virtual void OnMenuPopUp(object sender, EventArgs e)
        {
        }

        internal void RaiseMenuItemClick(object sender, EventArgs e) => OnMenuItemClick(sender, e);
    }

    /// <summary>A module window that opens and saves files.</summary>
    public class LVFileModuleForm : LVModuleForm
    {
        protected OpenFileDialog openFileDialog = new OpenFileDialog();
        protected SaveFileDialog saveFileDialog = new SaveFileDialog();

        public string BrowserFilter
        {
            get => openFileDialog.Filter;
            set => openFileDialog.Filter = saveFileDialog.Filter = value;
        }

        public string BrowserDefaultExt
        {
            get => openFileDialog.DefaultExt;
            set => openFileDialog.DefaultExt = saveFileDialog.DefaultExt = value;
        }
    }
}
