/*
 * A dialog that reads and writes the instrument's display language, unit system and analog output
 * range through the host's first IEmsDaiController. On load it fetches the three current values as
 * byte indexes and selects them in the combo boxes. Apply sends the selected indexes back and
 * closes the dialog, while Cancel only closes it. Whenever the form is retranslated, the combo box
 * items are replaced in place with translated strings, so their positions and therefore the
 * indexes stay the same.
 */
namespace RaltaLia.Instruments.RalneVan
{
    using RaltaLia.AcqInterfaces;
    using RaltaLia.LVDacEms.LVEmsCommon;
    using RaltaLia.Localization;
    using RaltaLia.Windows.Forms;
    using System;
    using System.Collections;
    using System.ComponentModel;
    using System.Drawing;
    using System.Reflection;
    using System.Resources;
    using System.Windows.Forms;

    public class RalneVanConfigurationForm : LVForm
    {
        private LVLanguagePropertyProvider languageProvider;
        /// <summary>
        /// Fallback units index that OnLoad uses when the controller's values cannot be selected;
        /// it stays 0 unless SetUnits is called before the form loads.
        /// </summary>
        private int units;
        private IContainer components;
        private LVGroupBox displayGroupBox;
        private LVComboBox languageComboBox;
        private LVComboBox unitsComboBox;
        private LVLabel languageLabel;
        private LVLabel unitsLabel;
        private LVButton applyButton;
        private LVButton cancelButton;
        private LVComboBox analogOutputNComboBox;
        private LVLabel analogOutputNLabel;

        /// <summary>
        /// Registers this form's language provider in the shared table so that retranslation can
        /// find it.
        /// </summary>
        public RalneVanConfigurationForm()
        {
            InitializeComponent();
            ((Hashtable) LVLanguage.LanguagePropertyProviderHashtable).Add(this, this.languageProvider);
        }

        public ResourceManager GetRessMgr()
        {
            return LVLanguage.GetTranslateResManager(Assembly.GetExecutingAssembly());
        }

        public void Translate(string language)
        {
            LVLanguage.SetLanguage(language);
        }

        /// <summary>
        /// Overwrites each combo box item in place by its index with a resource string, so the
        /// item's position, not its text, carries the meaning sent to the controller.
        /// </summary>
        public override void OnTranslate(object sender, EventArgs e)
        {
            base.OnTranslate(sender, e);
            Type resources = typeof(RaltaLia.Instruments.RalneVan.Resources.Translation.Strings);
            LVThreadSafe.SetPropertyFromResKey(this.languageComboBox, resources, "LanguageEnglish", "Items", 0);
            LVThreadSafe.SetPropertyFromResKey(this.languageComboBox, resources, "LanguageFrench", "Items", 1);
            LVThreadSafe.SetPropertyFromResKey(this.languageComboBox, resources, "LanguageSpanish", "Items", 2);
            LVThreadSafe.SetPropertyFromResKey(this.unitsComboBox, resources, "UnitsSI", "Items", 0);
            LVThreadSafe.SetPropertyFromResKey(this.unitsComboBox, resources, "UnitsSI_PmHP", "Items", 1);
            LVThreadSafe.SetPropertyFromResKey(this.unitsComboBox, resources, "UnitsImperial_PmW", "Items", 2);
            LVThreadSafe.SetPropertyFromResKey(this.unitsComboBox, resources, "UnitsImperial", "Items", 3);
            LVThreadSafe.SetPropertyFromResKey(this.analogOutputNComboBox, resources, "AnalogOutputN2500", "Items", 0);
            LVThreadSafe.SetPropertyFromResKey(this.analogOutputNComboBox, resources, "AnalogOutputN5000", "Items", 1);
        }

        /// <summary>
        /// Builds the dialog layout; Apply is the accept button, Cancel also yields
        /// DialogResult.Cancel, and translation IDs tie the labels and buttons to resource keys.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(RalneVanConfigurationForm));
            this.languageProvider = new LVLanguagePropertyProvider(this.components);
            this.displayGroupBox = new LVGroupBox();
            this.analogOutputNComboBox = new LVComboBox();
            this.analogOutputNLabel = new LVLabel();
            this.languageComboBox = new LVComboBox();
            this.unitsComboBox = new LVComboBox();
            this.languageLabel = new LVLabel();
            this.unitsLabel = new LVLabel();
            this.applyButton = new LVButton();
            this.cancelButton = new LVButton();
            this.displayGroupBox.SuspendLayout();
            base.SuspendLayout();
            this.displayGroupBox.Controls.Add(this.analogOutputNComboBox);
            this.displayGroupBox.Controls.Add(this.analogOutputNLabel);
            this.displayGroupBox.Controls.Add(this.languageComboBox);
            this.displayGroupBox.Controls.Add(this.unitsComboBox);
            this.displayGroupBox.Controls.Add(this.languageLabel);
            this.displayGroupBox.Controls.Add(this.unitsLabel);
            this.displayGroupBox.Location = new Point(12, 12);
            this.displayGroupBox.Name = "displayGroupBox";
            this.displayGroupBox.Size = new Size(300, 133);
            this.displayGroupBox.TabIndex = 0;
            this.displayGroupBox.TabStop = false;
            this.displayGroupBox.Text = "Display";
            this.languageProvider.SetTranslationID(this.displayGroupBox, "ConfigurationDisplay");
            this.analogOutputNComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            this.analogOutputNComboBox.FormattingEnabled = true;
            this.analogOutputNComboBox.Items.AddRange(new object[] { RaltaLia.Instruments.RalneVan.Resources.Translation.Strings.AnalogOutputN2500, RaltaLia.Instruments.RalneVan.Resources.Translation.Strings.AnalogOutputN5000 });
            this.analogOutputNComboBox.Location = new Point(0x9f, 0x5e);
            this.analogOutputNComboBox.Name = "analogOutputNComboBox";
            this.analogOutputNComboBox.Size = new Size(0x7e, 0x15);
            this.analogOutputNComboBox.TabIndex = 5;
            this.analogOutputNLabel.AutoSize = true;
            this.analogOutputNLabel.Location = new Point(15, 0x61);
            this.analogOutputNLabel.Name = "analogOutputNLabel";
            this.analogOutputNLabel.Size = new Size(0x84, 13);
            this.analogOutputNLabel.TabIndex = 4;
            this.analogOutputNLabel.Text = "Analog Ouput \"n\" Range :";
            this.languageProvider.SetTranslationID(this.analogOutputNLabel, "ConfigurationAnalogOutputN");
            this.languageComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            this.languageComboBox.FormattingEnabled = true;
            this.languageComboBox.Items.AddRange(new object[] { "English", "español", "français" });
            this.languageComboBox.Location = new Point(0x9f, 0x16);
            this.languageComboBox.Name = "languageComboBox";
            this.languageComboBox.Size = new Size(0x7e, 0x15);
            this.languageComboBox.TabIndex = 3;
            this.unitsComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            this.unitsComboBox.FormattingEnabled = true;
            this.unitsComboBox.Items.AddRange(new object[] { LVEmsGlobal.UnitsEnum.UNITS_SI, LVEmsGlobal.UnitsEnum.UNITS_SI_PmHP, LVEmsGlobal.UnitsEnum.UNITS_IMPERIAL_PmW, LVEmsGlobal.UnitsEnum.UNITS_IMPERIAL });
            this.unitsComboBox.Location = new Point(0x9f, 0x3a);
            this.unitsComboBox.Name = "unitsComboBox";
            this.unitsComboBox.Size = new Size(0x7e, 0x15);
            this.unitsComboBox.TabIndex = 2;
            this.languageLabel.AutoSize = true;
            this.languageLabel.Location = new Point(15, 0x19);
            this.languageLabel.Name = "languageLabel";
            this.languageLabel.Size = new Size(0x3d, 13);
            this.languageLabel.TabIndex = 1;
            this.languageLabel.Text = "Language :";
            this.languageProvider.SetTranslationID(this.languageLabel, "ConfigurationLanguage");
            this.unitsLabel.AutoSize = true;
            this.unitsLabel.Location = new Point(15, 0x3d);
            this.unitsLabel.Name = "unitsLabel";
            this.unitsLabel.Size = new Size(0x25, 13);
            this.unitsLabel.TabIndex = 0;
            this.unitsLabel.Text = "Units :";
            this.languageProvider.SetTranslationID(this.unitsLabel, "ConfigurationUnits");
            this.applyButton.Location = new Point(150, 0x97);
            this.applyButton.Name = "applyButton";
            this.applyButton.Size = new Size(0x4b, 0x17);
            this.applyButton.TabIndex = 1;
            this.applyButton.Text = "Apply";
            this.languageProvider.SetTranslationID(this.applyButton, "ConfigurationWriteTo");
            this.applyButton.UseVisualStyleBackColor = true;
            this.applyButton.Click += new EventHandler(this.OnApplyButtonClick);
            this.cancelButton.DialogResult = DialogResult.Cancel;
            this.cancelButton.Location = new Point(0xed, 0x97);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new Size(0x4b, 0x17);
            this.cancelButton.TabIndex = 2;
            this.cancelButton.Text = "Cancel";
            this.languageProvider.SetTranslationID(this.cancelButton, "ConfigurationCancel");
            this.cancelButton.UseVisualStyleBackColor = true;
            this.cancelButton.Click += new EventHandler(this.OnCancelButtonClick);
            base.AcceptButton = this.applyButton;
            base.AutoScaleDimensions = new SizeF(6f, 13f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.CancelButton = this.cancelButton;
            base.ClientSize = new Size(0x144, 0xb7);
            base.Controls.Add(this.cancelButton);
            base.Controls.Add(this.applyButton);
            base.Controls.Add(this.displayGroupBox);
            base.FormBorderStyle = FormBorderStyle.FixedDialog;
            base.Icon = (Icon) resources.GetObject("$this.Icon");
            base.MaximizeBox = false;
            base.MinimizeBox = false;
            base.Name = "RalneVanConfigurationForm";
            this.mHelpProvider.SetShowHelp(this, true);
            this.languageProvider.SetTranslationID(this, "ConfigurationForm");
            this.Load += new EventHandler(this.OnLoad);
            this.displayGroupBox.ResumeLayout(false);
            this.displayGroupBox.PerformLayout();
            base.ResumeLayout(false);
        }

        public void SetUnits(int value)
        {
            this.units = value;
        }

        /// <summary>
        /// Each SelectedIndex is sent as a byte, so the controller receives positions rather than
        /// text; the form closes as soon as the call returns.
        /// </summary>
        private void OnApplyButtonClick(object sender, EventArgs e)
        {
            LVModule module = RalneVan.GetApp().Module;
            IFactory acqFactory = module.AcqFactory;
            IEmsDaiController controller = (IEmsDaiController) acqFactory.GetMultiInstanceOf(typeof(IEmsDaiController), 0);
            controller.Set8960LanguageAndUnits((byte) this.languageComboBox.SelectedIndex, (byte) this.unitsComboBox.SelectedIndex, (byte) this.analogOutputNComboBox.SelectedIndex);
            base.Close();
        }

        private void OnCancelButtonClick(object sender, EventArgs e)
        {
            base.Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Reads the current values from controller instance 0, the same one that Apply writes to.
        /// </summary>
        private void OnLoad(object sender, EventArgs e)
        {
            LVModule module = RalneVan.GetApp().Module;
            IFactory acqFactory = module.AcqFactory;
            IEmsDaiController controller = (IEmsDaiController) acqFactory.GetMultiInstanceOf(typeof(IEmsDaiController), 0);
            byte pLanguage = 0;
            byte pUnits = 0;
            byte pAnalogOut = 0;
            controller.Get8960LangAndUnits(ref pLanguage, ref pUnits, ref pAnalogOut);
            // If any index is out of range, the setter throws and all three boxes are reset,
            // overwriting any already set: for example, language 1 and units 7 with only four unit
            // items keeps language 1 only until the throw, then ends as language 0, units from
            // SetUnits and range 0.
            try
            {
                this.languageComboBox.SelectedIndex = pLanguage;
                this.unitsComboBox.SelectedIndex = pUnits;
                this.analogOutputNComboBox.SelectedIndex = pAnalogOut;
            }
            catch
            {
                this.languageComboBox.SelectedIndex = 0;
                this.unitsComboBox.SelectedIndex = this.units;
                this.analogOutputNComboBox.SelectedIndex = 0;
            }
        }
    }
}
