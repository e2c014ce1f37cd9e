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

            settings = ((RalneVanModuleForm)RalneVan.GetApp().MainForm).Settings8960;
            SelectImageFromLdType();

            // LdType, VaneCtrl and PSType changes swap the picture. The handlers stay attached for
            // the form's lifetime, which a user's close does not end.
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
			LVThreadSafe.SetPropertyFromResKey(this, typeof(RaltaLia.Instruments.RalneVan.Resources.Translation.Strings), "FormFrontPanel", "Text", null);
			SelectImageFromLdType();
			base.OnTranslate(paramSender, paramEvent);
		}

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            // The user's close only hides the form, so the same instance and its picture survive
            // to be shown again; any other reason (application exit, shutdown) closes it.
            if (e.CloseReason == CloseReason.UserClosing)
            {
                e.Cancel = true;
                Hide();
            }
            base.OnFormClosing(e);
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
        /// A PSType change keeps the picture that the load settings select.
        /// </summary>
        private void SelectImageFromPSType()
        {
            SelectImageFromLdType();
        }
    }
}
