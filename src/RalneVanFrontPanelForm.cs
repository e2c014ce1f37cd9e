using System;
using System.Drawing;
using System.Windows.Forms;

using RaltaLia.LVDacEms.LVEmsCommon;
using static RaltaLia.LVDacEms.LVEmsCommon.LVEms8960;

using RaltaLia.Windows.Forms;
using RaltaLia.Settings;

namespace RaltaLia.Instruments.RalneVan
{
    public partial class RalneVanFrontPanelForm : LVForm
    {
        private RalneVanSettings settings;

        public RalneVanFrontPanelForm()
        {
            InitializeComponent();

            pictureDiagram.Image = RaltaLia.Instruments.RalneVan.Resources.Translation.Images.Facade_8960_USB;

            settings = ((RalneVanModuleForm)((LVApp)RalneVan.GetApp()).MainForm).Settings8960;

            // LdType, VaneCtrl and PSType changes swap the picture. The handlers stay attached for
            // the form's lifetime, which closing does not end.
            settings["LdType"].SettingsChanged += new SettingsHandler(OnSettingsChanged);
            settings["PSType"].SettingsChanged += new SettingsHandler(OnSettingsChanged);
            settings["VaneCtrl"].SettingsChanged += new SettingsHandler(OnSettingsChanged);
        }

        public Image Picture
        {
            get { return pictureDiagram.Image; }

            set { pictureDiagram.Image = value; }
        }

        public override void OnTranslate(Object paramSender, EventArgs paramEvent)
		{
            RalneVanSettings settings8960Ctrl = ((RalneVanModuleForm) ((LVApp)RalneVan.GetApp()).MainForm).Settings8960;
			
			LVThreadSafe.SetPropertyFromResKey(this, typeof(RaltaLia.Instruments.RalneVan.Resources.Translation.Strings), "FormFrontPanel", "Text", null);
			// Translation resets the picture to the default USB image, whatever the load type.
			Picture = RaltaLia.Instruments.RalneVan.Resources.Translation.Images.Facade_8960_USB;
			base.OnTranslate(paramSender, paramEvent);
		}

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            // Closing only hides the form, so the same instance and its picture survive to be
            // shown again.
            e.Cancel = true;
            Hide();
        }

        private void OnSettingsChanged(Object obj, SettingEventArgs args)
        {
            switch (args.Setting.Name)
            {
                case "LdType":
                // A VaneCtrl change rechecks the load type, since the slider setting only matters
                // for a vane load.
                case "VaneCtrl":
                    SelectImageFromLdType();
                    break;
                case "PSType":
                    SelectImageFromPSType();
                    break;
            }
        }

        private void SelectImageFromLdType()
        {
            LoadType load = (LoadType)settings["LdType"].Value;

            // Only a vane load reads VaneCtrl. SLIDER_GCI shows the command-input panel; any other
            // value shows the slider panel.
            if (load == LoadType.LOAD_VANE)
            {
                SliderControl ctrl = (SliderControl)settings["VaneCtrl"].Value;
                if (ctrl == SliderControl.SLIDER_GCI)
                {
                    Picture = RaltaLia.Instruments.RalneVan.Resources.Translation.Images.Front_Panel_Command_Input;
                }
                else
                {
                    Picture = RaltaLia.Instruments.RalneVan.Resources.Translation.Images.Front_Panel_Slider;
                }
            }
            else
            {
                Picture = RaltaLia.Instruments.RalneVan.Resources.Translation.Images.Facade_8960_USB;
            }
        }

        /// <summary>
        /// Every PSType change shows the default USB image.
        /// </summary>
        private void SelectImageFromPSType()
        {
            LoadType psType = (LoadType)settings["PSType"].Value;

            Picture = RaltaLia.Instruments.RalneVan.Resources.Translation.Images.Facade_8960_USB;
        }
    }
}
