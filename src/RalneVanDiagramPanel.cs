/*
 * Shows, in a dockable window, a wiring picture and a title for whichever function the instrument
 * settings now select, and keeps them current. UpdateDiagram is the one path that refreshes the
 * display: on its first run it attaches to the module form's settings, and after that it runs
 * again whenever PSType, LdType or BiRoadGrade change or the language changes. LoadSwitch chooses
 * between two switch methods, which return a title and a deferred picture getter. LoadPicture
 * calls that getter inside a catch, and PlacePicture sizes and centres the result using the zoom
 * kept by ZoomIn and ZoomOut.
 */
using System;
using System.Drawing;
using System.Diagnostics;
using System.Windows.Forms;
using RaltaLia.Localization;
using WeifenLuo.WinFormsUI.Docking;
using RaltaLia.LVDacEms.LVEmsCommon;
using RaltaLia.Settings;
using RaltaLia.Instruments.RalneVan.Resources.Translation;

namespace RaltaLia.Instruments.RalneVan
{
  /// <summary>
  /// Dockable panel that shows the connection diagram and the title of the selected function:
  /// PSType in power-supply mode, LdType in dynamometer mode.
  /// </summary>
  public class RalneVanDiagramPanel : DockContent, ITranslatableContainer
  {
    /// <summary>
    /// ZoomIn multiplies by this step and ZoomOut divides by it, each clamped to the two bounds
    /// below. From 1.0, six zoom-ins give 1.25, 1.5625, 1.95, 2.44, 3.05, 3.81, and the seventh
    /// gives 4.77, which is clamped to 4.0. From 1.0, seven zoom-outs reach 0.21, which is clamped
    /// to 0.25.
    /// </summary>
    private const float ZoomStep = 1.25f;
    private const float ZoomMin = 0.25f;
    private const float ZoomMax = 4.0f;

    /// <summary>
    /// Both fields stay null until the first UpdateDiagram call fills them, so
    /// OnShowFrontPanelClick relies on that call having run.
    /// </summary>
    private RalneVanModuleForm moduleForm;
    private RalneVanSettings settings;
    /// <summary>
    /// Kept across picture changes, so a newly selected diagram is shown at the zoom the user last
    /// chose.
    /// </summary>
    private float zoom = 1.0f;

    public RalneVanDiagramPanel()
    {
      // The designer code leaves the button text empty, so the translated text is set here and
      // again in OnTranslate.
      InitializeComponent();
      this.buttonShowFrontPanel.Text = Strings.ButtonShowFrontPanel;
    }

    /// <summary>
    /// Returns the translation resources of the assembly that holds this panel, for the
    /// ITranslatableContainer contract.
    /// </summary>
    public System.Resources.ResourceManager GetRessMgr()
    {
      return (LVLanguage.GetTranslateResManager(System.Reflection.Assembly.GetExecutingAssembly()));
    }

    #region Events

    /// <summary>
    /// Titles are read from Strings at the moment a function is selected, so UpdateDiagram must run
    /// again here to rebuild the title in the new language.
    /// </summary>
    public void OnTranslate(object paramSender, EventArgs paramEvent)
    {
      this.buttonShowFrontPanel.Text = Strings.ButtonShowFrontPanel;
      UpdateDiagram();
    }

    /// <summary>
    /// Registered only on PSType, LdType and BiRoadGrade; UpdateDiagram itself moves the work to
    /// the UI thread if this arrives on another thread.
    /// </summary>
    private void OnSettingsChanged(object sender, SettingEventArgs args)
    {
      UpdateDiagram();
    }

    private void OnShowFrontPanelClick(object sender, EventArgs e)
    {
      // Show makes a hidden front panel visible and Activate brings an already visible one to the
      // front.
      moduleForm.FrontPanel.Show();
      moduleForm.FrontPanel.Activate();
    }

    /// <summary>
    /// Centring depends on the panel's client size, so every resize has to place the picture again.
    /// </summary>
    private void OnPicturePanelResize(object sender, EventArgs e)
    {
      PlacePicture();
    }

    #endregion

    #region Methods

    /// <summary>
    /// Shows the title and the picture of the function now selected.
    /// </summary>
    public void UpdateDiagram()
    {
      // On a non-UI thread the call is queued with BeginInvoke and this call returns at once
      // without waiting, so the control updates below only ever run on the UI thread.
      if (this.InvokeRequired)
      {
        this.BeginInvoke(new MethodInvoker(UpdateDiagram));
        return;
      }
      // Runs once: after this, settings is never null again, so the three handlers are attached a
      // single time. BiRoadGrade is watched because it changes the bicycle picture.
      if (settings == null)
      {
        // The settings exist once the module form is loaded; the panel follows them from then on.
        moduleForm = (RalneVanModuleForm)RalneVan.GetApp().MainForm;
        settings = moduleForm.Settings8960;
        settings["PSType"].SettingsChanged += new SettingsHandler(OnSettingsChanged);
        settings["LdType"].SettingsChanged += new SettingsHandler(OnSettingsChanged);
        settings["BiRoadGrade"].SettingsChanged += new SettingsHandler(OnSettingsChanged);
      }

      string title;
      Func<Bitmap> picture;
      // LoadSwitch set means dynamometer mode, which is described by LdType; otherwise
      // power-supply mode, described by PSType.
      if (settings.LoadSwitch)
      {
        SelectLoadDiagram(settings.LdType, out title, out picture);
      }
      else
      {
        SelectPowerSupplyDiagram(settings.PSType, out title, out picture);
      }

      // The same title goes to the label and to the window text, which the docking host shows as
      // the tab caption.
      this.labelTitle.Text = title;
      this.Text = title;

      // The old image is disposed only after the new one has been assigned, so the PictureBox
      // never holds an image that has been disposed.
      Image old = this.pictureDiagram.Image;
      this.pictureDiagram.Image = LoadPicture(picture);
      if (old != null)
      {
        old.Dispose();
      }
      // Applies the current zoom and centring to the new picture, or shrinks the box to nothing
      // when there is no picture.
      PlacePicture();
    }

    public void ZoomIn()
    {
      // Clamped at ZoomMax, so repeated calls at the limit change nothing but still place the
      // picture again.
      zoom = Math.Min(zoom * ZoomStep, ZoomMax);
      PlacePicture();
    }

    public void ZoomOut()
    {
      // Clamped at ZoomMin the same way.
      zoom = Math.Max(zoom / ZoomStep, ZoomMin);
      PlacePicture();
    }

    /// <summary>
    /// The picture is returned as a Func and not as a Bitmap, so the resource is read only inside
    /// LoadPicture's try block. A type not listed gets the no-function title and no picture.
    /// </summary>
    private void SelectPowerSupplyDiagram(LVEms8960.PowerSupplyType type, out string title, out Func<Bitmap> picture)
    {
      switch (type)
      {
        case LVEms8960.PowerSupplyType.DCPSVariable:
          title = Strings.TitleVoltageSource; picture = () => Images.VoltageSource; break;
        case LVEms8960.PowerSupplyType.DCPSPositive:
          title = Strings.TitlePosVoltageSource; picture = () => Images.VoltageSourcePlus; break;
        case LVEms8960.PowerSupplyType.DCPSNegative:
          title = Strings.TitleNegVoltageSource; picture = () => Images.VoltageSourceNeg; break;
        case LVEms8960.PowerSupplyType.DCPSCurrent:
          title = Strings.TitleCurrentSource; picture = () => Images.CurrentSource; break;
        case LVEms8960.PowerSupplyType.DCPSCurrentPositive:
          title = Strings.TitlePosCurrentSource; picture = () => Images.CurrentSourcePlus; break;
        case LVEms8960.PowerSupplyType.DCPSCurrentNegative:
          title = Strings.TitleNegCurrentSource; picture = () => Images.CurrentSourceNeg; break;
        case LVEms8960.PowerSupplyType.ACPSVariable:
          title = Strings.TitleACPowerSource; picture = () => Images.ACPowerSource; break;
        case LVEms8960.PowerSupplyType.ACPSFixed:
          title = Strings.TitleACPowerSource50Hz; picture = () => Images.ACPowerSource50Hz; break;
        case LVEms8960.PowerSupplyType.ACPSSixtyHz:
          title = Strings.TitleACPowerSource60Hz; picture = () => Images.ACPowerSource60Hz; break;
        // Lead-acid chargers
        case LVEms8960.PowerSupplyType.FloatingVoltageCharger:
          // Charger titles are built from a group name and a function name, such as the lead-acid
          // group followed by the float function.
          title = Subtitle(Strings.TitlePbAcidBC, Strings.TitleFloatLeadAcid); picture = () => Images.FloatLeadAcid; break;
        case LVEms8960.PowerSupplyType.FlaBatteryCharger:
          title = Subtitle(Strings.TitlePbAcidBC, Strings.TitleFast); picture = () => Images.FastLeadAcid; break;
        // NiMH chargers
        case LVEms8960.PowerSupplyType.CvBatteryCharger:
          title = Subtitle(Strings.TitleNiMHBC, Strings.TitleVoltageCutoff); picture = () => Images.NiMHVoltageCutOff; break;
        case LVEms8960.PowerSupplyType.TcBatteryCharger:
          title = Subtitle(Strings.TitleNiMHBC, Strings.TitleTimedCharge); picture = () => Images.NiMHTimedCharge; break;
        case LVEms8960.PowerSupplyType.DvBatteryCharger:
          title = Subtitle(Strings.TitleNiMHBC, Strings.Title_dVTCO); picture = () => Images.NiMHWithdVdt; break;
        case LVEms8960.PowerSupplyType.DTBatteryCharger:
          title = Subtitle(Strings.TitleNiMHBC, Strings.Title_dTdtTCO); picture = () => Images.NiMHWithdTdt; break;
        case LVEms8960.PowerSupplyType.TscBatteryCharger:
          title = Subtitle(Strings.TitleNiMHBC, Strings.TitleThreeStep); picture = () => Images.NiMH3StepCharge; break;
        case LVEms8960.PowerSupplyType.DischargeOnlyBatteryCharger:
          // The discharger uses its own group name but still goes through Subtitle.
          title = Subtitle(Strings.TitleBatteryDischarger, Strings.TitleDischargeCutoff); picture = () => Images.Discharger; break;
        case LVEms8960.PowerSupplyType.SolarPowerEmulator:
          title = Strings.TitleSolarPanel; picture = () => Images.SolarPanel; break;
        default:
          // Any enum value not listed above, including one that is undefined, ends here and leaves
          // the diagram empty.
          title = Strings.TitleNoFunction; picture = null; break;
      }
    }

    /// <summary>
    /// Like SelectPowerSupplyDiagram; only the bicycle case also reads another setting.
    /// </summary>
    private void SelectLoadDiagram(LVEms8960.LoadType type, out string title, out Func<Bitmap> picture)
    {
      switch (type)
      {
        case LVEms8960.LoadType.Quad:
          title = Strings.TitleTwoQuadCT; picture = () => Images.Torque2Quad; break;
        case LVEms8960.LoadType.PMCW:
          title = Strings.TitlePrimeMoverCW; picture = () => Images.PrimeMoverCW; break;
        case LVEms8960.LoadType.PMCCW:
          title = Strings.TitlePrimeMoverCCW; picture = () => Images.PrimeMoverCCW; break;
        case LVEms8960.LoadType.CSPMCW:
          title = Strings.TitleCSPrimeMoverCW; picture = () => Images.CSPrimeMoverCW; break;
        case LVEms8960.LoadType.CSPMCCW:
          title = Strings.TitleCSPrimeMoverCCW; picture = () => Images.CSPrimeMoverCCW; break;
        case LVEms8960.LoadType.QuadSpeed:
          title = Strings.TitleFourQuadCS; picture = () => Images.Speed4Quad; break;
        case LVEms8960.LoadType.CTPMCW:
          title = Strings.TitleCTPrimeMoverCW; picture = () => Images.CTPrimeMoverCW; break;
        case LVEms8960.LoadType.CTPMCCW:
          title = Strings.TitleCTPrimeMoverCCW; picture = () => Images.CTPrimeMoverCCW; break;
        case LVEms8960.LoadType.MechanicalLoad:
          title = Strings.TitleMechanicalLoad; picture = () => Images.MechanicalLoad; break;
        case LVEms8960.LoadType.SpeedStep:
          title = Strings.TitleSpeedSweep; picture = () => Images.SpeedSweep; break;
        case LVEms8960.LoadType.TorqueStep:
          title = Strings.TitleTorqueSweep; picture = () => Images.TorqueSweep; break;
        case LVEms8960.LoadType.WindTurbine:
          title = Strings.TitleWindTurbine; picture = () => Images.WindTurbine; break;
        case LVEms8960.LoadType.HountingTopHorizontal:
          title = Strings.TitleHydraulicTurbine; picture = () => Images.HydTurbine; break;
        case LVEms8960.LoadType.Bicycle:
          // The bicycle is drawn climbing or descending with the road grade.
          float grade = settings.BiRoadGrade;
          title = Strings.TitleBicycle;
          // A grade of 2.5 chooses BicycleUp, -1 chooses BicycleDown, and exactly 0 chooses the
          // level bicycle. The grade is read once here, so a later change shows only because the
          // BiRoadGrade handler calls UpdateDiagram again.
          if (grade > 0)
            picture = () => Images.BicycleUp;
          else if (grade < 0)
            picture = () => Images.BicycleDown;
          else
            picture = () => Images.Bicycle;
          break;
        default:
          title = Strings.TitleNoFunction; picture = null; break;
      }
    }

    /// <summary>
    /// Subtitle("A", "B") gives "A - B".
    /// </summary>
    private static string Subtitle(string group, string function)
    {
      return group + " - " + function;
    }

    /// <summary>
    /// The pictures come from an external library that may be absent or lack a picture: the
    /// diagram then stays empty.
    /// </summary>
    private static Image LoadPicture(Func<Bitmap> picture)
    {
      // A null getter comes from a default case and gives an empty diagram without any trace
      // output.
      if (picture == null)
        return null;
      try
      {
        // Any exception from the resource getter is written to the trace and turned into null, so
        // the title is still shown over an empty picture.
        return picture();
      }
      catch (Exception e)
      {
        Trace.WriteLine("RalneVanDiagramPanel: " + e.Message);
        return null;
      }
    }

    /// <summary>
    /// Sizes the picture box to the zoom and centres it when it is smaller than the panel.
    /// </summary>
    private void PlacePicture()
    {
      Image image = this.pictureDiagram.Image;
      // The scaled size is truncated to whole pixels: 400×300 at zoom 1.25 gives 500×375, and at
      // 0.25 gives 100×75. With no image the size is 0×0.
      Size size = (image == null) ? Size.Empty : new Size((int)(image.Width * zoom), (int)(image.Height * zoom));
      // For a 600×400 client and a 500×375 picture, the offset is (50, 12) with integer division.
      // When the picture is larger than the client, the offset is 0 and the AutoScroll panel shows
      // scroll bars.
      Size client = this.panelPicture.ClientSize;
      // AutoScrollPosition is zero or negative once the panel is scrolled. Adding it keeps the box
      // at its scrolled place, so a resize does not jump the view back to the top-left.
      Point scroll = this.panelPicture.AutoScrollPosition;
      this.pictureDiagram.Bounds = new Rectangle(
        Math.Max(0, (client.Width - size.Width) / 2) + scroll.X,
        Math.Max(0, (client.Height - size.Height) / 2) + scroll.Y,
        size.Width, size.Height);
    }

    #endregion

    #region ComponentModel

    /// <summary>
    /// Controls created in InitializeComponent. labelTitle and pictureDiagram are changed later by
    /// UpdateDiagram and PlacePicture.
    /// </summary>
    private Panel panelTop;
    private Label labelTitle;
    private Button buttonShowFrontPanel;
    private Panel panelPicture;
    private PictureBox pictureDiagram;

    /// <summary>
    /// panelPicture is added before panelTop, so panelTop is docked first and takes the top strip,
    /// and panelPicture fills what is left. SizeMode Zoom makes the image scale, keeping its
    /// proportions, to whatever bounds PlacePicture sets.
    /// </summary>
    private void InitializeComponent()
    {
      this.panelTop = new System.Windows.Forms.Panel();
      this.labelTitle = new System.Windows.Forms.Label();
      this.buttonShowFrontPanel = new System.Windows.Forms.Button();
      this.panelPicture = new System.Windows.Forms.Panel();
      this.pictureDiagram = new System.Windows.Forms.PictureBox();
      this.panelTop.SuspendLayout();
      this.panelPicture.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.pictureDiagram)).BeginInit();
      this.SuspendLayout();
      // 
      // panelTop
      // 
      this.panelTop.Controls.Add(this.labelTitle);
      this.panelTop.Controls.Add(this.buttonShowFrontPanel);
      this.panelTop.Dock = System.Windows.Forms.DockStyle.Top;
      this.panelTop.Name = "panelTop";
      this.panelTop.Size = new System.Drawing.Size(492, 30);
      // 
      // labelTitle
      // 
      this.labelTitle.Dock = System.Windows.Forms.DockStyle.Fill;
      this.labelTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.labelTitle.Name = "labelTitle";
      this.labelTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
      // 
      // buttonShowFrontPanel
      // 
      this.buttonShowFrontPanel.AutoSize = true;
      this.buttonShowFrontPanel.Dock = System.Windows.Forms.DockStyle.Right;
      this.buttonShowFrontPanel.Name = "buttonShowFrontPanel";
      this.buttonShowFrontPanel.TabIndex = 0;
      this.buttonShowFrontPanel.Click += new System.EventHandler(this.OnShowFrontPanelClick);
      // 
      // panelPicture
      // 
      this.panelPicture.AutoScroll = true;
      this.panelPicture.Controls.Add(this.pictureDiagram);
      this.panelPicture.Dock = System.Windows.Forms.DockStyle.Fill;
      this.panelPicture.Name = "panelPicture";
      this.panelPicture.Resize += new System.EventHandler(this.OnPicturePanelResize);
      // 
      // pictureDiagram
      // 
      this.pictureDiagram.Name = "pictureDiagram";
      this.pictureDiagram.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
      this.pictureDiagram.TabStop = false;
      // 
      // RalneVanDiagramPanel
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.ClientSize = new System.Drawing.Size(492, 366);
      this.Controls.Add(this.panelPicture);
      this.Controls.Add(this.panelTop);
      this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.Name = "RalneVanDiagramPanel";
      this.ShowIcon = false;
      this.ShowInTaskbar = false;
      this.panelTop.ResumeLayout(false);
      this.panelTop.PerformLayout();
      this.panelPicture.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.pictureDiagram)).EndInit();
      this.ResumeLayout(false);
    }

    #endregion
  }
}
