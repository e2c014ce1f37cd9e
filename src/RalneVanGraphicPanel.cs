/*
 * Docked control panel for the instrument's power-supply and load modes. It offers a knob, a
 * slider and a start/stop button, shows readings on up to six meters, and draws the mechanical
 * load's torque-speed curve. OnLoad caches the shared settings object and subscribes
 * OnSettingsChanged to many of its entries; each change then re-runs the Update methods that show,
 * hide, relabel and reposition the groups. Knob and slider moves write scaled values into
 * settings, while UpdateKnobValue and UpdateSliderValue put settings back on the controls.
 * SetMeterData routes each float array it receives to a mode-specific meter writer.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Reflection;
using RaltaLia;
using RaltaLia.Localization;
using RaltaLia.Windows.Forms;
using RaltaLia.Windows.GuiComponents;
using WeifenLuo.WinFormsUI.Docking;
using RaltaLia.LVDacEms.LVEmsCommon;
using RaltaLia.Settings;
using RaltaLia.Acq;

namespace RaltaLia.Instruments.RalneVan
{
  /// <summary>
  /// The fields settings and moduleForm are only filled in OnLoad, so every handler and Update
  /// method assumes the Load event has already run. The six meters are a shared pool: each mode
  /// gives them different quantities. The meter writers, UnitsChanged and OnMeterSettingChanged all
  /// rely on that same assignment.
  /// </summary>
  public class RalneVanGraphicPanel : DockContent, ITranslatableContainer
  {
    /// <summary>
    /// Values 0 to 4 match the Tag numbers InitializeGraphic gives meter1 to meter5. The paired
    /// names reflect that, outside a hydraulic load, the first two meters show speed and torque in
    /// load mode and voltage and current in power-supply mode.
    /// </summary>
    public enum MeterIndex
    {
      Voltage_Speed = 0,
      Current_Torque = 1,
      Power = 2,
      Energy = 3,
      Temperature = 4,
    }

    /// <summary>
    /// GetMeterTypeDesc reads each member's Description attribute through reflection to name the
    /// LVMeterType built for a meter. Every member here carries exactly one Description, equal to
    /// its own name.
    /// </summary>
    public enum MeterType
    {
      [System.ComponentModel.Description("Speed")]
      Speed,
      [System.ComponentModel.Description("Torque")]
      Torque,
      [System.ComponentModel.Description("Power")]
      Power,
      [System.ComponentModel.Description("Energy")]
      Energy,
      [System.ComponentModel.Description("Temperature")]
      Temperature,
      [System.ComponentModel.Description("Voltage")]
      Voltage,
      [System.ComponentModel.Description("Current")]
      Current,
      [System.ComponentModel.Description("VanePosCommand")]
      VanePosCommand
    }

    private LVGroupBox knobGroupBox;
    private LVKnobBtn knobBtn;
    private LVLabel labelStartStop;
    private LVGroupBox metersGroupBox;
    private LVCheckBox refreshButton;
    private LVCheckBox contRefreshButton;
    /// <summary>
    /// Which quantity each meter shows depends on the layout chosen in UpdateLdMeters or
    /// UpdatePSMeters. For example, meter5 holds energy for a hydraulic load but temperature for
    /// other loads and for a DC power supply.
    /// </summary>
    public RaltaLia.Windows.Forms.Meter meter6;
    public RaltaLia.Windows.Forms.Meter meter2;
    public RaltaLia.Windows.Forms.Meter meter5;
    public RaltaLia.Windows.Forms.Meter meter4;
    public RaltaLia.Windows.Forms.Meter meter1;
    public RaltaLia.Windows.Forms.Meter meter3;

    /// <summary>
    /// Main module form, fetched in OnLoad; the Settings8960 it exposes is the store every knob,
    /// slider and display decision reads.
    /// </summary>
    private RalneVanModuleForm moduleForm;
    private LVLabel labelMachineParam;
    private System.Windows.Forms.Panel groupBoxMachineParam;

    private LVGroupBox slideGroupBox;
    private System.Windows.Forms.TrackBar trackBar;
    /// <summary>
    /// True while the panel shows load mode and false for power-supply mode. It is set only by
    /// SelectLoad and SelectPowerSupply, and read by the meter, text, knob and slider handlers.
    /// </summary>
    private bool loadSwitch;
    private LVLabel labelZero;
    private LVLabel labelCloseVane;
    private LVLabel labelOpenVane;
    /// <summary>
    /// Same object as moduleForm.Settings8960, cached in OnLoad, so the class reaches one store
    /// under two names.
    /// </summary>
    private RalneVanSettings settings;

    /// <summary>
    /// lastTime is stamped first so the first SetMeterEnergy call integrates over the time since
    /// construction instead of since tick zero, which would add a huge spurious energy.
    /// InitializeGraphic must follow InitializeComponent because it configures the meters
    /// InitializeComponent creates.
    /// </summary>
    public RalneVanGraphicPanel()
    {
			this.lastTime = DateTime.Now.Ticks;
      InitializeComponent();
      InitializeGraphic();
    }

    /// <summary>
    /// Asks LVLanguage for the translation resource manager of the assembly that contains this
    /// panel, so lookups use this instrument's own string tables.
    /// </summary>
    public System.Resources.ResourceManager GetRessMgr()
    {
      return (LVLanguage.GetTranslateResManager(System.Reflection.Assembly.GetExecutingAssembly()));
    }

    #region Members
    /// <summary>
    /// Tick count of the previous energy integration. SetMeterEnergy reads and replaces it on every
    /// call, and this one field serves whichever meter is the energy meter in the current layout.
    /// </summary>
    private long lastTime;
    /// <summary>
    /// Hosts the two axes and curveTN, all added in OnLoad; DisplayGraphTN redraws it through the
    /// panel's Refresh.
    /// </summary>
    protected LVGraphicPanel graphicTN;
    /// <summary>
    /// Current unit system, set only by UnitsChanged. Until the first call it holds the enum's
    /// default value, and every conversion and unit-dependent meter choice reads it.
    /// </summary>
    RaltaLia.LVDacEms.LVEmsCommon.LVEmsGlobal.UnitsEnum units;
    RaltaLia.LVDacEms.LVEmsCommon.LVEmsGlobal.ACNetwork acNetwork;
    private LVGroupBox graphGroupBox;
    /// <summary>
    /// Once true, UpdateMlGraph stops refilling ptUserDefined with its default friction line. It is
    /// set by a confirmed edit or by SetMLUserDefinedUpdated, and nothing in this class sets it
    /// back to false.
    /// </summary>
    private bool userDefinedCurveSaved;
    /// <summary>
    /// Both axes run from -100 to 100 (set in OnLoad), so every curve table below uses that scale
    /// for both of its columns.
    /// </summary>
    LVGraphicCenterLinAxis graphicVAxis = new LVGraphicCenterLinAxis();
    LVGraphicCenterLinAxis graphicHAxis = new LVGraphicCenterLinAxis();
    LVGraphicPointCurve curveTN = new LVGraphicPointCurve();
    PointF[] dataTN = new PointF[20];
    private LVButton buttonEdit;
    private LVCheckBox buttonStartStop;
    private System.Windows.Forms.PictureBox pictureBoxLedOn;
    private System.Windows.Forms.PictureBox pictureBoxLedOff;
    private LVLabel labelOverheat;
    /// <summary>
    /// Each curve table holds one point per row: DisplayGraphTN puts column 0 on the horizontal
    /// axis and column 1 on the vertical axis. UpdateMlGraph overwrites column 1 of the flywheel,
    /// user-defined, conveyor and crane tables in place, so their starting column 1 values only
    /// show until it first runs.
    /// </summary>
    float[,] ptFlyWheel = { {-100.0f,  4.0f}, {-90.0f,  4.0f}, {-80.0f,  4.0f}, {-70.0f,  4.0f}, {-60.0f,  4.0f},
                            {-50.0f,  4.0f}, {-40.0f,  4.0f}, {-30.0f,  4.0f}, {-20.0f,  4.0f}, {-10.0f,  4.0f},
                            {10.0f, -4.0f},  {20.0f, -4.0f},  {30.0f, -4.0f},  {40.0f, -4.0f}, { 50.0f, -4.0f},
                            {60.0f, -4.0f},  {70.0f, -4.0f},  {80.0f, -4.0f},  {90.0f, -4.0f}, {100.0f, -4.0f}};

    float[,] ptUserDefined = { {-100.0f,  0.0f}, {-90.0f,  0.0f}, {-80.0f,  0.0f}, {-70.0f,  0.0f}, {-60.0f,  0.0f},
                               {-50.0f,  0.0f }, {-40.0f,  0.0f}, {-30.0f,  0.0f}, {-20.0f,  0.0f}, {-10.0f,  0.0f},
                               {10.0f,   0.0f }, {20.0f,   0.0f}, {30.0f,   0.0f}, {40.0f,   0.0f}, { 50.0f,  0.0f},
                               {60.0f,   0.0f }, {70.0f,   0.0f}, {80.0f,   0.0f}, {90.0f,   0.0f}, {100.0f,  0.0f}};

    /// <summary>
    /// The -0.01 and 0.01 rows place two points on either side of zero, so the curve changes sign
    /// almost vertically at the origin. UpdateMlGraph draws and sends the fan, grinder and calender
    /// tables without changing them.
    /// </summary>
    float[,] ptFan = { {-100.0f, 100.0f}, {-91.0f,  83.0f}, {-82.0f,  67.0f},{-73.0f, 53.0f}, {-64.0f,  41.0f},
                       {-55.0f,  30.0f}, { -45.0f,  21.0f}, {-36.0f, 13.0f}, {-27.0f, 7.0f}, {-18.0f,   4.0f},
                       { -9.0f,  1.0f}, {  -0.01f,  5.0f}, {  0.01f,-5.0f}, { 9.0f, -1.0f}, { 18.0f,   -4.0f},
                       {27.0f,  -7.0f}, { 36.0f, -13.0f}, {45.0f, -21.0f},  {55.0f, -30.0f}, {64.0f,  -41.0f},
                       {73.0f, -53.0f},  {82.0f, -67.0f},   {91.0f, -83.0f}, { 100.0f, -100.0f}};

    float[,] ptGrinder  = { {-100.0f,  50.0f},{ -90.0f, 48.0f}, { -80.0f,  46.0f}, {-70.0f,  44.0f}, { -60.0f,  42.0f},
                            { -50.0f,  40.0f},{ -40.0f, 38.0f}, { -30.0f,  35.0f}, {-20.0f,  25.0f}, { -10.0f,  15.0f},
                            { -5.0f,  25.0f}, {-0.01f,  50.0f},{   0.01f, -50.0f}, { 5.0f,  -25.0f}, {  10.0f,   -15.0f},
                            { 20.0f, -25.0f}, { 30.0f, -35.0f},{  40.0f, -38.0f}, { 50.0f,  -40.0f}, {  60.0f,   -42.0f},
                            { 70.0f, -44.0f}, { 80.0f, -46.0f},{  90.0f, -48.0f}, { 100.0f, -50.0f}};

    /// <summary>
    /// Used instead of ptGrinder whenever acNetwork is AC120v60hz or AC220v60hz, both in
    /// UpdateMlGraph and when seeding the edit dialog.
    /// </summary>
    float[,] ptGrinder60  = { {-100.0f,  41.0f},  {-90.0f, 39.0f},  {-80.0f, 37.0f}, {-70.0f,  35.0f},  {-60.0f, 33.0f},
                              { -50.0f, 31.0f}, { -40.0f, 29.0f}, { -30.0f, 25.0f}, {-20.0f,  18.0f}, { -10.0f,  11.0f},
                              {  -5.0f, 18.0f}, {-0.01f,  41.0f}, {  0.01f, -41.0f}, { 5.0f,   -18.0f}, {  10.0f,   -11.0f},
                              {  20.0f, -18.0f},  {30.0f, -25.0f},  { 40.0f,  -29.0f}, { 50.0f, -31.0f}, {  60.0f,   -33.0f},
                              {  70.0f, -35.0f},  {80.0f, -37.0f},  { 90.0f,  -39.0f}, { 100.0f, -41.0f}};

    /// <summary>
    /// The conveyor and crane tables have no points between -9 and 9. UpdateMlGraph gives conveyor
    /// points a value whose sign is opposite to column 0, while every crane point gets the same
    /// positive value.
    /// </summary>
    float[,] ptConveyor = { {-100.0f,  100.0f},{ -91.0f, 100.0f}, { -82.0f,  100.0f}, {-73.0f, 100.0f}, { -64.0f, 100.0f},
                            { -55.0f,  100.0f},{ -45.0f, 100.0f}, { -36.0f,  100.0f}, {-27.0f, 100.0f}, { -18.0f, 100.0f},
                            {  -9.0f,  100.0f},{  9.0f, -100.0f}, { 18.0f, -100.0f}, { 27.0f, -100.0f}, {36.0f, -100.0f},
                            { 45.0f, -100.0f}, { 55.0f, -100.0f}, { 64.0f, -100.0f}, { 73.0f, -100.0f}, {82.0f, -100.0f},
                            { 91.0f, -100.0f}, {100.0f, -100.0f}};

    float[,] ptCalender = { {-100.0f,  100.0f},{ -91.0f, 93.0f}, { -82.0f,  85.0f}, {-73.0f, 78.0f}, { -64.0f, 71.0f},
                            { -55.0f,   64.0f}, { -45.0f,56.0f}, { -36.0f,     49.0f}, {-27.0f, 42.0f}, { -18.0f,   35.0f},
                            {  -9.0f,   27.0f}, {-0.01f, 20.0f}, {  0.01f,    -20.0f}, { 9.0f, -27.0f}, { 18.0f,   -35.0f},
                            {  27.0f, -42.0f}, {36.0f, -49.0f},  { 45.0f,     -56.0f}, { 55.0f, -64.0f}, {  64.0f, -71.0f},
                            {  73.0f, -78.0f}, {82.0f, -85.0f},  {  91.0f,    -93.0f}, { 100.0f, -100.0f}};

    float[,] ptCrane =  { {-100.0f,  100.0f},{ -91.0f, 100.0f}, { -82.0f,  100.0f}, {-73.0f, 100.0f}, { -64.0f, 100.0f},
                          { -55.0f,  100.0f},{ -45.0f, 100.0f}, { -36.0f,  100.0f}, {-27.0f, 100.0f}, { -18.0f, 100.0f},
                          {  -9.0f,  100.0f},{  9.0f, 100.0f}, { 18.0f,  100.0f}, { 27.0f,  100.0f}, {  36.0f, 100.0f},
                          { 45.0f,  100.0f}, { 55.0f, 100.0f}, { 64.0f,  100.0f}, { 73.0f,  100.0f}, { 82.0f, 100.0f},
                          { 91.0f,  100.0f}, {100.0f, 100.0f}};


    #endregion

    #region Accessors
    /// <summary>
    /// Read-only access to the six meters for callers outside the panel. A caller must know the
    /// current mode to tell which quantity a given meter holds.
    /// </summary>
    public Meter Meter1
    {
      get { return meter1; }
    }

    public Meter Meter2
    {
      get { return meter2; }
    }

    public Meter Meter3
    {
      get { return meter3; }
    }

    public Meter Meter4
    {
      get { return meter4; }
    }

    public Meter Meter5
    {
      get { return meter5; }
    }

    public Meter Meter6
    {
      get { return meter6; }
    }

    public CheckBox RefreshButton
    {
      get { return refreshButton; }
    }

    public CheckBox ContRefreshButton
    {
      get { return contRefreshButton; }
    }
    #endregion

    #region public methods
    /// <summary>
    /// Every UpdateKnobValue branch goes through here. newValue is in knob units (0 to 100 with the
    /// range set in InitializeComponent), not in the setting's own units.
    /// </summary>
    public void SetKnobNoEvent(float newValue)
    {
      knobBtn.SetValueNoEvent(newValue);
    }

    /// <summary>
    /// Detaching OnSliderValueChanged around the assignment stops a settings-driven update from
    /// firing the handler and writing a rescaled, truncated value back into the same setting.
    /// Removal and re-adding use equal delegates, so the handler ends up attached once. Callers
    /// pass a value inside Minimum..Maximum, as TrackBar.Value requires.
    /// </summary>
    public void SetSliderNoEvent(int newValue)
    {
      trackBar.ValueChanged -= new System.EventHandler(this.OnSliderValueChanged);
      trackBar.Value = newValue;
      trackBar.ValueChanged += new System.EventHandler(this.OnSliderValueChanged);
    }

    public virtual void UpdateData(LVAcqData inputData)
    {

    }
    #endregion

    #region Events

    // Meter setting changed
    public void OnMeterSettingChanged(Object sender, RaltaLia.Windows.Forms.MeterEventArgs e)
    {
      // Pressing Inc or Dec on the energy meter clears the accumulated energy. The energy meter is
      // meter5 for a hydraulic load in load mode and meter4 otherwise.
      RalneVan app = (RalneVan)LVApp.GetApp(typeof(RalneVan));

      // Hydraulic load
      if ((moduleForm.Settings8960.LdType == RaltaLia.LVDacEms.LVEmsCommon.LVEms8960.LoadType.Hydraulic) && loadSwitch)
      {
        // Energy meter
        if ((sender == meter5) && ((e.ButtonType == ButtonTypeEnum.Dec) || (e.ButtonType == ButtonTypeEnum.Inc)))
        {
          (sender as Meter).Value = 0.00;
        }
      }
      // Other modes
      else
      {
        // Energy meter
        if (sender == meter4)
        {
          if ((e.ButtonType == ButtonTypeEnum.Dec) || (e.ButtonType == ButtonTypeEnum.Inc))
          {
            (sender as Meter).Value = 0.00;
          }
        }
      }
      // This runs for every meter event, whatever meter or button raised it, and after any energy
      // reset above.
      app.SendSettingsForDataTableChanged();
    }

    // meter mode toolbar button clicked
    private void OnRefreshClick(Object sender, EventArgs e)
    {
      // The Tag set in InitializeComponent ("View.Refresh") names the command passed to the module
      // form. Unchecking straight away makes this toggle act as a one-shot push button, while
      // OnContRefreshClick leaves its own checked state as the user set it.
      moduleForm.OnMeterToolbarButton((string)((Control)sender).Tag);
      refreshButton.Checked = false;
    }

    private void OnContRefreshClick(Object sender, EventArgs e)
    {
      moduleForm.OnMeterToolbarButton((string)((Control)sender).Tag);
    }

    /// <summary>
    /// Opens the torque-speed dialog seeded with the current load type's table, so the user edits
    /// from the shape now in use. On OK, the result replaces ptUserDefined, MlType becomes
    /// UserDefined, and the curve is drawn and sent to the controller. userDefinedCurveSaved is set
    /// before MlType changes, so any UpdateMlGraph run for UserDefined keeps the edited points. On
    /// cancel nothing changes, and an MlType outside the listed cases opens the dialog unseeded.
    /// </summary>
    private void OnButtonEditClick(object sender, EventArgs e)
    {
      LVModule module = RalneVan.GetApp().Module;
      RaltaLia.AcqInterfaces.IFactory acqFactory = module.AcqFactory;
      // Controller instance 0 from the acquisition factory; several methods repeat this lookup
      // rather than caching the result.
      RaltaLia.LVDacEms.LVEmsCommon.IEmsDaiController ctrl = (RaltaLia.LVDacEms.LVEmsCommon.IEmsDaiController)acqFactory.GetMultiInstanceOf(typeof(RaltaLia.LVDacEms.LVEmsCommon.IEmsDaiController), 0);

      RalneVanTNDlg mlTNDlg = new RalneVanTNDlg(units);

      switch ((RaltaLia.LVDacEms.LVEmsCommon.LVEms8960.MechanicalLoadType)settings["MlType"].Value)
      {
        case RaltaLia.LVDacEms.LVEmsCommon.LVEms8960.MechanicalLoadType.FlyWheel:
          mlTNDlg.SetCurve(ptFlyWheel);
          break;
        case RaltaLia.LVDacEms.LVEmsCommon.LVEms8960.MechanicalLoadType.UserDefined:
          mlTNDlg.SetCurve(ptUserDefined);
          break;
        case RaltaLia.LVDacEms.LVEmsCommon.LVEms8960.MechanicalLoadType.Fan:
          mlTNDlg.SetCurve(ptFan);
          break;
        case RaltaLia.LVDacEms.LVEmsCommon.LVEms8960.MechanicalLoadType.Grinder:
          if ((acNetwork == RaltaLia.LVDacEms.LVEmsCommon.LVEmsGlobal.ACNetwork.AC120v60hz) || (acNetwork == RaltaLia.LVDacEms.LVEmsCommon.LVEmsGlobal.ACNetwork.AC220v60hz))
            mlTNDlg.SetCurve(ptGrinder60);
          else
            mlTNDlg.SetCurve(ptGrinder);
          break;
        case RaltaLia.LVDacEms.LVEmsCommon.LVEms8960.MechanicalLoadType.Conveyor:
          mlTNDlg.SetCurve(ptConveyor);
          break;
        case RaltaLia.LVDacEms.LVEmsCommon.LVEms8960.MechanicalLoadType.Calander:
          mlTNDlg.SetCurve(ptCalender);
          break;
        case RaltaLia.LVDacEms.LVEmsCommon.LVEms8960.MechanicalLoadType.Crane:
          mlTNDlg.SetCurve(ptCrane);
          break;
      }


      if (mlTNDlg.ShowDialog() == DialogResult.OK)
      {
        ptUserDefined = mlTNDlg.GetCurve();
        userDefinedCurveSaved = true;
        settings["MlType"].Value = RaltaLia.LVDacEms.LVEmsCommon.LVEms8960.MechanicalLoadType.UserDefined;
        DisplayGraphTN(ptUserDefined);
        ctrl.Set8960MlTNCurve(ptUserDefined);
      }
    }

    /// <summary>
    /// loadSwitch is set first because UpdateMeters and UpdateText read it, while UpdateKnob,
    /// UpdateSlide and UpdateGraph read settings.LoadSwitch, so the two are expected to agree here.
    /// UpdateKnobsAndMetersPosition follows every visibility change because it lays groups out from
    /// their Visible flags. The final UpdateText recentres the machine-parameter caption
    /// horizontally after layout.
    /// </summary>
    public void SelectPowerSupply()
    {
      loadSwitch = false;
      UpdateKnob();
      UpdateSlide();
      UpdateStartStopButton();
      UpdateMeters();
      UpdateOverheat();
      UpdateGraph();
      UpdateKnobsAndMetersPosition();
      UpdateText();
    }

    /// <summary>
    /// Same refresh sequence as SelectPowerSupply with loadSwitch true. OnLoad calls this, so a
    /// freshly loaded panel starts in load mode.
    /// </summary>
    public void SelectLoad()
    {
      loadSwitch = true;
      UpdateKnob();
      UpdateSlide();
      UpdateStartStopButton();
      UpdateMeters();
      UpdateOverheat();
      UpdateGraph();
      UpdateKnobsAndMetersPosition();
      UpdateText();
    }

    /// <summary>
    /// The group's VisibleChanged handler re-runs the layout whenever its visibility actually
    /// changes.
    /// </summary>
    public void ShowKnob(bool show)
    {
      if (show)
        LVThreadSafe.Show(knobGroupBox);
      else
        LVThreadSafe.Hide(knobGroupBox);
    }

    public void ShowSlide(bool show)
    {
      if (show)
        LVThreadSafe.Show(slideGroupBox);
      else
        LVThreadSafe.Hide(slideGroupBox);
    }

    /// <summary>
    /// The label is AutoSize, so its width follows the translated text; it is recentred after the
    /// text is set, keeping its Y. Example: a group 593 wide and a label 165 wide give X = 296 - 82
    /// = 214 in integer pixels.
    /// </summary>
    public void SetMachineParamText()
    {
      Type stringType = typeof(RaltaLia.Instruments.RalneVan.Resources.Translation.Strings);
      labelMachineParam.SetPropertyFromResKey(stringType, "MachineParam", "Text");
      labelMachineParam.Location = new System.Drawing.Point(metersGroupBox.Size.Width / 2 - labelMachineParam.Size.Width/2, labelMachineParam.Location.Y);
    }

    public void EnableButtons(bool enable)
    {
      buttonStartStop.SetEnable(enable);
      labelStartStop.SetEnable(enable);
    }

    /// <summary>
    /// Returns 100 with the Min and Max set in InitializeComponent; UpdateKnobValue uses it to turn
    /// a fraction of a setting's span into knob units.
    /// </summary>
    public float KnobRange()
    {
      return (knobBtn.MaxValue - knobBtn.MinValue);
    }

    /// <summary>
    /// Depends on the bounds the current mode has set. It is 200 for hydraulic (-100..100), ten
    /// times the wind-speed span for a wind turbine, the irradiance span for solar, and 1000 before
    /// any of those have run.
    /// </summary>
    public int SliderRange()
    {
      return (trackBar.Maximum - trackBar.Minimum);
    }

    /// <summary>
    /// After a language change, UpdateMeters re-applies the meter descriptions and UpdateText the
    /// titles and labels; the layout itself is not rerun.
    /// </summary>
    public void OnTranslate(object paramSender, EventArgs paramEvent)
    {
      UpdateMeters();
      UpdateText();
    }
    #endregion

    #region Methods
    /// <summary>
    /// data[0] carries status flags, truncated to an int. Bit 0 clear selects the load writers, bit
    /// 0 set the power-supply writers, and bit 1 set skips the array entirely. Example: data[0] = 0
    /// goes to the load path, 1 to the power-supply path, and 2 or 3 to neither. Within a path, the
    /// load type (hydraulic or not) or the supply type (any of the three AC types or not) picks the
    /// writer.
    /// </summary>
    public void SetMeterData(float[] data)
    {
      bool bSensFlow1 = (((int)data[0] & 0x00000001) == 0);
      bool bSensFlow2 = (((int)data[0] & 0x00000002) != 0);

      if (!bSensFlow2)
      {
        if (bSensFlow1)
        {
          // Load mode
          if (moduleForm.Settings8960.LdType == RaltaLia.LVDacEms.LVEmsCommon.LVEms8960.LoadType.Hydraulic)
          {
            SetMeterDataForHyd(data);
          }
          else
          {
            SetMeterDataForLoad(data);
          }
        }
        else
        {
          // Power supply
          if ((moduleForm.Settings8960.PSType == RaltaLia.LVDacEms.LVEmsCommon.LVEms8960.PowerSupplyType.AC) || (moduleForm.Settings8960.PSType == LVEms8960.PowerSupplyType.AC_50) || (moduleForm.Settings8960.PSType == LVEms8960.PowerSupplyType.AC_60))
          {
            SetMeterDataForAC(data);
          }
          else
          {
            SetMeterDataForPS(data);
          }
        }
      }
    }

    /// <summary>
    /// Lays the visible groups out left to right from a running X that starts at 12. The knob keeps
    /// its own Left but reserves 126 pixels; the slider takes the next 126, the start/stop pair 80,
    /// the meters their width plus 10, and the overheat indicator 84. The graph goes last. Example:
    /// knob, slider and overheat shown, meters 593 wide: slider at 138, label at 258, button at
    /// 280, meters at 344, overheat at 947, graph at 1031.
    /// </summary>
    public void UpdateKnobsAndMetersPosition()
    {
      int knobsX = 12;

      // Mono does not move a hidden anchored group when the panel is resized, so each group is put
      // back on the bottom margin the designer gave it (189 - 1 - 173 = 15).
      foreach (Control group in new Control[] { knobGroupBox, slideGroupBox, metersGroupBox, graphGroupBox })
        group.Top = ClientSize.Height - group.Height - 15;

      if (knobGroupBox.Visible == true)
      {
        knobsX += 126;
      }
      if (slideGroupBox.Visible == true)
      {
        slideGroupBox.Left = knobsX;
        knobsX += 126;
      }

      // The start/stop pair is placed and its 80 pixels reserved even when ManualOnly has hidden
      // it.
      labelStartStop.Left = knobsX-6;
      buttonStartStop.Left = knobsX + 16;

      knobsX += 80;

      if (metersGroupBox.Visible == true)
      {
        metersGroupBox.Left = knobsX;
        // Centres the caption over the meters and sets it so it straddles the top edge of
        // groupBoxMachineParam, lifted 3 pixels above half its own height.
        labelMachineParam.Location = new System.Drawing.Point(metersGroupBox.Size.Width / 2 - labelMachineParam.Size.Width / 2, groupBoxMachineParam.Top - labelMachineParam.Height / 2 - 3);

        knobsX += metersGroupBox.Width + 10;

      }

      if (pictureBoxLedOff.Visible || pictureBoxLedOn.Visible)
      {
        labelOverheat.Left = knobsX;
        // Both LED images are centred on X + 37, so whichever one is visible sits in the same spot
        // under the label.
        pictureBoxLedOff.Left = knobsX + 37 - pictureBoxLedOff.Width / 2;
        pictureBoxLedOn.Left = knobsX + 37 - pictureBoxLedOn.Width / 2;

        knobsX += 84;
      }

      graphGroupBox.Left = knobsX;
    }

    /// <summary>
    /// With unitSwitch set, the readings already shown are converted into the new units, so they
    /// match before the next SetMeterData call. Each Convert method takes its direction from the
    /// new units, so it assumes the shown value is still in the other system and must run once per
    /// switch. Power is converted only with powerUnitsChanged in load mode. The method then
    /// rebuilds the meters, the torque-speed curve, the texts and the knob position.
    /// </summary>
    public void UnitsChanged(RaltaLia.LVDacEms.LVEmsCommon.LVEmsGlobal.UnitsEnum unitsType, bool unitSwitch, bool powerUnitsChanged)
    {
      units = unitsType;

      if (unitSwitch)
      {
        if (loadSwitch)
        {
          if (moduleForm.Settings8960.LdType == RaltaLia.LVDacEms.LVEmsCommon.LVEms8960.LoadType.Hydraulic)
          {
            // For a hydraulic load torque sits on meter3, because meter1 holds vane position; in
            // other load types it is on meter2.
            meter3.Value = ConvertTorque(meter3.Value);
          }
          else
          {
            meter2.Value = ConvertTorque(meter2.Value);
          }
        }

        if ((moduleForm.Settings8960.LdType == RaltaLia.LVDacEms.LVEmsCommon.LVEms8960.LoadType.Hydraulic) && loadSwitch)
        {
          if ((units == RaltaLia.LVDacEms.LVEmsCommon.LVEmsGlobal.UnitsEnum.Metric) || (units == RaltaLia.LVDacEms.LVEmsCommon.LVEmsGlobal.UnitsEnum.SI))
          {
            // 19.13 is the floor SetMeterTemperature also clamps metric readings to. 66.434 is
            // that same floor after ConvertTemperature's imperial branch (19.13 × 1.8 + 32).
            meter6.DigitalValMin = 19.13;
          }
          else
            meter6.DigitalValMin = 66.434;

          meter6.Value = ConvertTemperature(meter6.Value);
        }
        else
        {
          // Outside a hydraulic load, the temperature meter is meter1 for an AC supply and meter5
          // for every other layout.
          if (!loadSwitch && ((moduleForm.Settings8960.PSType == RaltaLia.LVDacEms.LVEmsCommon.LVEms8960.PowerSupplyType.AC) || (moduleForm.Settings8960.PSType == LVEms8960.PowerSupplyType.AC_50) || (moduleForm.Settings8960.PSType == LVEms8960.PowerSupplyType.AC_60)))
          {
            if ((units == RaltaLia.LVDacEms.LVEmsCommon.LVEmsGlobal.UnitsEnum.Metric) || (units == RaltaLia.LVDacEms.LVEmsCommon.LVEmsGlobal.UnitsEnum.SI))
            {
              meter1.DigitalValMin = 19.13;
            }
            else
              meter1.DigitalValMin = 66.434;

            meter1.Value = ConvertTemperature(meter1.Value);
          }
          else
          {
            if ((units == RaltaLia.LVDacEms.LVEmsCommon.LVEmsGlobal.UnitsEnum.Metric) || (units == RaltaLia.LVDacEms.LVEmsCommon.LVEmsGlobal.UnitsEnum.SI))
            {
              meter5.DigitalValMin = 19.13;
            }
            else
              meter5.DigitalValMin = 66.434;

            meter5.Value = ConvertTemperature(meter5.Value);
          }
        }
      }

      // The power meter is meter4 for a hydraulic load and meter3 for other loads. In power-supply
      // mode, power comes straight from data[1] × data[2] and is left unconverted.
      if (powerUnitsChanged && loadSwitch)
      {
        if (moduleForm.Settings8960.LdType == RaltaLia.LVDacEms.LVEmsCommon.LVEms8960.LoadType.Hydraulic)
        {
          meter4.Value = ConvertPower(meter4.Value);
        }
        else
        {
          meter3.Value = ConvertPower(meter3.Value);
        }
      }

      // The rebuild runs after the conversions so each meter's type, floor and precision match the
      // values just converted. In load mode it also zeroes the energy meter through
      // UpdateLdMeters.
      UpdateMeters();
      UpdateMlGraph();
      UpdateText();
      UpdateKnobValue(settings.LdType);
    }

    /// <summary>
    /// Only stored here; it takes effect the next time UpdateMlGraph runs or the edit dialog opens
    /// for a grinder load.
    /// </summary>
    public void SetACNetwork(RaltaLia.LVDacEms.LVEmsCommon.LVEmsGlobal.ACNetwork network)
    {
      acNetwork = network;
    }

    /// <summary>
    /// Stores the array reference, not a copy. While userDefinedCurveSaved is false, UpdateMlGraph
    /// writes its default line into the caller's own array.
    /// </summary>
    public void SetMLUserDefined(float[,] value)
    {
      ptUserDefined = value;
    }

    /// <summary>
    /// Returns the live table, so changes the caller makes to it appear the next time the
    /// user-defined curve is drawn.
    /// </summary>
    public float[,] GetMLUserDefined()
    {
      return ptUserDefined;
    }

    /// <summary>
    /// Call after SetMLUserDefined to stop UpdateMlGraph from replacing the stored points with its
    /// default friction line.
    /// </summary>
    public void SetMLUserDefinedUpdated()
    {
      userDefinedCurveSaved = true;
    }
    #endregion

    private delegate void OnSettingsChangedThreadSafe(object obj, RaltaLia.Settings.SettingEventArgs args);

    /// <summary>
    /// Gives each meter its Name, Tag, MeterName and a zero starting value. All six
    /// MeterSettingChanged events go to OnMeterSettingChanged, which tells them apart by reference.
    /// Tags 0 to 5 follow the order meter1 to meter6.
    /// </summary>
    private void InitializeGraphic()
    {
      // Voltage/Speed
      meter1.Name = "Meter0";
      meter1.Value = 0.0;
      meter1.Tag = 0;
      meter1.MeterName = "D1";
      meter1.AnalogRange = RaltaLia.Windows.Forms.Meter.Range.OneA;
      meter1.MeterSettingChanged += new RaltaLia.Windows.Forms.Meter.MeterSettingChangedHandler(OnMeterSettingChanged);

      // Current/Torque
      meter2.Name = "Meter1";
      meter2.Value = 0.0;
      meter2.Tag = 1;
      meter2.MeterName = "D2";
      meter2.AnalogRange = RaltaLia.Windows.Forms.Meter.Range.OneA;
      meter2.MeterSettingChanged += new RaltaLia.Windows.Forms.Meter.MeterSettingChangedHandler(OnMeterSettingChanged);

      // Power
      meter3.Name = "Meter2";
      meter3.Value = 0.0;
      meter3.Tag = 2;
      meter3.MeterName = "D3";
      meter3.AnalogRange = RaltaLia.Windows.Forms.Meter.Range.OneA;
      meter3.MeterSettingChanged += new RaltaLia.Windows.Forms.Meter.MeterSettingChangedHandler(OnMeterSettingChanged);

      //Energy
      meter4.Name = "Meter3";
      meter4.Value = 0.0;
      meter4.Tag = 3;
      meter4.MeterName = "D4";
      meter4.AnalogRange = RaltaLia.Windows.Forms.Meter.Range.OneA;
      meter4.MeterSettingChanged += new RaltaLia.Windows.Forms.Meter.MeterSettingChangedHandler(OnMeterSettingChanged);

      // Temperature
      meter5.Name = "Meter4";
      meter5.Value = 0.00;
      meter5.Tag = 4;
      meter5.MeterName = "D5";
      meter5.AnalogRange = RaltaLia.Windows.Forms.Meter.Range.OneA;
      meter5.MeterSettingChanged += new RaltaLia.Windows.Forms.Meter.MeterSettingChangedHandler(OnMeterSettingChanged);

      // Other Temperature
      meter6.Name = "Meter5";
      meter6.Value = 0.00;
      meter6.Tag = 5;
      meter6.MeterName = "D6";
      meter6.AnalogRange = RaltaLia.Windows.Forms.Meter.Range.OneA;
      meter6.MeterSettingChanged += new RaltaLia.Windows.Forms.Meter.MeterSettingChangedHandler(OnMeterSettingChanged);
    }

    /// <summary>
    /// moduleForm and settings must be assigned before SelectLoad, because every Update method
    /// reads them. Both axes span -100 to 100, with lines every 50 and no numbers, matching the
    /// curve tables. The flywheel table is drawn first whatever MlType holds; the stored load
    /// type's curve only replaces it once UpdateMlGraph runs. The subscriptions come last, so no
    /// settings change reaches OnSettingsChanged before the controls and graph are ready.
    /// </summary>
    private void OnLoad(object sender, EventArgs e)
    {
      moduleForm = (RalneVanModuleForm)RalneVan.GetApp().MainForm;
      settings = moduleForm.Settings8960;

      // The LEDs start in their off state; UpdateOverheat, run by SelectLoad, then hides both
      // unless the thermistor type is PTC.
      pictureBoxLedOff.Visible = true;
      pictureBoxLedOn.Visible = false;

      // Select load panel
      SelectLoad();

      //=======================================================================
      // Axis
      graphicHAxis.Min = -100;
      graphicHAxis.Max = 100;
      graphicHAxis.Spacing = 50;
      graphicHAxis.Orientation = RaltaLia.Windows.Forms.Orientation.Horizontal;
      graphicHAxis.ShowNumbers = false;
      graphicHAxis.ShowFirstNumber = false;
      graphicHAxis.ShowLastNumber = false;
      graphicHAxis.DivInOtherAxis = 100;
      graphicHAxis.NoOtherDiv = 1;
      graphicHAxis.NbrSubDivision = 0;
      graphicTN.AddDrawableToPanel(graphicHAxis, RaltaLia.Windows.Forms.Orientation.North);

      graphicVAxis.Min = -100;
      graphicVAxis.Max = 100;
      graphicVAxis.Spacing = 50;
      graphicVAxis.Orientation = RaltaLia.Windows.Forms.Orientation.Vertical;
      graphicVAxis.ShowNumbers = false;
      graphicVAxis.ShowFirstNumber = false;
      graphicVAxis.ShowLastNumber = false;
      graphicVAxis.DivInOtherAxis = 100;
      graphicVAxis.NoOtherDiv = 1;
      graphicVAxis.NbrSubDivision = 0;
      graphicTN.AddDrawableToPanel(graphicVAxis, RaltaLia.Windows.Forms.Orientation.North);

      //=======================================================================
      // curveTN
      curveTN.HorizontalAxis = graphicHAxis;
      curveTN.VerticalAxis = graphicVAxis;
      curveTN.DotRadius = 1.5f;
      DisplayGraphTN(ptFlyWheel);
      curveTN.DoDraw = true;
      graphicTN.AddDrawableToPanel(curveTN, RaltaLia.Windows.Forms.Orientation.North);

      // Every subscription goes to the one OnSettingsChanged, which tells settings apart by
      // args.Setting.Name. A case there only takes effect if its setting is also subscribed here.
      moduleForm.Settings8960["OpStatus"].SettingsChanged += new SettingsHandler(OnSettingsChanged);
      moduleForm.Settings8960["ThermistorType"].SettingsChanged += new SettingsHandler(OnSettingsChanged);
      moduleForm.Settings8960["PSType"].SettingsChanged += new SettingsHandler(OnSettingsChanged);
      moduleForm.Settings8960["LdType"].SettingsChanged += new SettingsHandler(OnSettingsChanged);
      moduleForm.Settings8960["MlType"].SettingsChanged += new SettingsHandler(OnSettingsChanged);

      settings["TorqueCtrl"].SettingsChanged += new SettingsHandler(OnSettingsChanged);
      settings["SpeedCtrl"].SettingsChanged += new SettingsHandler(OnSettingsChanged);
      settings["WindCtrl"].SettingsChanged += new SettingsHandler(OnSettingsChanged);
      settings["VaneCtrl"].SettingsChanged += new SettingsHandler(OnSettingsChanged);
      settings["PRatio"].SettingsChanged += new SettingsHandler(OnSettingsChanged);
      settings["MlInertia"].SettingsChanged += new SettingsHandler(OnSettingsChanged);
      settings["MlFrictionTorque"].SettingsChanged += new SettingsHandler(OnSettingsChanged);
      settings["SpPrimeMoverCW"].SettingsChanged += new SettingsHandler(OnSettingsChanged);
      settings["SpPrimeMoverCCW"].SettingsChanged += new SettingsHandler(OnSettingsChanged);
      settings["SpCSPrimeMoverCW"].SettingsChanged += new SettingsHandler(OnSettingsChanged);
      settings["SpCSPrimeMoverCCW"].SettingsChanged += new SettingsHandler(OnSettingsChanged);
      settings["SpSpeed4Quad"].SettingsChanged += new SettingsHandler(OnSettingsChanged);
      settings["TqCTPrimeMoverCW"].SettingsChanged += new SettingsHandler(OnSettingsChanged);
      settings["TqCTPrimeMoverCCW"].SettingsChanged += new SettingsHandler(OnSettingsChanged);
      settings["TqTorque2Quad"].SettingsChanged += new SettingsHandler(OnSettingsChanged);
      settings["WtType"].SettingsChanged += new SettingsHandler(OnSettingsChanged);
      settings["WtWindSpeed"].SettingsChanged += new SettingsHandler(OnSettingsChanged);
      settings["VoltageCtrl"].SettingsChanged += new SettingsHandler(OnSettingsChanged);
      settings["CurrentCtrl"].SettingsChanged += new SettingsHandler(OnSettingsChanged);
      settings["SolarIrradianceCtrl"].SettingsChanged += new SettingsHandler(OnSettingsChanged);

      settings["Voltage"].SettingsChanged += new SettingsHandler(OnSettingsChanged);
      settings["VoltagePlus"].SettingsChanged += new SettingsHandler(OnSettingsChanged);
      settings["VoltageNeg"].SettingsChanged += new SettingsHandler(OnSettingsChanged);
      settings["Current"].SettingsChanged += new SettingsHandler(OnSettingsChanged);
      settings["CurrentPlus"].SettingsChanged += new SettingsHandler(OnSettingsChanged);
      settings["CurrentNeg"].SettingsChanged += new SettingsHandler(OnSettingsChanged);
      settings["ACSourceVoltage"].SettingsChanged += new SettingsHandler(OnSettingsChanged);
      settings["ACSource50HzVoltage"].SettingsChanged += new SettingsHandler(OnSettingsChanged);
      settings["ACSource60HzVoltage"].SettingsChanged += new SettingsHandler(OnSettingsChanged);
      settings["SpeIrradiance"].SettingsChanged += new SettingsHandler(OnSettingsChanged);
    }

    /// <summary>
    /// Turns the knob position into a value for the setting the current mode controls: value =
    /// Bottom + knob × (Up − Bottom) / knob span. The raw knob value is used, which fits Bottom..Up
    /// because the knob's MinValue is 0. Example: Bottom 0, Up 2000, knob 25 gives 500. CCW and
    /// negative types first mirror the knob (Min − value + Max), so the same knob at 25 gives 1500.
    /// </summary>
    void OnKnobValueChanged(KnobButtonEventArgs e)
    {
      // Load mode
      if (loadSwitch)
      {
        float knobSpan = knobBtn.MaxValue - knobBtn.MinValue;

        // Load types with no case here, such as Wind_Turbine or Hydraulic, ignore the knob.
        switch (moduleForm.Settings8960.LdType)
        {
          case RaltaLia.LVDacEms.LVEmsCommon.LVEms8960.LoadType.MachineSimulator:
            {
              float range = (float)moduleForm.Settings8960["MlInertia"].Up - (float)moduleForm.Settings8960["MlInertia"].Bottom;
              moduleForm.Settings8960["MlInertia"].Value = (float)moduleForm.Settings8960["MlInertia"].Bottom + (knobBtn.Value) * range / (knobSpan);
            }
            break;

          case RaltaLia.LVDacEms.LVEmsCommon.LVEms8960.LoadType.Torque_CT_Prime_Mover_CCW:
            {
              float range = (float)moduleForm.Settings8960["TqCTPrimeMoverCCW"].Up - (float)moduleForm.Settings8960["TqCTPrimeMoverCCW"].Bottom;
              float mirroredValue = (knobBtn.MinValue - knobBtn.Value) + knobBtn.MaxValue;
              moduleForm.Settings8960["TqCTPrimeMoverCCW"].Value = (float)moduleForm.Settings8960["TqCTPrimeMoverCCW"].Bottom + (mirroredValue) * range / (knobSpan);
            }
            break;

          case RaltaLia.LVDacEms.LVEmsCommon.LVEms8960.LoadType.Torque_CT_Prime_Mover_CW:
            {
              float range = (float)moduleForm.Settings8960["TqCTPrimeMoverCW"].Up - (float)moduleForm.Settings8960["TqCTPrimeMoverCW"].Bottom;
              moduleForm.Settings8960["TqCTPrimeMoverCW"].Value = (float)moduleForm.Settings8960["TqCTPrimeMoverCW"].Bottom + (knobBtn.Value) * range / (knobSpan);
            }
            break;

          case RaltaLia.LVDacEms.LVEmsCommon.LVEms8960.LoadType.Speed_4_Quadrant:
            {
              float range = (float)moduleForm.Settings8960["SpSpeed4Quad"].Up - (float)moduleForm.Settings8960["SpSpeed4Quad"].Bottom;
              moduleForm.Settings8960["SpSpeed4Quad"].Value = (float)moduleForm.Settings8960["SpSpeed4Quad"].Bottom + (knobBtn.Value) * range / (knobSpan);
            }
            break;

          case RaltaLia.LVDacEms.LVEmsCommon.LVEms8960.LoadType.Speed_Prime_Mover_CCW:
            {
              float range = (float)moduleForm.Settings8960["SpPrimeMoverCCW"].Up - (float)moduleForm.Settings8960["SpPrimeMoverCCW"].Bottom;
              float mirroredValue = (knobBtn.MinValue - knobBtn.Value) + knobBtn.MaxValue;
              moduleForm.Settings8960["SpPrimeMoverCCW"].Value = (float)moduleForm.Settings8960["SpPrimeMoverCCW"].Bottom + (mirroredValue) * range / (knobSpan);
            }
            break;

          case RaltaLia.LVDacEms.LVEmsCommon.LVEms8960.LoadType.Speed_Prime_Mover_CW:
            {
              float range = (float)moduleForm.Settings8960["SpPrimeMoverCW"].Up - (float)moduleForm.Settings8960["SpPrimeMoverCW"].Bottom;
              moduleForm.Settings8960["SpPrimeMoverCW"].Value = (float)moduleForm.Settings8960["SpPrimeMoverCW"].Bottom + (knobBtn.Value) * range / (knobSpan);
            }
            break;

          case RaltaLia.LVDacEms.LVEmsCommon.LVEms8960.LoadType.Speed_CS_Prime_Mover_CCW:
            {
              float range = (float)moduleForm.Settings8960["SpCSPrimeMoverCCW"].Up - (float)moduleForm.Settings8960["SpCSPrimeMoverCCW"].Bottom;
              float mirroredValue = (knobBtn.MinValue - knobBtn.Value) + knobBtn.MaxValue;
              moduleForm.Settings8960["SpCSPrimeMoverCCW"].Value = (float)moduleForm.Settings8960["SpCSPrimeMoverCCW"].Bottom + (mirroredValue) * range / (knobSpan);
            }
            break;

          case RaltaLia.LVDacEms.LVEmsCommon.LVEms8960.LoadType.Speed_CS_Prime_Mover_CW:
            {
              float range = (float)moduleForm.Settings8960["SpCSPrimeMoverCW"].Up - (float)moduleForm.Settings8960["SpCSPrimeMoverCW"].Bottom;
              moduleForm.Settings8960["SpCSPrimeMoverCW"].Value = (float)moduleForm.Settings8960["SpCSPrimeMoverCW"].Bottom + (knobBtn.Value) * range / (knobSpan);
            }
            break;

          case RaltaLia.LVDacEms.LVEmsCommon.LVEms8960.LoadType.Torque_2_Quadrant:
            {
              float range = (float)moduleForm.Settings8960["TqTorque2Quad"].Up - (float)moduleForm.Settings8960["TqTorque2Quad"].Bottom;
              moduleForm.Settings8960["TqTorque2Quad"].Value = (float)moduleForm.Settings8960["TqTorque2Quad"].Bottom + (knobBtn.Value) * range / (knobSpan);
            }
            break;
        }
      }
      // Power supply mode
      else
      {
        // Power-supply mode uses the same mapping with the span written out. Only CurrentNeg and
        // VoltageNeg are mirrored, and Solar has no case, so its knob does nothing.
        float range;
        switch (moduleForm.Settings8960.PSType)
        {
          case LVEms8960.PowerSupplyType.Current:
            {
              range = (float)moduleForm.Settings8960["Current"].Up - (float)moduleForm.Settings8960["Current"].Bottom;
              moduleForm.Settings8960["Current"].Value = (float)moduleForm.Settings8960["Current"].Bottom + knobBtn.Value * range / (knobBtn.MaxValue - knobBtn.MinValue);
            }
            break;

          case LVEms8960.PowerSupplyType.CurrentPlus:
            {
              range = (float)moduleForm.Settings8960["CurrentPlus"].Up - (float)moduleForm.Settings8960["CurrentPlus"].Bottom;
              moduleForm.Settings8960["CurrentPlus"].Value = (float)moduleForm.Settings8960["CurrentPlus"].Bottom + knobBtn.Value * range / (knobBtn.MaxValue - knobBtn.MinValue);
            }
            break;

          case LVEms8960.PowerSupplyType.CurrentNeg:
            {
              range = (float)moduleForm.Settings8960["CurrentNeg"].Up - (float)moduleForm.Settings8960["CurrentNeg"].Bottom;
              float mirroredValue = (knobBtn.MinValue - knobBtn.Value) + knobBtn.MaxValue;
              moduleForm.Settings8960["CurrentNeg"].Value = (float)moduleForm.Settings8960["CurrentNeg"].Bottom + (mirroredValue) * range / (knobBtn.MaxValue - knobBtn.MinValue);
            }
            break;

          case LVEms8960.PowerSupplyType.Voltage:
            {
              range = (float)moduleForm.Settings8960["Voltage"].Up - (float)moduleForm.Settings8960["Voltage"].Bottom;
              moduleForm.Settings8960["Voltage"].Value = (float)moduleForm.Settings8960["Voltage"].Bottom + knobBtn.Value * range / (knobBtn.MaxValue - knobBtn.MinValue);
            }
            break;

          case LVEms8960.PowerSupplyType.VoltagePlus:
            {
              range = (float)moduleForm.Settings8960["VoltagePlus"].Up - (float)moduleForm.Settings8960["VoltagePlus"].Bottom;
              moduleForm.Settings8960["VoltagePlus"].Value = (float)moduleForm.Settings8960["VoltagePlus"].Bottom + knobBtn.Value * range / (knobBtn.MaxValue - knobBtn.MinValue);
            }
            break;

          case LVEms8960.PowerSupplyType.VoltageNeg:
            {
              range = (float)moduleForm.Settings8960["VoltageNeg"].Up - (float)moduleForm.Settings8960["VoltageNeg"].Bottom;
              float mirroredValue = (knobBtn.MinValue - knobBtn.Value) + knobBtn.MaxValue;
              moduleForm.Settings8960["VoltageNeg"].Value = (float)moduleForm.Settings8960["VoltageNeg"].Bottom + (mirroredValue) * range / (knobBtn.MaxValue - knobBtn.MinValue);
            }
            break;

          case LVEms8960.PowerSupplyType.AC:
            {
              range = (float)moduleForm.Settings8960["ACSourceVoltage"].Up - (float)moduleForm.Settings8960["ACSourceVoltage"].Bottom;
              moduleForm.Settings8960["ACSourceVoltage"].Value = (float)moduleForm.Settings8960["ACSourceVoltage"].Bottom + knobBtn.Value * range / (knobBtn.MaxValue - knobBtn.MinValue);
            }
            break;

          case LVEms8960.PowerSupplyType.AC_50:
            {
              range = (float)moduleForm.Settings8960["ACSource50HzVoltage"].Up - (float)moduleForm.Settings8960["ACSource50HzVoltage"].Bottom;
              moduleForm.Settings8960["ACSource50HzVoltage"].Value = (float)moduleForm.Settings8960["ACSource50HzVoltage"].Bottom + knobBtn.Value * range / (knobBtn.MaxValue - knobBtn.MinValue);
            }
            break;

          case LVEms8960.PowerSupplyType.AC_60:
            {
              range = (float)moduleForm.Settings8960["ACSource60HzVoltage"].Up - (float)moduleForm.Settings8960["ACSource60HzVoltage"].Bottom;
              moduleForm.Settings8960["ACSource60HzVoltage"].Value = (float)moduleForm.Settings8960["ACSource60HzVoltage"].Bottom + knobBtn.Value * range / (knobBtn.MaxValue - knobBtn.MinValue);
            }
            break;
        }
      }
    }

    /// <summary>
    /// Keeps the layout in step whenever UpdateKnob shows or hides the knob group.
    /// </summary>
    void OnKnobGroupBoxVisibleChanged(object sender, EventArgs e)
    {
      UpdateKnobsAndMetersPosition();
    }

    /// <summary>
    /// Writes the slider position into the setting the current mode controls. For a wind turbine
    /// the track runs in tenths, so with Bottom 0 and Up 12 a slider at 60 stores 6.0. For a
    /// hydraulic load the -100..100 position is a signed percent of HtVaneSpeedMax, passed to
    /// SetHtVaneSpeed and followed by Write("HtVaneSpeed"); 50 gives half the maximum. For solar
    /// the position maps onto the irradiance limits. Other types ignore the slider.
    /// </summary>
    void OnSliderValueChanged(object sender, EventArgs e)
    {
      if (loadSwitch)
      {
        float range;
        float sliderSpan = trackBar.Maximum - trackBar.Minimum;

        switch (moduleForm.Settings8960.LdType)
        {
          case LVEms8960.LoadType.Wind_Turbine:
            {
              range = (float)moduleForm.Settings8960["WtWindSpeed"].Up - (float)moduleForm.Settings8960["WtWindSpeed"].Bottom;
              moduleForm.Settings8960["WtWindSpeed"].Value = (float)moduleForm.Settings8960["WtWindSpeed"].Bottom + (trackBar.Value - trackBar.Minimum) * range / sliderSpan;
            }
            break;

          case LVEms8960.LoadType.Hydraulic:
            {
              moduleForm.Settings8960.SetHtVaneSpeed((float)moduleForm.Settings8960["HtVaneSpeedMax"].Value * trackBar.Value / 100.0f);
              moduleForm.Settings8960.Write("HtVaneSpeed");
            }
            break;
        }
      }
      else
      {
        switch (moduleForm.Settings8960.PSType)
        {
          case LVEms8960.PowerSupplyType.Solar:
            {
              // The int casts drop any fraction of the limits, and the scaled result is truncated
              // again before it is stored; with the bounds set in OnSettingsChanged, slider 400
              // stores 400.
              float range = (int)moduleForm.Settings8960["SpeIrradiance"].Up - (int)moduleForm.Settings8960["SpeIrradiance"].Bottom;
              float sliderSpan = trackBar.Maximum - trackBar.Minimum;
              moduleForm.Settings8960["SpeIrradiance"].Value = (int)((int)moduleForm.Settings8960["SpeIrradiance"].Bottom + (trackBar.Value - trackBar.Minimum) * range / sliderSpan);
            }
            break;
        }
      }
    }

    void OnSlideGroupBoxVisibleChanged(object sender, EventArgs e)
    {
      UpdateKnobsAndMetersPosition();
    }

    /// <summary>
    /// In hydraulic load mode the slider springs back to 0 on release. Assigning Value raises
    /// ValueChanged when the value differs, so OnSliderValueChanged then sets the vane speed to 0.
    /// </summary>
    void OnSliderMouseUp(object sender, MouseEventArgs e)
    {
      // Load mode
      if (loadSwitch)
      {
        if (moduleForm.Settings8960.LdType == RaltaLia.LVDacEms.LVEmsCommon.LVEms8960.LoadType.Hydraulic)
        {
          trackBar.Value = 0;
        }
      }
    }

    /// <summary>
    /// Any status other than Start switches to Start, and Start switches to Stop.
    /// OnSettingsChanged's OpStatus case ties the button's Checked state to the stored status.
    /// </summary>
    void OnButtonStartStop(object sender, EventArgs e)
    {
      if ((RaltaLia.Settings.StartStopStatus)moduleForm.Settings8960["OpStatus"].Value != RaltaLia.Settings.StartStopStatus.Start)
        moduleForm.Settings8960["OpStatus"].Value = RaltaLia.Settings.StartStopStatus.Start;
      else
        moduleForm.Settings8960["OpStatus"].Value = RaltaLia.Settings.StartStopStatus.Stop;
    }

    /// <summary>
    /// Dispatches on the changed setting's name. A mode change (PSType, LdType) re-runs nearly the
    /// whole refresh chain, while value changes only resync the knob, the slider or the curve.
    /// Slider bounds are set before UpdateSliderValue, so the value lands inside the new
    /// Minimum..Maximum.
    /// </summary>
    private void OnSettingsChanged(Object sender, SettingEventArgs args)
		{
      LVModule module = RalneVan.GetApp().Module;
			RaltaLia.AcqInterfaces.IFactory acqFactory = module.AcqFactory;
      RaltaLia.LVDacEms.LVEmsCommon.IEmsDaiController ctrl = (RaltaLia.LVDacEms.LVEmsCommon.IEmsDaiController)acqFactory.GetMultiInstanceOf(typeof(RaltaLia.LVDacEms.LVEmsCommon.IEmsDaiController), 0);

			switch(args.Setting.Name)
			{
        case "OpStatus":
					// Mirrors the stored status onto the toggle, whether the change came from this
					// button, the overheat stop or elsewhere.
					buttonStartStop.Checked = ((StartStopStatus)settings["OpStatus"].Value == StartStopStatus.Start);
          break;

        case "ThermistorType":
          UpdateMeters();
          UpdateOverheat();
          UpdateKnobsAndMetersPosition();
          break;

        // A change of control source only changes which of the knob and slider groups is shown.
        case "VoltageCtrl":
        case "CurrentCtrl":
        case "SolarIrradianceCtrl":
        case "TorqueCtrl":
        case "SpeedCtrl":
        case "WindCtrl":
        case "VaneCtrl":
          UpdateKnob();
          UpdateSlide();
          break;

        case "PSType":
          switch (settings.PSType)
          {
            // Irradiance maps one-to-one onto the slider, with a tick every fifth of the span;
            // limits 0 and 1000 give ticks every 200.
            case RaltaLia.LVDacEms.LVEmsCommon.LVEms8960.PowerSupplyType.Solar:
              trackBar.Maximum = (int)settings["SpeIrradiance"].Up;
              trackBar.Minimum = (int)settings["SpeIrradiance"].Bottom;
              trackBar.TickFrequency = (trackBar.Maximum - trackBar.Minimum) / 5;
              break;
          }

          UpdateText();
          UpdateKnob();
          UpdateSlide();
          UpdateStartStopButton();
          UpdateKnobValue(settings.PSType);
          UpdateSliderValue(settings.PSType);
          UpdateMeters();
          UpdateOverheat();
          UpdateGraph();
          UpdateKnobsAndMetersPosition();
          break;

        case "LdType":
          switch (settings.LdType)
          {
            // Only wind turbine and hydraulic loads need new slider bounds; other load types keep
            // the slider's current bounds.
            case RaltaLia.LVDacEms.LVEmsCommon.LVEms8960.LoadType.Wind_Turbine:
              UpdateSliderParameters(settings.LdType);
              break;

            case RaltaLia.LVDacEms.LVEmsCommon.LVEms8960.LoadType.Hydraulic:
              UpdateSliderParameters(settings.LdType);
              break;
          }

          UpdateText();
          UpdateKnob();
          UpdateSlide();
          UpdateStartStopButton();
          UpdateKnobValue(settings.LdType);
          UpdateSliderValue(settings.LdType);
          UpdateMeters();
          UpdateOverheat();
          UpdateGraph();
          UpdateKnobsAndMetersPosition();
          break;

        case "MlType":
          UpdateMlGraph();
          break;

        case "MlFrictionTorque":
          UpdateMlGraph();
          break;

        // Changes to any load setpoint move the knob to the stored value without writing it back.
        case "MlInertia":
        case "SpPrimeMoverCW":
        case "SpPrimeMoverCCW":
        case "SpCSPrimeMoverCW":
        case "SpCSPrimeMoverCCW":
        case "SpSpeed4Quad":
        case "TqCTPrimeMoverCW":
        case "TqCTPrimeMoverCCW":
        case "SqFrictionCoeff":
        case "TqTorque2Quad":
          UpdateKnobValue(settings.LdType);
          break;

        // PRatio scales the friction curves in UpdateMlGraph; the knob is also resynced.
        case "PRatio":
          UpdateKnobValue(settings.LdType);
          UpdateMlGraph();
          break;

        // Hurricane turbines allow wind speeds up to 25. Every other type caps Up at 12 and pulls
        // a larger stored value down to 12, so it stays inside the slider bounds set just after.
        // Example: 18 under Hurricane becomes 12 on switching to another type.
        case "WtType":
          {
            switch (settings.WtType)
            {
              case LVEms8960.WindTurbineType.Hurricane:
                settings["WtWindSpeed"].Up = 25.0f;
                break;

              default:
                settings["WtWindSpeed"].Up = 12.0f;
                if ((float)settings["WtWindSpeed"].Value > 12.0f)
                {
                  settings["WtWindSpeed"].Value = 12.0f;
                }
                break;
            }
            UpdateSliderParameters(settings.LdType);
          }
          break;

        case "WtWindSpeed":
          UpdateSliderValue(settings.LdType);
          break;

        case "Voltage":
        case "VoltagePlus":
        case "VoltageNeg":
        case "Current":
        case "CurrentPlus":
        case "CurrentNeg":
        case "ACSourceVoltage":
        case "ACSource50HzVoltage":
        case "ACSource60HzVoltage":
          UpdateKnobValue(settings.PSType);
          break;

        case "SpeIrradiance":
          UpdateSliderValue(settings.PSType);
          break;
			}
		}

    #region Private methods
    /// <summary>
    /// Reads the Description attribute of the enum member through reflection; it returns the empty
    /// string when the member has none or more than one.
    /// </summary>
    private string GetMeterTypeDesc(MeterType mt)
    {
      System.Reflection.FieldInfo fi = mt.GetType().GetField(mt.ToString());
      DescriptionAttribute[] attributes = (DescriptionAttribute[])fi.GetCustomAttributes(typeof(DescriptionAttribute), false);
      if (attributes.Length == 1)
        return attributes[0].Description;
      return "";
    }

    /// <summary>
    /// ManualOnly hides the start/stop button and its label; UpdateKnobsAndMetersPosition still
    /// reserves their slot.
    /// </summary>
    private void UpdateStartStopButton()
    {
      if (settings.ManualOnly)
      {
        buttonStartStop.Visible = false;
        labelStartStop.Visible = false;
      }
      else
      {
        buttonStartStop.Visible = true;
        labelStartStop.Visible = true;
      }
    }

    /// <summary>
    /// The knob group starts hidden. It is shown only when the mode's type has a knob and its
    /// control setting (SpeedCtrl, TorqueCtrl, VoltageCtrl or CurrentCtrl) is Knob. ManualOnly
    /// keeps it hidden, and types with no case here, such as Wind_Turbine, Hydraulic or Solar,
    /// leave it hidden.
    /// </summary>
    private void UpdateKnob()
    {
      // Hide all control knobs
      ShowKnob(false);

      if (settings.ManualOnly)
        return;

      // Load mode
      if (settings.LoadSwitch)
      {
        switch (settings.LdType)
        {
          case LVEms8960.LoadType.Speed_Prime_Mover_CW:
          case LVEms8960.LoadType.Speed_Prime_Mover_CCW:
          case LVEms8960.LoadType.Speed_CS_Prime_Mover_CW:
          case LVEms8960.LoadType.Speed_CS_Prime_Mover_CCW:
          case LVEms8960.LoadType.Speed_4_Quadrant:
            if ((LVEms8960.KnobControl)settings["SpeedCtrl"].Value == LVEms8960.KnobControl.Knob)
              ShowKnob(true);
            break;

          case LVEms8960.LoadType.Torque_2_Quadrant:
          case LVEms8960.LoadType.Torque_CT_Prime_Mover_CCW:
          case LVEms8960.LoadType.Torque_CT_Prime_Mover_CW:
            if ((LVEms8960.KnobControl)settings["TorqueCtrl"].Value == LVEms8960.KnobControl.Knob)
              ShowKnob(true);
            break;
        }
      }
      // Power supply mode
      else
      {
        switch (settings.PSType)
        {
          case LVEms8960.PowerSupplyType.Voltage:
          case LVEms8960.PowerSupplyType.VoltageNeg:
          case LVEms8960.PowerSupplyType.VoltagePlus:
          case LVEms8960.PowerSupplyType.AC:
          case LVEms8960.PowerSupplyType.AC_50:
          case LVEms8960.PowerSupplyType.AC_60:
            if ((RaltaLia.LVDacEms.LVEmsCommon.LVEms8960.KnobControl)settings["VoltageCtrl"].Value == LVEms8960.KnobControl.Knob)
              ShowKnob(true);
            break;

          case LVEms8960.PowerSupplyType.Current:
          case LVEms8960.PowerSupplyType.CurrentNeg:
          case LVEms8960.PowerSupplyType.CurrentPlus:
            if ((RaltaLia.LVDacEms.LVEmsCommon.LVEms8960.KnobControl)settings["CurrentCtrl"].Value == LVEms8960.KnobControl.Knob)
              ShowKnob(true);
            break;
        }
      }
    }

    /// <summary>
    /// Resets the slider group to hidden and unlabelled, with the track back at its starting X of
    /// 46. It is then shown for a wind turbine, hydraulic load or solar supply whose control
    /// setting is Slider. The hydraulic layout moves the track to 60 to make room for the open,
    /// close and zero labels around it.
    /// </summary>
    private void UpdateSlide()
    {
      ShowSlide(false);
      labelOpenVane.Visible = false;
      labelCloseVane.Visible = false;
      labelZero.Visible = false;
      trackBar.Left = 46;

      // Load mode
      if (settings.LoadSwitch)
      {
        switch (settings.LdType)
        {
          case RaltaLia.LVDacEms.LVEmsCommon.LVEms8960.LoadType.Wind_Turbine:
            if ((RaltaLia.LVDacEms.LVEmsCommon.LVEms8960.SliderControl)settings["WindCtrl"].Value == LVEms8960.SliderControl.Slider)
              ShowSlide(true);
            break;

          case RaltaLia.LVDacEms.LVEmsCommon.LVEms8960.LoadType.Hydraulic:
            if ((RaltaLia.LVDacEms.LVEmsCommon.LVEms8960.SliderControl)settings["VaneCtrl"].Value == LVEms8960.SliderControl.Slider)
            {
              trackBar.Left = 60;
              labelOpenVane.Text = RaltaLia.Instruments.RalneVan.Resources.Translation.Strings.OpenVane;
              labelCloseVane.Text = RaltaLia.Instruments.RalneVan.Resources.Translation.Strings.CloseVane;
              labelOpenVane.Visible = true;
              labelCloseVane.Visible = true;
              labelZero.Visible = true;
              ShowSlide(true);
            }
            break;
        }
      }
      // Power supply mode
      else
      {
        switch (settings.PSType)
        {
          case LVEms8960.PowerSupplyType.Solar:
            {
              if ((RaltaLia.LVDacEms.LVEmsCommon.LVEms8960.SliderControl)settings["SolarIrradianceCtrl"].Value == LVEms8960.SliderControl.Slider)
                ShowSlide(true);
            }
            break;
        }
      }
    }

    /// <summary>
    /// The torque-speed group is shown only for a MachineSimulator load; every other state,
    /// power-supply mode included, hides it.
    /// </summary>
    private void UpdateGraph()
    {
      graphGroupBox.Visible = false;

      if (settings.LoadSwitch)
      {
        switch (settings.LdType)
        {
          case RaltaLia.LVDacEms.LVEmsCommon.LVEms8960.LoadType.MachineSimulator:
            graphGroupBox.Visible = true;
            break;
        }
      }
    }

    /// <summary>
    /// Only a PTC thermistor has the overheat indicator, shown in its off state. Other types hide
    /// both LEDs, which also removes the 84-pixel slot in UpdateKnobsAndMetersPosition.
    /// </summary>
    private void UpdateOverheat()
    {
      if ((RaltaLia.LVDacEms.LVEmsCommon.LVEms8960.ThermistorType)settings["ThermistorType"].Value == RaltaLia.LVDacEms.LVEmsCommon.LVEms8960.ThermistorType.PTC)
      {
        labelOverheat.Visible = true;
        pictureBoxLedOff.Visible = true;
        pictureBoxLedOn.Visible = false;
      }
      else
      {
        labelOverheat.Visible = false;
        pictureBoxLedOff.Visible = false;
        pictureBoxLedOn.Visible = false;
      }
    }
    /// <summary>
    /// Wind turbine: the track covers 10 × the WtWindSpeed limits so the slider moves in tenths;
    /// limits 0 and 12 give 0..120 with a tick every 13 (integer 120 / 9). Hydraulic: a fixed
    /// -100..100 track with a tick every 22, reset to the centre. That reset goes through the
    /// normal ValueChanged path, so it also zeroes the vane speed.
    /// </summary>
    private void UpdateSliderParameters(RaltaLia.LVDacEms.LVEmsCommon.LVEms8960.LoadType loadType)
    {
      switch (settings.LdType)
      {
        case RaltaLia.LVDacEms.LVEmsCommon.LVEms8960.LoadType.Wind_Turbine:
          {
            trackBar.Maximum = (int)((float)settings["WtWindSpeed"].Up * 10);
            trackBar.Minimum = (int)((float)settings["WtWindSpeed"].Bottom * 10);
            trackBar.TickFrequency = (trackBar.Maximum - trackBar.Minimum) / 9;
          }
          break;

        case RaltaLia.LVDacEms.LVEmsCommon.LVEms8960.LoadType.Hydraulic:
          {
            trackBar.Maximum = 100;
            trackBar.Minimum = -100;
            trackBar.TickFrequency = (trackBar.Maximum - trackBar.Minimum) / 9;
            trackBar.Value = 0;
          }
          break;
      }
    }

    /// <summary>
    /// Inverse of the wind-turbine mapping in OnSliderValueChanged: position = (value − Bottom) ×
    /// slider span / (Up − Bottom) + Minimum, truncated to int. Example: limits 0 and 12 on a
    /// 0..120 track put 6.0 at 60. Other load types leave the slider alone.
    /// </summary>
    private void UpdateSliderValue(RaltaLia.LVDacEms.LVEmsCommon.LVEms8960.LoadType loadType)
    {
      switch (loadType)
      {
        case RaltaLia.LVDacEms.LVEmsCommon.LVEms8960.LoadType.Wind_Turbine:
          {
            float range = (float)settings["WtWindSpeed"].Up - (float)settings["WtWindSpeed"].Bottom;               //Get range
            SetSliderNoEvent((int)(((float)settings["WtWindSpeed"].Value - (float)settings["WtWindSpeed"].Bottom) * SliderRange() / range + trackBar.Minimum));
          }
          break;
      }
    }

    /// <summary>
    /// The same inverse for solar irradiance, done in integer arithmetic: the product is formed
    /// before the division and any remainder is dropped.
    /// </summary>
    private void UpdateSliderValue(RaltaLia.LVDacEms.LVEmsCommon.LVEms8960.PowerSupplyType psType)
    {
      switch (psType)
      {
        case LVEms8960.PowerSupplyType.Solar:
          {
            int range = (int)settings["SpeIrradiance"].Up - (int)settings["SpeIrradiance"].Bottom;   //Get range
            SetSliderNoEvent((((int)settings["SpeIrradiance"].Value - (int)settings["SpeIrradiance"].Bottom) * SliderRange() / range) + trackBar.Minimum);
          }
          break;
      }
    }

    /// <summary>
    /// Inverse of OnKnobValueChanged: knob = (value − Bottom) × KnobRange / (Up − Bottom), mirrored
    /// for the CCW types as Min − knob + Max. Example: Bottom 0, Up 2000, value 500 gives 25, or 75
    /// for a CCW type, which OnKnobValueChanged turns back into 500. Load types without a case
    /// leave the knob where it is.
    /// </summary>
    private void UpdateKnobValue(RaltaLia.LVDacEms.LVEmsCommon.LVEms8960.LoadType loadType)
    {
      switch (loadType)
      {
        case RaltaLia.LVDacEms.LVEmsCommon.LVEms8960.LoadType.MachineSimulator:
          {
            float range = (float)settings["MlInertia"].Up - (float)settings["MlInertia"].Bottom;               //Get range
            SetKnobNoEvent(((float)settings["MlInertia"].Value - (float)settings["MlInertia"].Bottom) * KnobRange() / range);
          }
          break;

        case RaltaLia.LVDacEms.LVEmsCommon.LVEms8960.LoadType.Speed_Prime_Mover_CW:
          {
            float range = (float)settings["SpPrimeMoverCW"].Up - (float)settings["SpPrimeMoverCW"].Bottom;               //Get range
            SetKnobNoEvent(((float)settings["SpPrimeMoverCW"].Value - (float)settings["SpPrimeMoverCW"].Bottom) * KnobRange() / range);
          }
          break;

        case RaltaLia.LVDacEms.LVEmsCommon.LVEms8960.LoadType.Speed_Prime_Mover_CCW:
          {
            float range = (float)settings["SpPrimeMoverCCW"].Up - (float)settings["SpPrimeMoverCCW"].Bottom;               //Get range
            float knobValue = ((float)settings["SpPrimeMoverCCW"].Value - (float)settings["SpPrimeMoverCCW"].Bottom) * KnobRange() / range;
            SetKnobNoEvent(knobBtn.MinValue - knobValue + knobBtn.MaxValue);
          }
          break;

        case RaltaLia.LVDacEms.LVEmsCommon.LVEms8960.LoadType.Speed_CS_Prime_Mover_CW:
          {
            float range = (float)settings["SpCSPrimeMoverCW"].Up - (float)settings["SpCSPrimeMoverCW"].Bottom;               //Get range
            SetKnobNoEvent((((float)settings["SpCSPrimeMoverCW"].Value) - (float)settings["SpCSPrimeMoverCW"].Bottom) * KnobRange() / range);
          }
          break;

        case RaltaLia.LVDacEms.LVEmsCommon.LVEms8960.LoadType.Speed_CS_Prime_Mover_CCW:
          {
            float range = (float)settings["SpCSPrimeMoverCCW"].Up - (float)settings["SpCSPrimeMoverCCW"].Bottom;               //Get range
            float knobValue = ((float)settings["SpCSPrimeMoverCCW"].Value - (float)settings["SpCSPrimeMoverCCW"].Bottom) * KnobRange() / range;
            SetKnobNoEvent(knobBtn.MinValue - knobValue + knobBtn.MaxValue);
          }
          break;

        case RaltaLia.LVDacEms.LVEmsCommon.LVEms8960.LoadType.Speed_4_Quadrant:
          {
            float range = (float)settings["SpSpeed4Quad"].Up - (float)settings["SpSpeed4Quad"].Bottom;               //Get range
            SetKnobNoEvent(((float)settings["SpSpeed4Quad"].Value - (float)settings["SpSpeed4Quad"].Bottom) * KnobRange() / range);
          }
          break;

        case RaltaLia.LVDacEms.LVEmsCommon.LVEms8960.LoadType.Torque_CT_Prime_Mover_CW:
          {
            float range = (float)settings["TqCTPrimeMoverCW"].Up - (float)settings["TqCTPrimeMoverCW"].Bottom;               //Get range
            SetKnobNoEvent(((float)settings["TqCTPrimeMoverCW"].Value - (float)settings["TqCTPrimeMoverCW"].Bottom) * KnobRange() / range);
          }
          break;

        case RaltaLia.LVDacEms.LVEmsCommon.LVEms8960.LoadType.Torque_CT_Prime_Mover_CCW:
          {
            float range = (float)settings["TqCTPrimeMoverCCW"].Up - (float)settings["TqCTPrimeMoverCCW"].Bottom;               //Get range
            float knobValue = ((float)settings["TqCTPrimeMoverCCW"].Value - (float)settings["TqCTPrimeMoverCCW"].Bottom) * KnobRange() / range;
            SetKnobNoEvent(knobBtn.MinValue - knobValue + knobBtn.MaxValue);
          }
          break;

        case RaltaLia.LVDacEms.LVEmsCommon.LVEms8960.LoadType.Torque_2_Quadrant:
          {
            float range = (float)settings["TqTorque2Quad"].Up - (float)settings["TqTorque2Quad"].Bottom;               //Get range
            SetKnobNoEvent(((float)settings["TqTorque2Quad"].Value - (float)settings["TqTorque2Quad"].Bottom) * KnobRange() / range);
          }
          break;
      }
    }

    /// <summary>
    /// The same inverse for the supply setpoints. Only VoltageNeg and CurrentNeg are mirrored,
    /// matching OnKnobValueChanged, and Solar leaves the knob unchanged.
    /// </summary>
    private void UpdateKnobValue(RaltaLia.LVDacEms.LVEmsCommon.LVEms8960.PowerSupplyType psType)
    {
      switch (psType)
      {
        case RaltaLia.LVDacEms.LVEmsCommon.LVEms8960.PowerSupplyType.Voltage:
          {
            float range = (float)settings["Voltage"].Up - (float)settings["Voltage"].Bottom;               //Get range
            SetKnobNoEvent(((float)settings["Voltage"].Value - (float)settings["Voltage"].Bottom) * KnobRange() / range);
          }
          break;

        case RaltaLia.LVDacEms.LVEmsCommon.LVEms8960.PowerSupplyType.VoltagePlus:
          {
            float range = (float)settings["VoltagePlus"].Up - (float)settings["VoltagePlus"].Bottom;               //Get range
            SetKnobNoEvent(((float)settings["VoltagePlus"].Value - (float)settings["VoltagePlus"].Bottom) * KnobRange() / range);
          }
          break;

        case RaltaLia.LVDacEms.LVEmsCommon.LVEms8960.PowerSupplyType.VoltageNeg:
          {
            float range = (float)settings["VoltageNeg"].Up - (float)settings["VoltageNeg"].Bottom;               //Get range
            float knobValue = ((float)settings["VoltageNeg"].Value - (float)settings["VoltageNeg"].Bottom) * KnobRange() / range;
            SetKnobNoEvent(knobBtn.MinValue - knobValue + knobBtn.MaxValue);
          }
          break;

        case RaltaLia.LVDacEms.LVEmsCommon.LVEms8960.PowerSupplyType.Current:
          {
            float range = (float)settings["Current"].Up - (float)settings["Current"].Bottom;               //Get range
            SetKnobNoEvent(((float)settings["Current"].Value - (float)settings["Current"].Bottom) * KnobRange() / range);
          }
          break;

        case RaltaLia.LVDacEms.LVEmsCommon.LVEms8960.PowerSupplyType.CurrentPlus:
          {
            float range = (float)settings["CurrentPlus"].Up - (float)settings["CurrentPlus"].Bottom;               //Get range
            SetKnobNoEvent(((float)settings["CurrentPlus"].Value - (float)settings["CurrentPlus"].Bottom) * KnobRange() / range);
          }
          break;

        case RaltaLia.LVDacEms.LVEmsCommon.LVEms8960.PowerSupplyType.CurrentNeg:
          {
            float range = (float)settings["CurrentNeg"].Up - (float)settings["CurrentNeg"].Bottom;               //Get range
            float knobValue = ((float)settings["CurrentNeg"].Value - (float)settings["CurrentNeg"].Bottom) * KnobRange() / range;
            SetKnobNoEvent(knobBtn.MinValue - knobValue + knobBtn.MaxValue);
          }
          break;

        case RaltaLia.LVDacEms.LVEmsCommon.LVEms8960.PowerSupplyType.AC:
          {
            float range = (float)settings["ACSourceVoltage"].Up - (float)settings["ACSourceVoltage"].Bottom;               //Get range
            SetKnobNoEvent(((float)settings["ACSourceVoltage"].Value - (float)settings["ACSourceVoltage"].Bottom) * KnobRange() / range);
          }
          break;

        case RaltaLia.LVDacEms.LVEmsCommon.LVEms8960.PowerSupplyType.AC_50:
          {
            float range = (float)settings["ACSource50HzVoltage"].Up - (float)settings["ACSource50HzVoltage"].Bottom;               //Get range
            SetKnobNoEvent(((float)settings["ACSource50HzVoltage"].Value - (float)settings["ACSource50HzVoltage"].Bottom) * KnobRange() / range);
          }
          break;

        case RaltaLia.LVDacEms.LVEmsCommon.LVEms8960.PowerSupplyType.AC_60:
          {
            float range = (float)settings["ACSource60HzVoltage"].Up - (float)settings["ACSource60HzVoltage"].Bottom;               //Get range
            SetKnobNoEvent(((float)settings["ACSource60HzVoltage"].Value - (float)settings["ACSource60HzVoltage"].Bottom) * KnobRange() / range);
          }
          break;
      }
    }
    /// <summary>
    /// Uses fewer decimals as magnitude grows, so the readout keeps about four significant figures:
    /// 1234.5 gives "#0", 250 gives "#0.0", -42 gives "#0.00" and 3.2 gives "#0.000". A boundary
    /// value takes the coarser format, so exactly 1000 gives "#0".
    /// </summary>
    private string MeterPrecision(double val)
    {
      string precision;

      if (val >= 1000 || val <= -1000)
      {
        precision = "#0";
      }
      else if (val >= 100 || val <= -100)
      {
        precision = "#0.0";
      }
      else if (val >= 10 || val <= -10)
      {
        precision = "#0.00";
      }
      else
      {
        precision = "#0.000";
      }

      return precision;
    }
    /// <summary>
    /// Converts a torque into the units now selected: Metric or SI divide by 8.85, and the other
    /// systems multiply. Example: 17.7 becomes 2.0 on switching to Metric, and 2.0 becomes 17.7 on
    /// switching away.
    /// </summary>
    private double ConvertTorque(double value)
    {
      if ((units == RaltaLia.LVDacEms.LVEmsCommon.LVEmsGlobal.UnitsEnum.Metric) || (units == RaltaLia.LVDacEms.LVEmsCommon.LVEmsGlobal.UnitsEnum.SI))
      {
        return (value / 8.85);
      }
      else
        return (value * 8.85);
    }

    /// <summary>
    /// Divides by 746 when units is SI or English and multiplies otherwise; 1492 becomes 2.0 under
    /// SI, and 2.0 becomes 1492 under Metric.
    /// </summary>
    private double ConvertPower(double value)
    {
      if ((units == RaltaLia.LVDacEms.LVEmsCommon.LVEmsGlobal.UnitsEnum.SI) || (units == RaltaLia.LVDacEms.LVEmsCommon.LVEmsGlobal.UnitsEnum.English))
      {
        return (value / 746);
      }
      else
        return (value * 746);
    }

    /// <summary>
    /// Metric or SI apply (value − 32) / 1.8 and the other systems value × 1.8 + 32, so 212 becomes
    /// 100 and 100 becomes 212.
    /// </summary>
    private double ConvertTemperature(double value)
    {
      if ((units == RaltaLia.LVDacEms.LVEmsCommon.LVEmsGlobal.UnitsEnum.Metric) || (units == RaltaLia.LVDacEms.LVEmsCommon.LVEmsGlobal.UnitsEnum.SI))
      {
        return ((value - 32) / 1.8f);
      }
      else
        return (value * 1.8 + 32);
    }
    /// <summary>
    /// Hydraulic load layout. meter1 shows vane position read from the controller at call time
    /// rather than from data; meter2 shows speed data[1], meter3 torque data[2], meter4 power,
    /// meter5 accumulated energy and meter6 temperature. Power is speed × torque × 2π / 60, the
    /// factor that turns a per-minute rotation rate into radians per second; 1800 and 2 give about
    /// 377. Torque is converted outside Metric and SI, power outside Metric and MC, and energy
    /// integrates the unconverted power.
    /// </summary>
    private void SetMeterDataForHyd(float[] data)
    {
      LVModule module = RalneVan.GetApp().Module;
			RaltaLia.AcqInterfaces.IFactory acqFactory = module.AcqFactory;
			RaltaLia.LVDacEms.LVEmsCommon.IEmsDaiController ctrl = (RaltaLia.LVDacEms.LVEmsCommon.IEmsDaiController)acqFactory.GetMultiInstanceOf(typeof(RaltaLia.LVDacEms.LVEmsCommon.IEmsDaiController), 0);

      double val;
      double power = 0.0;
      
      meter1.Precision = "#0.0";
      meter1.Value =  ctrl.Get8960VanePosition();

      // Speed
      val = data[1];
      meter2.Precision = "#0";
      meter2.Value = val;

      // Torque
      if ((units == RaltaLia.LVDacEms.LVEmsCommon.LVEmsGlobal.UnitsEnum.Metric) || (units == RaltaLia.LVDacEms.LVEmsCommon.LVEmsGlobal.UnitsEnum.SI))
      {
        val = data[2];
        meter3.Precision = MeterPrecision(val);
        meter3.Value = val;
      }
      else
      {
        val = ConvertTorque(data[2]);
        meter3.Precision = MeterPrecision(val);
        meter3.Value = val;
      }

      // Power
      power = (data[1]* data[2] * 2 * Math.PI / 60.0);
      
      if ((units == RaltaLia.LVDacEms.LVEmsCommon.LVEmsGlobal.UnitsEnum.Metric) || (units == RaltaLia.LVDacEms.LVEmsCommon.LVEmsGlobal.UnitsEnum.MC))
      {
        meter4.Precision = MeterPrecision(power);
        meter4.Value = power;
      }
      else
      {
        val = ConvertPower(power);
        meter4.Precision = MeterPrecision(val);
        meter4.Value = val;
      }

      // Energy
      SetMeterEnergy(power, meter5);

      // Temperature
      SetMeterTemperature(data, meter6);
    }

    /// <summary>
    /// The same computation as the hydraulic writer, shifted one meter left: meter1 speed, meter2
    /// torque, meter3 power, meter4 energy, meter5 temperature, with no vane-position meter.
    /// </summary>
    private void SetMeterDataForLoad(float[] data)
    {
      LVModule module = RalneVan.GetApp().Module;
			RaltaLia.AcqInterfaces.IFactory acqFactory = module.AcqFactory;
			RaltaLia.LVDacEms.LVEmsCommon.IEmsDaiController ctrl = (RaltaLia.LVDacEms.LVEmsCommon.IEmsDaiController)acqFactory.GetMultiInstanceOf(typeof(RaltaLia.LVDacEms.LVEmsCommon.IEmsDaiController), 0);

      double val;
      double power = 0.0;

      // Speed
      val = data[1];
      meter1.Precision = "#0";
      meter1.Value = val;

      // Torque
      if ((units == RaltaLia.LVDacEms.LVEmsCommon.LVEmsGlobal.UnitsEnum.Metric) || (units == RaltaLia.LVDacEms.LVEmsCommon.LVEmsGlobal.UnitsEnum.SI))
      {
        val = data[2];
        meter2.Precision = MeterPrecision(val);
        meter2.Value = val;
      }
      else
      {
        val = ConvertTorque(data[2]);
        meter2.Precision = MeterPrecision(val);
        meter2.Value = val;
      }
      
      // Power
      power = (data[1]* data[2] * 2 * Math.PI / 60.0);
      if ((units == RaltaLia.LVDacEms.LVEmsCommon.LVEmsGlobal.UnitsEnum.Metric) || (units == RaltaLia.LVDacEms.LVEmsCommon.LVEmsGlobal.UnitsEnum.MC))
      {
        meter3.Precision = MeterPrecision(power);
        meter3.Value = power;
      }
      else
      {
        val = ConvertPower(power);
        meter3.Precision = MeterPrecision(val);
        meter3.Value = val;
      }

      // Energy
      SetMeterEnergy(power, meter4);

      // Temperature
      SetMeterTemperature(data, meter5);
    }

    /// <summary>
    /// The AC supply layout shows only temperature, on meter1, matching UpdatePSMeters.
    /// </summary>
    private void SetMeterDataForAC(float[] data)
    {
      // Temperature
      SetMeterTemperature(data, meter1);
    }

    /// <summary>
    /// DC supply layout: meter1 shows data[1], meter2 data[2], meter3 their product, meter4 the
    /// energy from that product and meter5 temperature. A non-zero data[6] flags overload and puts
    /// meter1 and meter3 in the HalfLed display state until an array arrives with it cleared.
    /// </summary>
    private void SetMeterDataForPS(float[] data)
    {
      LVModule module = RalneVan.GetApp().Module;
      RaltaLia.AcqInterfaces.IFactory acqFactory = module.AcqFactory;
      RaltaLia.LVDacEms.LVEmsCommon.IEmsDaiController ctrl = (RaltaLia.LVDacEms.LVEmsCommon.IEmsDaiController)acqFactory.GetMultiInstanceOf(typeof(RaltaLia.LVDacEms.LVEmsCommon.IEmsDaiController), 0);

      double val;
      double power = 0.0;

      bool overLoad = (data[6] != 0);

      // Voltage 
      if (meter1 != null)
      {
        val = data[1];
        meter1.Precision = MeterPrecision(val);
        meter1.Value = val;

        if (overLoad)
        {
          meter1.DisplayState = DisplayState.HalfLed;
        }
        else
        {
          meter1.DisplayState = DisplayState.Off;
        }
      }

      // Current
      if (meter2 != null)
      {
        if ((units == RaltaLia.LVDacEms.LVEmsCommon.LVEmsGlobal.UnitsEnum.Metric) || (units == RaltaLia.LVDacEms.LVEmsCommon.LVEmsGlobal.UnitsEnum.SI))
        {
          val = data[2];
          meter2.Precision = MeterPrecision(val);
          meter2.Value = val;
        }
        else
        {
          val = data[2];
          meter2.Precision = MeterPrecision(val);
          meter2.Value = val;
        }
      }

      // Power
      power = (data[1] * data[2]);
      meter3.Precision = MeterPrecision(power);
      meter3.Value = power;
      if (overLoad)
      {
        meter3.DisplayState = DisplayState.HalfLed;
      }
      else
      {
        meter3.DisplayState = DisplayState.Off;
      }

      // Energy
      SetMeterEnergy(power, meter4);

      // Temperature
      SetMeterTemperature(data, meter5);
    }

    /// <summary>
    /// Integrates power over the time since the previous call and adds it to the meter's current
    /// value. The meter itself is the accumulator, so setting its Value to 0 restarts the count.
    /// Elapsed ticks are turned into seconds and divided by 3600, giving power × hours. Example:
    /// power 100 over 5,000,000 ticks (0.5 s) adds 100 × 0.5 / 3600 ≈ 0.0139.
    /// </summary>
    private void SetMeterEnergy(double power, Meter meter)
    {
      long time;
      double energy = meter.Value;

      time = DateTime.Now.Ticks;
      double elapsed = (time - lastTime);
      this.lastTime = time;
      elapsed /= TimeSpan.TicksPerSecond;
      energy += power * elapsed / (3600);

      meter.Precision = MeterPrecision(energy);
      meter.Value = energy;
    }

    /// <summary>
    /// Disable shows nothing. A type that is neither Disable nor PTC looks up data[3] / 16 in
    /// LVEms8960.lutT1 (NTC_49) or lutT2, capped at index 255, and divides the entry by 16. It then
    /// converts for non-metric units and floors the result at 19.13, or 66.434 in imperial units.
    /// Example: data[3] = 2000 reads entry 125, and 5000 would be 312, capped to 255. PTC is
    /// treated as an on/off overheat input, not a reading.
    /// </summary>
    private void SetMeterTemperature(float[] data, Meter meter)
    {
      LVModule module = RalneVan.GetApp().Module;
		  RaltaLia.AcqInterfaces.IFactory acqFactory = module.AcqFactory;
		  RaltaLia.LVDacEms.LVEmsCommon.IEmsDaiController ctrl = (RaltaLia.LVDacEms.LVEmsCommon.IEmsDaiController)acqFactory.GetMultiInstanceOf(typeof(RaltaLia.LVDacEms.LVEmsCommon.IEmsDaiController), 0);

      if ((RaltaLia.LVDacEms.LVEmsCommon.LVEms8960.ThermistorType)settings["ThermistorType"].Value == RaltaLia.LVDacEms.LVEmsCommon.LVEms8960.ThermistorType.Disable)
      {
        return;
      }
      else if ((RaltaLia.LVDacEms.LVEmsCommon.LVEms8960.ThermistorType)settings["ThermistorType"].Value != RaltaLia.LVDacEms.LVEmsCommon.LVEms8960.ThermistorType.PTC)
      {
			  // data[3] is truncated to an int before the divide, so each table entry covers 16
			  // raw counts.
			  int lutIndex = (int)data[3]/16;

        if (lutIndex > 255)
          lutIndex = 255;

        double temp;
          
        if ((RaltaLia.LVDacEms.LVEmsCommon.LVEms8960.ThermistorType)settings["ThermistorType"].Value == RaltaLia.LVDacEms.LVEmsCommon.LVEms8960.ThermistorType.NTC_49)
          temp = LVEms8960.lutT1[lutIndex] / 16;
        else
          temp = LVEms8960.lutT2[lutIndex] / 16;

        if ((units == RaltaLia.LVDacEms.LVEmsCommon.LVEmsGlobal.UnitsEnum.Metric) || (units == RaltaLia.LVDacEms.LVEmsCommon.LVEmsGlobal.UnitsEnum.SI))
        {
          // Readings below the floor are raised to it, matching the DigitalValMin set just after.
          temp = (temp < 19.13)? 19.13: temp;
          meter.Precision = "#0";
          meter.Value = temp;
          meter.DigitalValMin = 19.13;
        }
        else
        {
          temp = ConvertTemperature(temp);
          temp = (temp < 66.434)? 66.434: temp;
          meter.Precision = "#0";
          meter.Value = temp;
          meter.DigitalValMin = 66.434;
        }
	    }
      else if (((RaltaLia.LVDacEms.LVEmsCommon.LVEms8960.ThermistorType)settings["ThermistorType"].Value == RaltaLia.LVDacEms.LVEmsCommon.LVEms8960.ThermistorType.PTC) && (data[3] > 100) && ((RaltaLia.Settings.StartStopStatus)moduleForm.Settings8960["OpStatus"].Value == RaltaLia.Settings.StartStopStatus.Start))
      {
        // A PTC input above 100 while running counts as overheat. The lit LED is shown, OpStatus
        // is set to Stop, the controller gets the Thermistor error type, and a modal warning
        // blocks until acknowledged. After that the off LED returns if the type is still PTC.
        // Because Start is required, later arrays do not re-trigger the warning once the stop has
        // taken effect.
        pictureBoxLedOff.Visible = false;
        pictureBoxLedOn.Visible = true;
        moduleForm.Settings8960["OpStatus"].Value = RaltaLia.Settings.StartStopStatus.Stop;
        ctrl.SetErrorType8960(RaltaLia.LVDacEms.LVEmsCommon.LVEmsGlobal.ErrorType.Thermistor);
        MessageBox.Show(RaltaLia.Instruments.RalneVan.Resources.Translation.Strings.MsgOverheat, RaltaLia.Instruments.RalneVan.Resources.Translation.Strings.Warning, MessageBoxButtons.OK, MessageBoxIcon.Warning);

        if ((RaltaLia.LVDacEms.LVEmsCommon.LVEms8960.ThermistorType)settings["ThermistorType"].Value == RaltaLia.LVDacEms.LVEmsCommon.LVEms8960.ThermistorType.PTC)
        {
          pictureBoxLedOff.Visible = true;
          pictureBoxLedOn.Visible = false;
        }
      }
    }

    /// <summary>
    /// Re-applies every translated caption, then picks the knob or slider group title from the
    /// active mode. Torque loads use a separate lbf resource key outside Metric and SI, and a group
    /// whose type has no case keeps its previous title.
    /// </summary>
    private void UpdateText()
    {
      Type stringType = typeof(RaltaLia.Instruments.RalneVan.Resources.Translation.Strings);

	    SetMachineParamText();
      metersGroupBox.SetPropertyFromResKey(stringType, "Meters", "Text");
      graphGroupBox.SetPropertyFromResKey(stringType, "TorqueSpeed", "Text");
      buttonEdit.SetPropertyFromResKey(stringType, "Edit", "Text");
      labelStartStop.SetPropertyFromResKey(stringType, "StartStop", "Text");
      knobBtn.SetPropertyFromResKey(stringType, "Min", "MinText");
      knobBtn.SetPropertyFromResKey(stringType, "Max", "MaxText");
      labelOverheat.SetPropertyFromResKey(stringType, "Overheat", "Text");

		  // Load mode
		  if (loadSwitch)
		  {
        switch (settings.LdType)
        {
          case RaltaLia.LVDacEms.LVEmsCommon.LVEms8960.LoadType.Speed_Prime_Mover_CW:
          case RaltaLia.LVDacEms.LVEmsCommon.LVEms8960.LoadType.Speed_Prime_Mover_CCW:
          case RaltaLia.LVDacEms.LVEmsCommon.LVEms8960.LoadType.Speed_CS_Prime_Mover_CW:
          case RaltaLia.LVDacEms.LVEmsCommon.LVEms8960.LoadType.Speed_CS_Prime_Mover_CCW:
          case RaltaLia.LVDacEms.LVEmsCommon.LVEms8960.LoadType.Speed_4_Quadrant:
            knobGroupBox.SetPropertyFromResKey(stringType, "SettingSpSpeedName", "Text");
            break;

          case RaltaLia.LVDacEms.LVEmsCommon.LVEms8960.LoadType.Torque_2_Quadrant:
          case RaltaLia.LVDacEms.LVEmsCommon.LVEms8960.LoadType.Torque_CT_Prime_Mover_CCW:
          case RaltaLia.LVDacEms.LVEmsCommon.LVEms8960.LoadType.Torque_CT_Prime_Mover_CW:
            if ((units == RaltaLia.LVDacEms.LVEmsCommon.LVEmsGlobal.UnitsEnum.Metric) || (units == RaltaLia.LVDacEms.LVEmsCommon.LVEmsGlobal.UnitsEnum.SI))
            {
              knobGroupBox.SetPropertyFromResKey(stringType, "SettingTqTorqueName", "Text");
            }
            else
              knobGroupBox.SetPropertyFromResKey(stringType, "SettingTqTorqueLbfName", "Text");
            break;

          case RaltaLia.LVDacEms.LVEmsCommon.LVEms8960.LoadType.MachineSimulator:
            knobGroupBox.SetPropertyFromResKey(stringType, "SettingMlInertiaName", "Text");
            break;

			    case RaltaLia.LVDacEms.LVEmsCommon.LVEms8960.LoadType.Wind_Turbine:
            slideGroupBox.SetPropertyFromResKey(stringType, "SettingWtWindSpeedName", "Text");
            break;

          case RaltaLia.LVDacEms.LVEmsCommon.LVEms8960.LoadType.Hydraulic:
            slideGroupBox.SetPropertyFromResKey(stringType, "HtVaneSpeed", "Text");
            break;
        }
      }
		  else // Power supply mode
		  {
        switch (settings.PSType)
        {
          case RaltaLia.LVDacEms.LVEmsCommon.LVEms8960.PowerSupplyType.Voltage:
          case RaltaLia.LVDacEms.LVEmsCommon.LVEms8960.PowerSupplyType.VoltagePlus:
          case RaltaLia.LVDacEms.LVEmsCommon.LVEms8960.PowerSupplyType.VoltageNeg:
          case RaltaLia.LVDacEms.LVEmsCommon.LVEms8960.PowerSupplyType.AC:
          case RaltaLia.LVDacEms.LVEmsCommon.LVEms8960.PowerSupplyType.AC_50:
          case RaltaLia.LVDacEms.LVEmsCommon.LVEms8960.PowerSupplyType.AC_60:
            knobGroupBox.SetPropertyFromResKey(stringType, "SettingVoltageName", "Text");
            break;

          case RaltaLia.LVDacEms.LVEmsCommon.LVEms8960.PowerSupplyType.Current:
          case RaltaLia.LVDacEms.LVEmsCommon.LVEms8960.PowerSupplyType.CurrentPlus:
          case RaltaLia.LVDacEms.LVEmsCommon.LVEms8960.PowerSupplyType.CurrentNeg:
            knobGroupBox.SetPropertyFromResKey(stringType, "SettingCurrentName", "Text");
            break;

          case RaltaLia.LVDacEms.LVEmsCommon.LVEms8960.PowerSupplyType.Solar:
            slideGroupBox.SetPropertyFromResKey(stringType, "SettingSpeIrradianceName", "Text");
            break;
        }
      }
    }
    /// <summary>
    /// la fonction met a jour le graph T/N avec les valeurs contenues dans le tableau
    /// ptList.
    /// </summary>
    private void DisplayGraphTN(float[,] ptList)
    {
      // Clearing first keeps a shorter table from leaving points of a longer one behind. Rows are
      // added in order, and Refresh repaints the whole panel, not only the graph.
      curveTN.ClearData();
      for(int i = 0; i < ptList.GetLength(0); i++)
      {
        curveTN.AddData(ptList[i,0], ptList[i,1]);
      }
      curveTN.DoDraw = true;
      this.Refresh();
    }

    /// <summary>
    /// Chooses the meter layout. ManualOnly hides the meters and the machine-parameter frame; load
    /// mode shows the frame and builds the load layout; power-supply mode hides the frame and
    /// builds the supply layout. SendSettingsForDataTableChanged runs in every case, after the
    /// meter types have changed.
    /// </summary>
    private void UpdateMeters()
   {
      RalneVan app = (RalneVan)LVApp.GetApp(typeof(RalneVan));

      if (settings.ManualOnly)
      {
        LVThreadSafe.Hide(groupBoxMachineParam);
        LVThreadSafe.Hide(labelMachineParam);
        metersGroupBox.Visible = false;
      }
      else if (loadSwitch)
      {
        LVThreadSafe.Show(groupBoxMachineParam);
        LVThreadSafe.Show(labelMachineParam);
        UpdateLdMeters();
      }
      else
      {
        LVThreadSafe.Hide(groupBoxMachineParam);
        LVThreadSafe.Hide(labelMachineParam);
        UpdatePSMeters();
      }

      app.SendSettingsForDataTableChanged();
    }

    /// <summary>
    /// Hides everything, then shows only what the supply type needs. An AC supply shows the group,
    /// 130 wide, only for a thermistor type that is neither Disable nor PTC, and then just meter1
    /// as temperature; otherwise the whole group stays hidden. DC supplies show voltage, current,
    /// power and energy on meter1 to meter4, plus temperature on meter5 when such a thermistor type
    /// is selected, which widens the group from 470 to 593.
    /// </summary>
    private void UpdatePSMeters()
    {
      Type stringType = (typeof(RaltaLia.Instruments.RalneVan.Resources.Translation.Strings));
      
      metersGroupBox.Visible = false;
      meter1.Visible = false;
      meter2.Visible = false;
      meter3.Visible = false;
      meter4.Visible = false;
      meter5.Visible = false;
      meter6.Visible = false;

      // AC source
      if ((moduleForm.Settings8960.PSType == RaltaLia.LVDacEms.LVEmsCommon.LVEms8960.PowerSupplyType.AC) || (moduleForm.Settings8960.PSType == LVEms8960.PowerSupplyType.AC_50) || (moduleForm.Settings8960.PSType == LVEms8960.PowerSupplyType.AC_60))
      {
        if (((RaltaLia.LVDacEms.LVEmsCommon.LVEms8960.ThermistorType)settings["ThermistorType"].Value != RaltaLia.LVDacEms.LVEmsCommon.LVEms8960.ThermistorType.Disable) && ((RaltaLia.LVDacEms.LVEmsCommon.LVEms8960.ThermistorType)settings["ThermistorType"].Value != RaltaLia.LVDacEms.LVEmsCommon.LVEms8960.ThermistorType.PTC))
        {
          metersGroupBox.Width = 130;
          metersGroupBox.Height = 173;
          metersGroupBox.Visible = true;
          if ((units == RaltaLia.LVDacEms.LVEmsCommon.LVEmsGlobal.UnitsEnum.Metric) || (units == RaltaLia.LVDacEms.LVEmsCommon.LVEmsGlobal.UnitsEnum.SI))
            meter1.MeterType = new LVMeterType(GetMeterTypeDesc(MeterType.Temperature), 0, new LV8960TemperatureFunction());
          else
            meter1.MeterType = new LVMeterType(GetMeterTypeDesc(MeterType.Temperature), 0, new LV8960TemperatureFunction(moduleForm.SettingsPanel.Units));
          meter1.Precision = "#0";
          meter1.DigitalValMin = 19.13;
          meter1.SetPropertyFromResKey(stringType, "Temperature", "Description");
          meter1.Visible = true;
        }
        return;
      }

      if (((RaltaLia.LVDacEms.LVEmsCommon.LVEms8960.ThermistorType)settings["ThermistorType"].Value != RaltaLia.LVDacEms.LVEmsCommon.LVEms8960.ThermistorType.Disable) && ((RaltaLia.LVDacEms.LVEmsCommon.LVEms8960.ThermistorType)settings["ThermistorType"].Value != RaltaLia.LVDacEms.LVEmsCommon.LVEms8960.ThermistorType.PTC))
        metersGroupBox.Width = 593;
      else
        metersGroupBox.Width = 470;

      metersGroupBox.Height = 173;
      metersGroupBox.Visible = true;

      // Voltage
      meter1.MeterType = new LVMeterType(GetMeterTypeDesc(MeterType.Voltage), 0, new LV8960VoltageFunction());
      meter1.Precision = "#0.0";
      meter1.DigitalValMin = -9999;
      meter1.SetPropertyFromResKey(stringType, "Voltage", "Description");
      meter1.Visible = true;

      // Current
      meter2.MeterType = new LVMeterType(GetMeterTypeDesc(MeterType.Current), 0, new LV8960CurrentFunction());
      meter2.Precision = "#0.00";
      meter2.DigitalValMin = -9999;
      meter2.SetPropertyFromResKey(stringType, "Current", "Description");
      meter2.Visible = true;

      // Power
      meter3.MeterType = new LVMeterType(GetMeterTypeDesc(MeterType.Power), 0, new LV8960PowerFunction());
      meter3.Precision = "#0.0";
      meter3.DigitalValMin = -9999;
      meter3.SetPropertyFromResKey(stringType, "Power", "Description");
      meter3.Visible = true;

      // Energy
      meter4.MeterType = new LVMeterType(GetMeterTypeDesc(MeterType.Energy), 0, new LV8960EnergyFunction());
      meter4.Precision = "#0.000";
      meter4.DigitalValMin = -9999;
      meter4.SetPropertyFromResKey(stringType, "Energy", "Description");
      meter4.Visible = true;

      if (((RaltaLia.LVDacEms.LVEmsCommon.LVEms8960.ThermistorType)settings["ThermistorType"].Value != RaltaLia.LVDacEms.LVEmsCommon.LVEms8960.ThermistorType.Disable) && ((RaltaLia.LVDacEms.LVEmsCommon.LVEms8960.ThermistorType)settings["ThermistorType"].Value != RaltaLia.LVDacEms.LVEmsCommon.LVEms8960.ThermistorType.PTC))
      {
        if ((units == RaltaLia.LVDacEms.LVEmsCommon.LVEmsGlobal.UnitsEnum.Metric) || (units == RaltaLia.LVDacEms.LVEmsCommon.LVEmsGlobal.UnitsEnum.SI))
          meter5.MeterType = new LVMeterType(GetMeterTypeDesc(MeterType.Temperature), 0, new LV8960TemperatureFunction());
        else
          meter5.MeterType = new LVMeterType(GetMeterTypeDesc(MeterType.Temperature), 0, new LV8960TemperatureFunction(moduleForm.SettingsPanel.Units));
        meter5.Precision = "#0";
        meter5.DigitalValMin = 19.13;
        meter5.SetPropertyFromResKey(stringType, "Temperature", "Description");
        meter5.Visible = true;
      }
    }

    /// <summary>
    /// The same pattern for load mode. Hydraulic uses six slots (vane position, speed, torque,
    /// power, energy, temperature) and a group 716 or 593 wide; other loads use five (speed,
    /// torque, power, energy, temperature) and 593 or 470, the smaller width when no temperature
    /// meter is shown. The machine-parameter frame is 16 narrower than the group in every case. The
    /// energy meter's Value is zeroed here, so any rebuild of the load meters restarts the energy
    /// count.
    /// </summary>
    private void UpdateLdMeters()
    {
      Type stringType = (typeof(RaltaLia.Instruments.RalneVan.Resources.Translation.Strings));    	

      metersGroupBox.Visible = false;
      meter1.Visible = false;
      meter2.Visible = false;
      meter3.Visible = false;
      meter4.Visible = false;
      meter5.Visible = false;
      meter6.Visible = false;

      // Hydraulic load
      if (moduleForm.Settings8960.LdType == RaltaLia.LVDacEms.LVEmsCommon.LVEms8960.LoadType.Hydraulic)
      {
        if (((RaltaLia.LVDacEms.LVEmsCommon.LVEms8960.ThermistorType)settings["ThermistorType"].Value != RaltaLia.LVDacEms.LVEmsCommon.LVEms8960.ThermistorType.Disable) && ((RaltaLia.LVDacEms.LVEmsCommon.LVEms8960.ThermistorType)settings["ThermistorType"].Value != RaltaLia.LVDacEms.LVEmsCommon.LVEms8960.ThermistorType.PTC))
        {
          metersGroupBox.Width = 716;
          groupBoxMachineParam.Width = 700;
        }
        else
        {
          metersGroupBox.Width = 593;
          groupBoxMachineParam.Width = 577;
        }

        metersGroupBox.Height = 173;
        metersGroupBox.Visible = true;

        // Vane position
        meter1.MeterType = new LVMeterType(GetMeterTypeDesc(MeterType.VanePosCommand), 0, new LV8960VanePositionFunction());
        meter1.Precision = "#0.0";
        meter1.DigitalValMin = -9999;
        meter1.SetPropertyFromResKey(stringType, "VanePosition", "Description");
        meter1.Visible = true;

        // Speed
        meter2.MeterType = new LVMeterType(GetMeterTypeDesc(MeterType.Speed), 0, new LV8960SpeedFunction());
        meter2.Precision = "#0";
        meter2.DigitalValMin = -9999;
        meter2.SetPropertyFromResKey(stringType, "Speed", "Description");
        meter2.Visible = true;

        // Torque
        if ((moduleForm.SettingsPanel.Units == (int)RaltaLia.LVDacEms.LVEmsCommon.LVEmsGlobal.UnitsEnum.SI) || (moduleForm.SettingsPanel.Units == (int)RaltaLia.LVDacEms.LVEmsCommon.LVEmsGlobal.UnitsEnum.Metric))
          meter3.MeterType = new LVMeterType(GetMeterTypeDesc(MeterType.Torque), 0, new LV8960TorqueFunction());
        else
          meter3.MeterType = new LVMeterType(GetMeterTypeDesc(MeterType.Torque), 0, new LV8960TorqueFunction(moduleForm.SettingsPanel.Units));
        meter3.Precision = "#0.00";
        meter3.DigitalValMin = -9999;
        meter3.SetPropertyFromResKey(stringType, "Torque", "Description");
        meter3.Visible = true;

        // Power
        if ((units == RaltaLia.LVDacEms.LVEmsCommon.LVEmsGlobal.UnitsEnum.Metric) || (units == RaltaLia.LVDacEms.LVEmsCommon.LVEmsGlobal.UnitsEnum.MC))
          meter4.MeterType = new LVMeterType(GetMeterTypeDesc(MeterType.Power), 0, new LV8960PowerFunction());
        else
          meter4.MeterType = new LVMeterType(GetMeterTypeDesc(MeterType.Power), 0, new LV8960PowerFunction(moduleForm.SettingsPanel.Units));
        meter4.Precision = "#0.0";
        meter4.DigitalValMin = -9999;
        meter4.SetPropertyFromResKey(stringType, "Power", "Description");
        meter4.Visible = true;

        meter5.MeterType = new LVMeterType(GetMeterTypeDesc(MeterType.Energy), 0, new LV8960EnergyFunction());
        meter5.Precision = "#0.000";
        meter5.DigitalValMin = -9999;
        meter5.Value = 0.0;
        meter5.SetPropertyFromResKey(stringType, "Energy", "Description");
        meter5.Visible = true;

        if (((RaltaLia.LVDacEms.LVEmsCommon.LVEms8960.ThermistorType)settings["ThermistorType"].Value != RaltaLia.LVDacEms.LVEmsCommon.LVEms8960.ThermistorType.Disable) && ((RaltaLia.LVDacEms.LVEmsCommon.LVEms8960.ThermistorType)settings["ThermistorType"].Value != RaltaLia.LVDacEms.LVEmsCommon.LVEms8960.ThermistorType.PTC))
        {
          if ((units == RaltaLia.LVDacEms.LVEmsCommon.LVEmsGlobal.UnitsEnum.Metric) || (units == RaltaLia.LVDacEms.LVEmsCommon.LVEmsGlobal.UnitsEnum.SI))
          {
            meter6.MeterType = new LVMeterType(GetMeterTypeDesc(MeterType.Temperature), 0, new LV8960TemperatureFunction());
            meter6.Precision = "#0";
            meter6.DigitalValMin = 19.13;
          }
          else
          {
            meter6.MeterType = new LVMeterType(GetMeterTypeDesc(MeterType.Temperature), 0, new LV8960TemperatureFunction(moduleForm.SettingsPanel.Units));
            meter6.Precision = "#0";
            meter6.DigitalValMin = 66.434;
          }
          meter6.SetPropertyFromResKey(stringType, "Temperature", "Description");
          meter6.Visible = true;
        }
        return;
      }

      if (((RaltaLia.LVDacEms.LVEmsCommon.LVEms8960.ThermistorType)settings["ThermistorType"].Value != RaltaLia.LVDacEms.LVEmsCommon.LVEms8960.ThermistorType.Disable) && ((RaltaLia.LVDacEms.LVEmsCommon.LVEms8960.ThermistorType)settings["ThermistorType"].Value != RaltaLia.LVDacEms.LVEmsCommon.LVEms8960.ThermistorType.PTC))
      {
        metersGroupBox.Width = 593;
        groupBoxMachineParam.Width = 577;
      }
      else
      {
        metersGroupBox.Width = 470;
        groupBoxMachineParam.Width = 454;
      }

      metersGroupBox.Height = 173;
      metersGroupBox.Visible = true;

      // Speed
      meter1.MeterType = new LVMeterType(GetMeterTypeDesc(MeterType.Speed), 0, new LV8960SpeedFunction());
      meter1.Precision = "#0";
      meter1.DigitalValMin = -9999;
      meter1.SetPropertyFromResKey(stringType, "Speed", "Description");
      meter1.Visible = true;

      // Torque
      if ((moduleForm.SettingsPanel.Units == (int)RaltaLia.LVDacEms.LVEmsCommon.LVEmsGlobal.UnitsEnum.SI) || (moduleForm.SettingsPanel.Units == (int)RaltaLia.LVDacEms.LVEmsCommon.LVEmsGlobal.UnitsEnum.Metric))
        meter2.MeterType = new LVMeterType(GetMeterTypeDesc(MeterType.Torque), 0, new LV8960TorqueFunction());
      else
        meter2.MeterType = new LVMeterType(GetMeterTypeDesc(MeterType.Torque), 0, new LV8960TorqueFunction(moduleForm.SettingsPanel.Units));
      meter2.Precision = "#0.00";
      meter2.DigitalValMin = -9999;
      meter2.SetPropertyFromResKey(stringType, "Torque", "Description");
      meter2.Visible = true;

      // Power
      if ((units == RaltaLia.LVDacEms.LVEmsCommon.LVEmsGlobal.UnitsEnum.Metric) || (units == RaltaLia.LVDacEms.LVEmsCommon.LVEmsGlobal.UnitsEnum.MC))
        meter3.MeterType = new LVMeterType(GetMeterTypeDesc(MeterType.Power), 0, new LV8960PowerFunction());
      else
        meter3.MeterType = new LVMeterType(GetMeterTypeDesc(MeterType.Power), 0, new LV8960PowerFunction(moduleForm.SettingsPanel.Units));
      meter3.Precision = "#0.0";
      meter3.DigitalValMin = -9999;
      meter3.SetPropertyFromResKey(stringType, "Power", "Description");
      meter3.Visible = true;

      meter4.MeterType = new LVMeterType(GetMeterTypeDesc(MeterType.Energy), 0, new LV8960EnergyFunction());
      meter4.Precision = "#0.000";
      meter4.DigitalValMin = -9999;
      meter4.Value = 0.0;
      meter4.SetPropertyFromResKey(stringType, "Energy", "Description");
      meter4.Visible = true;

      if (((RaltaLia.LVDacEms.LVEmsCommon.LVEms8960.ThermistorType)settings["ThermistorType"].Value != RaltaLia.LVDacEms.LVEmsCommon.LVEms8960.ThermistorType.Disable) && ((RaltaLia.LVDacEms.LVEmsCommon.LVEms8960.ThermistorType)settings["ThermistorType"].Value != RaltaLia.LVDacEms.LVEmsCommon.LVEms8960.ThermistorType.PTC))
      {
        if ((units == RaltaLia.LVDacEms.LVEmsCommon.LVEmsGlobal.UnitsEnum.Metric) || (units == RaltaLia.LVDacEms.LVEmsCommon.LVEmsGlobal.UnitsEnum.SI))
        {
          meter5.MeterType = new LVMeterType(GetMeterTypeDesc(MeterType.Temperature), 0, new LV8960TemperatureFunction());
          meter5.Precision = "#0";
          meter5.DigitalValMin = 19.13;
        }
        else
        {
          meter5.MeterType = new LVMeterType(GetMeterTypeDesc(MeterType.Temperature), 0, new LV8960TemperatureFunction(moduleForm.SettingsPanel.Units));
          meter5.Precision = "#0";
          meter5.DigitalValMin = 66.434;
        }
        meter5.SetPropertyFromResKey(stringType, "Temperature", "Description");
        meter5.Visible = true;
      }
    }

    /// <summary>
    /// Recomputes the mechanical load's torque-speed table, draws it and sends it to the
    /// controller. Torques are multiplied by the pulley factor and expressed as a percent of
    /// fullScaleTorque. Example: MlFrictionTorque 0.3 in Metric with P1to1 gives 0.3 × 1 / 3 × 100
    /// = 10, so flywheel points are +10 where column 0 is negative and −10 elsewhere; P0_5to1
    /// doubles that to ±20. The tables are rewritten in place and keep their last values.
    /// </summary>
    private void UpdateMlGraph()
    {
      LVModule module = RalneVan.GetApp().Module;
      RaltaLia.AcqInterfaces.IFactory acqFactory = module.AcqFactory;
      RaltaLia.LVDacEms.LVEmsCommon.IEmsDaiController ctrl = (RaltaLia.LVDacEms.LVEmsCommon.IEmsDaiController)acqFactory.GetMultiInstanceOf(typeof(RaltaLia.LVDacEms.LVEmsCommon.IEmsDaiController), 0);

      RaltaLia.LVDacEms.LVEmsCommon.LVEms8960.PulleyRatio pRatio
        = (RaltaLia.LVDacEms.LVEmsCommon.LVEms8960.PulleyRatio)settings["PRatio"].Value;

      // These defaults stay in force when the units or the pulley ratio match none of the cases
      // below.
      float ratio = 1.0f;
      float fullScaleTorque = 3.0f;

      switch (units)
      {
        case RaltaLia.LVDacEms.LVEmsCommon.LVEmsGlobal.UnitsEnum.Metric:
        case RaltaLia.LVDacEms.LVEmsCommon.LVEmsGlobal.UnitsEnum.SI:
          fullScaleTorque = 3.0f;
          break;

        case RaltaLia.LVDacEms.LVEmsCommon.LVEmsGlobal.UnitsEnum.MC:
        case RaltaLia.LVDacEms.LVEmsCommon.LVEmsGlobal.UnitsEnum.English:
          fullScaleTorque = 3.0f * 8.85f;
          break;
      }

      switch (pRatio)
      {
        case RaltaLia.LVDacEms.LVEmsCommon.LVEms8960.PulleyRatio.P0_5to1:
          ratio = 2.0f;
          break;

        case RaltaLia.LVDacEms.LVEmsCommon.LVEms8960.PulleyRatio.P1to1:
          ratio = 1.0f;
          break;

        case RaltaLia.LVDacEms.LVEmsCommon.LVEms8960.PulleyRatio.P1_33to1:
          ratio = 0.75f;
          break;
      }


      switch ((RaltaLia.LVDacEms.LVEmsCommon.LVEms8960.MechanicalLoadType)settings["MlType"].Value)
      {
        case RaltaLia.LVDacEms.LVEmsCommon.LVEms8960.MechanicalLoadType.FlyWheel:
          {
            // Column 0's sign picks the sign of column 1, so the value is always opposite in sign
            // to column 0.
            for (int i = 0; i < ptFlyWheel.GetLength(0); i++)
            {
              if (ptFlyWheel[i, 0] < 0)
              {
                ptFlyWheel[i, 1] = (float)settings["MlFrictionTorque"].Value * ratio / fullScaleTorque * 100.0f;
              }
              else
              {
                ptFlyWheel[i, 1] = -(float)settings["MlFrictionTorque"].Value * ratio / fullScaleTorque * 100.0f;
              }
            }

            // Each case sends the same array it draws, so the graph and the controller get
            // identical points.
            DisplayGraphTN(ptFlyWheel);
            ctrl.Set8960MlTNCurve(ptFlyWheel);
          }
          break;
        case RaltaLia.LVDacEms.LVEmsCommon.LVEms8960.MechanicalLoadType.UserDefined:
          {
            // Until a curve has been saved, the user-defined table is a flat ±0.05 friction line;
            // with Metric and P1to1 that is ±1.667 percent.
            if (!userDefinedCurveSaved)
            {
              for (int i = 0; i < ptUserDefined.GetLength(0); i++)
              {
                if (ptUserDefined[i, 0] < 0)
                {
                  ptUserDefined[i, 1] = 0.05f * ratio / fullScaleTorque * 100.0f;
                }
                else
                {
                  ptUserDefined[i, 1] = -0.05f * ratio / fullScaleTorque * 100.0f;
                }
              }
            }

            DisplayGraphTN(ptUserDefined);
            ctrl.Set8960MlTNCurve(ptUserDefined);
          }
          break;

        case RaltaLia.LVDacEms.LVEmsCommon.LVEms8960.MechanicalLoadType.Fan:
          {
            DisplayGraphTN(ptFan);
            ctrl.Set8960MlTNCurve(ptFan);
          }
          break;

        case RaltaLia.LVDacEms.LVEmsCommon.LVEms8960.MechanicalLoadType.Grinder:
          {
            if ((acNetwork == RaltaLia.LVDacEms.LVEmsCommon.LVEmsGlobal.ACNetwork.AC120v60hz) || (acNetwork == RaltaLia.LVDacEms.LVEmsCommon.LVEmsGlobal.ACNetwork.AC220v60hz))
            {
              DisplayGraphTN(ptGrinder60);
              ctrl.Set8960MlTNCurve(ptGrinder60);
            }
            else
            {
              DisplayGraphTN(ptGrinder);
              ctrl.Set8960MlTNCurve(ptGrinder);
            }
          }
          break;

        case RaltaLia.LVDacEms.LVEmsCommon.LVEms8960.MechanicalLoadType.Conveyor:
          {
            for (int i = 0; i < ptConveyor.GetLength(0); i++)
            {
              if (ptConveyor[i, 0] < 0)
              {
                ptConveyor[i, 1] = (float)settings["MlFrictionTorque"].Value * ratio / fullScaleTorque * 100.0f;
              }
              else
              {
                ptConveyor[i, 1] = -(float)settings["MlFrictionTorque"].Value * ratio / fullScaleTorque * 100.0f;
              }
            }

            DisplayGraphTN(ptConveyor);
            ctrl.Set8960MlTNCurve(ptConveyor);
          }
          break;

        case RaltaLia.LVDacEms.LVEmsCommon.LVEms8960.MechanicalLoadType.Calander:
          {
            DisplayGraphTN(ptCalender);
            ctrl.Set8960MlTNCurve(ptCalender);
          }
          break;

        case RaltaLia.LVDacEms.LVEmsCommon.LVEms8960.MechanicalLoadType.Crane:
          {
            // Unlike the flywheel and conveyor, every crane point gets the same positive value,
            // whatever the sign of column 0.
            for (int i = 0; i < ptCrane.GetLength(0); i++)
            {
              ptCrane[i, 1] = (float)settings["MlFrictionTorque"].Value * ratio / fullScaleTorque * 100.0f;
            }

            DisplayGraphTN(ptCrane);
            ctrl.Set8960MlTNCurve(ptCrane);
          }
          break;

        // Any other MlType falls back to the flywheel table as last computed.
        default:
          {
            DisplayGraphTN(ptFlyWheel);
            ctrl.Set8960MlTNCurve(ptFlyWheel);
            break;
          }
      }
    }
    #endregion

    #region Component Designer generated code
    /// <summary>
    /// Creates and places the child controls. The knob runs 0 to 100, which the knob mappings
    /// assume. The slider starts at 0 to 1000 until a mode sets its bounds. The refresh buttons
    /// carry their command names in Tag. The groups anchor bottom-left, and Load is wired to
    /// OnLoad.
    /// </summary>
    private void InitializeComponent()
    {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RalneVanGraphicPanel));
      this.knobGroupBox = new RaltaLia.Windows.Forms.LVGroupBox();
      this.knobBtn = new RaltaLia.Windows.Forms.LVKnobBtn();
      this.labelStartStop = new RaltaLia.Windows.Forms.LVLabel();
      this.metersGroupBox = new RaltaLia.Windows.Forms.LVGroupBox();
      this.labelMachineParam = new RaltaLia.Windows.Forms.LVLabel();
      this.contRefreshButton = new RaltaLia.Windows.Forms.LVCheckBox();
      this.refreshButton = new RaltaLia.Windows.Forms.LVCheckBox();
      this.meter6 = new RaltaLia.Windows.Forms.Meter();
      this.meter5 = new RaltaLia.Windows.Forms.Meter();
      this.meter4 = new RaltaLia.Windows.Forms.Meter();
      this.meter1 = new RaltaLia.Windows.Forms.Meter();
      this.meter2 = new RaltaLia.Windows.Forms.Meter();
      this.meter3 = new RaltaLia.Windows.Forms.Meter();
      this.groupBoxMachineParam = new System.Windows.Forms.Panel();
      this.slideGroupBox = new RaltaLia.Windows.Forms.LVGroupBox();
      this.labelZero = new RaltaLia.Windows.Forms.LVLabel();
      this.labelCloseVane = new RaltaLia.Windows.Forms.LVLabel();
      this.labelOpenVane = new RaltaLia.Windows.Forms.LVLabel();
      this.trackBar = new System.Windows.Forms.TrackBar();
      this.graphicTN = new RaltaLia.Windows.Forms.LVGraphicPanel();
      this.graphGroupBox = new RaltaLia.Windows.Forms.LVGroupBox();
      this.buttonEdit = new RaltaLia.Windows.Forms.LVButton();
      this.buttonStartStop = new RaltaLia.Windows.Forms.LVCheckBox();
      this.pictureBoxLedOn = new System.Windows.Forms.PictureBox();
      this.pictureBoxLedOff = new System.Windows.Forms.PictureBox();
      this.labelOverheat = new RaltaLia.Windows.Forms.LVLabel();
      this.knobGroupBox.SuspendLayout();
      this.metersGroupBox.SuspendLayout();
      this.slideGroupBox.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.trackBar)).BeginInit();
      this.graphGroupBox.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.pictureBoxLedOn)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.pictureBoxLedOff)).BeginInit();
      this.SuspendLayout();
      // 
      // knobGroupBox
      // 
      this.knobGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
      this.knobGroupBox.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
      this.knobGroupBox.Controls.Add(this.knobBtn);
      this.knobGroupBox.Location = new System.Drawing.Point(9, 1);
      this.knobGroupBox.Margin = new System.Windows.Forms.Padding(0);
      this.knobGroupBox.Name = "knobGroupBox";
      this.knobGroupBox.Padding = new System.Windows.Forms.Padding(0);
      this.knobGroupBox.Size = new System.Drawing.Size(120, 173);
      this.knobGroupBox.TabIndex = 1;
      this.knobGroupBox.TabStop = false;
      this.knobGroupBox.Text = "Title tres long qui depasse les limites";
      this.knobGroupBox.VisibleChanged += new System.EventHandler(this.OnKnobGroupBoxVisibleChanged);
      // 
      // knobBtn
      // 
      this.knobBtn.BackColor = System.Drawing.Color.Transparent;
      this.knobBtn.DragType = RaltaLia.Windows.Forms.DragType.Circular;
      this.knobBtn.FineStep = 1F;
      this.knobBtn.Invert = false;
      this.knobBtn.Location = new System.Drawing.Point(3, 30);
      this.knobBtn.MaxAngle = 3630F;
      this.knobBtn.MaxText = "Max";
      this.knobBtn.MaxValue = 100F;
      this.knobBtn.MinAngle = 30F;
      this.knobBtn.MinText = "Min";
      this.knobBtn.MinValue = 0F;
      this.knobBtn.Name = "knobBtn";
      this.knobBtn.Radius = 50F;
      this.knobBtn.ShowArrows = true;
      this.knobBtn.Size = new System.Drawing.Size(112, 143);
      this.knobBtn.TabIndex = 0;
      this.knobBtn.TextFont = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.knobBtn.ThickMarkDegre = 30F;
      this.knobBtn.ThickMarkVisible = true;
      this.knobBtn.Value = 0F;
      this.knobBtn.ValueChanged += new RaltaLia.Windows.Forms.KnobButtonChanged(this.OnKnobValueChanged);
      // 
      // labelStartStop
      // 
      this.labelStartStop.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
      this.labelStartStop.Location = new System.Drawing.Point(132, 33);
      this.labelStartStop.Name = "labelStartStop";
      this.labelStartStop.Size = new System.Drawing.Size(84, 34);
      this.labelStartStop.TabIndex = 4;
      this.labelStartStop.Text = "Start/Stop";
      this.labelStartStop.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
      // 
      // metersGroupBox
      // 
      this.metersGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
      this.metersGroupBox.Controls.Add(this.labelMachineParam);
      this.metersGroupBox.Controls.Add(this.contRefreshButton);
      this.metersGroupBox.Controls.Add(this.refreshButton);
      this.metersGroupBox.Controls.Add(this.meter6);
      this.metersGroupBox.Controls.Add(this.meter5);
      this.metersGroupBox.Controls.Add(this.meter4);
      this.metersGroupBox.Controls.Add(this.meter1);
      this.metersGroupBox.Controls.Add(this.meter2);
      this.metersGroupBox.Controls.Add(this.meter3);
      this.metersGroupBox.Controls.Add(this.groupBoxMachineParam);
      this.metersGroupBox.Location = new System.Drawing.Point(216, 1);
      this.metersGroupBox.Name = "metersGroupBox";
      this.metersGroupBox.Size = new System.Drawing.Size(719, 173);
      this.metersGroupBox.TabIndex = 6;
      this.metersGroupBox.TabStop = false;
      this.metersGroupBox.Text = "Meters";
      // 
      // labelMachineParam
      // 
      this.labelMachineParam.AutoSize = true;
      this.labelMachineParam.Location = new System.Drawing.Point(214, 46);
      this.labelMachineParam.Name = "labelMachineParam";
      this.labelMachineParam.Size = new System.Drawing.Size(165, 13);
      this.labelMachineParam.TabIndex = 4;
      this.labelMachineParam.Text = "Parameters of machine under test";
      this.labelMachineParam.TextAlign = System.Drawing.ContentAlignment.TopCenter;
      // 
      // contRefreshButton
      // 
      this.contRefreshButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
      this.contRefreshButton.Appearance = System.Windows.Forms.Appearance.Button;
      this.contRefreshButton.Image = ((System.Drawing.Image)(resources.GetObject("contRefreshButton.Image")));
      this.contRefreshButton.Location = new System.Drawing.Point(30, 24);
      this.contRefreshButton.Margin = new System.Windows.Forms.Padding(0);
      this.contRefreshButton.Name = "contRefreshButton";
      this.contRefreshButton.Size = new System.Drawing.Size(24, 23);
      this.contRefreshButton.TabIndex = 1;
      this.contRefreshButton.Tag = "View.ContinuousRefresh";
      this.contRefreshButton.UseVisualStyleBackColor = true;
      this.contRefreshButton.Click += new System.EventHandler(this.OnContRefreshClick);
      // 
      // refreshButton
      // 
      this.refreshButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
      this.refreshButton.Appearance = System.Windows.Forms.Appearance.Button;
      this.refreshButton.Image = ((System.Drawing.Image)(resources.GetObject("refreshButton.Image")));
      this.refreshButton.Location = new System.Drawing.Point(6, 24);
      this.refreshButton.Margin = new System.Windows.Forms.Padding(0);
      this.refreshButton.Name = "refreshButton";
      this.refreshButton.Size = new System.Drawing.Size(24, 23);
      this.refreshButton.TabIndex = 0;
      this.refreshButton.Tag = "View.Refresh";
      this.refreshButton.UseVisualStyleBackColor = true;
      this.refreshButton.Click += new System.EventHandler(this.OnRefreshClick);
      // 
      // meter6
      // 
      this.meter6.Active = true;
      this.meter6.AllowDrop = true;
      this.meter6.AnalogRange = RaltaLia.Windows.Forms.Meter.Range.OneA;
      this.meter6.AnalogValue = 0D;
      this.meter6.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
      this.meter6.Clipping = false;
      this.meter6.Description = "PQS1 (E1,I1)";
      this.meter6.DigitalValMax = 9999D;
      this.meter6.DigitalValMin = -9999D;
      this.meter6.DisplayState = RaltaLia.Windows.Forms.DisplayState.Off;
      this.meter6.DisplayType = RaltaLia.Windows.Forms.DeviceType.Digital;
      this.meter6.IsEditable = true;
      this.meter6.IsMeteringEms = false;
      this.meter6.Location = new System.Drawing.Point(588, 60);
      this.meter6.MeterFunction = "lvButton1";
      this.meter6.MeterName = "S1";
      this.meter6.MeterType = null;
      this.meter6.Name = "meter6";
      this.meter6.Precision = "#0.0";
      this.meter6.Size = new System.Drawing.Size(117, 101);
      this.meter6.TabIndex = 6;
      this.meter6.Value = 0D;
      // 
      // meter5
      // 
      this.meter5.Active = true;
      this.meter5.AllowDrop = true;
      this.meter5.AnalogRange = RaltaLia.Windows.Forms.Meter.Range.OneA;
      this.meter5.AnalogValue = 0D;
      this.meter5.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
      this.meter5.Clipping = false;
      this.meter5.Description = "PQS1 (E1,I1)";
      this.meter5.DigitalValMax = 9999D;
      this.meter5.DigitalValMin = -9999D;
      this.meter5.DisplayState = RaltaLia.Windows.Forms.DisplayState.Off;
      this.meter5.DisplayType = RaltaLia.Windows.Forms.DeviceType.Digital;
      this.meter5.IsEditable = true;
      this.meter5.IsMeteringEms = false;
      this.meter5.Location = new System.Drawing.Point(469, 60);
      this.meter5.MeterFunction = "lvButton1";
      this.meter5.MeterName = "S1";
      this.meter5.MeterType = null;
      this.meter5.Name = "meter5";
      this.meter5.Precision = "#0.0";
      this.meter5.Size = new System.Drawing.Size(113, 101);
      this.meter5.TabIndex = 6;
      this.meter5.Value = 0D;
      // 
      // meter4
      // 
      this.meter4.Active = true;
      this.meter4.AllowDrop = true;
      this.meter4.AnalogRange = RaltaLia.Windows.Forms.Meter.Range.OneA;
      this.meter4.AnalogValue = 0D;
      this.meter4.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
      this.meter4.Clipping = false;
      this.meter4.Description = "PQS1 (E1,I1)";
      this.meter4.DigitalValMax = 9999D;
      this.meter4.DigitalValMin = -9999D;
      this.meter4.DisplayState = RaltaLia.Windows.Forms.DisplayState.Off;
      this.meter4.DisplayType = RaltaLia.Windows.Forms.DeviceType.Digital;
      this.meter4.IsEditable = true;
      this.meter4.IsMeteringEms = false;
      this.meter4.Location = new System.Drawing.Point(355, 60);
      this.meter4.MeterFunction = "lvButton1";
      this.meter4.MeterName = "S1";
      this.meter4.MeterType = null;
      this.meter4.Name = "meter4";
      this.meter4.Precision = "#0.0";
      this.meter4.Size = new System.Drawing.Size(108, 101);
      this.meter4.TabIndex = 6;
      this.meter4.Value = 0D;
      // 
      // meter1
      // 
      this.meter1.Active = true;
      this.meter1.AllowDrop = true;
      this.meter1.AnalogRange = RaltaLia.Windows.Forms.Meter.Range.OneA;
      this.meter1.AnalogValue = 0D;
      this.meter1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
      this.meter1.Clipping = false;
      this.meter1.Description = "PQS1 (E1,I1)";
      this.meter1.DigitalValMax = 9999D;
      this.meter1.DigitalValMin = -9999D;
      this.meter1.DisplayState = RaltaLia.Windows.Forms.DisplayState.Off;
      this.meter1.DisplayType = RaltaLia.Windows.Forms.DeviceType.Digital;
      this.meter1.IsEditable = true;
      this.meter1.IsMeteringEms = false;
      this.meter1.Location = new System.Drawing.Point(13, 60);
      this.meter1.MeterFunction = "lvButton1";
      this.meter1.MeterName = "S1";
      this.meter1.MeterType = null;
      this.meter1.Name = "meter1";
      this.meter1.Precision = "#0.0";
      this.meter1.Size = new System.Drawing.Size(108, 101);
      this.meter1.TabIndex = 6;
      this.meter1.Value = 0D;
      // 
      // meter2
      // 
      this.meter2.Active = true;
      this.meter2.AllowDrop = true;
      this.meter2.AnalogRange = RaltaLia.Windows.Forms.Meter.Range.OneA;
      this.meter2.AnalogValue = 0D;
      this.meter2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
      this.meter2.Clipping = false;
      this.meter2.Description = "PQS1 (E1,I1)";
      this.meter2.DigitalValMax = 9999D;
      this.meter2.DigitalValMin = -9999D;
      this.meter2.DisplayState = RaltaLia.Windows.Forms.DisplayState.Off;
      this.meter2.DisplayType = RaltaLia.Windows.Forms.DeviceType.Digital;
      this.meter2.IsEditable = true;
      this.meter2.IsMeteringEms = false;
      this.meter2.Location = new System.Drawing.Point(127, 60);
      this.meter2.MeterFunction = "lvButton1";
      this.meter2.MeterName = "S1";
      this.meter2.MeterType = null;
      this.meter2.Name = "meter2";
      this.meter2.Precision = "#0.0";
      this.meter2.Size = new System.Drawing.Size(108, 101);
      this.meter2.TabIndex = 6;
      this.meter2.Value = 0D;
      // 
      // meter3
      // 
      this.meter3.Active = true;
      this.meter3.AllowDrop = true;
      this.meter3.AnalogRange = RaltaLia.Windows.Forms.Meter.Range.OneA;
      this.meter3.AnalogValue = 0D;
      this.meter3.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
      this.meter3.Clipping = false;
      this.meter3.Description = "PQS1 (E1,I1)";
      this.meter3.DigitalValMax = 9999D;
      this.meter3.DigitalValMin = -9999D;
      this.meter3.DisplayState = RaltaLia.Windows.Forms.DisplayState.Off;
      this.meter3.DisplayType = RaltaLia.Windows.Forms.DeviceType.Digital;
      this.meter3.IsEditable = true;
      this.meter3.IsMeteringEms = false;
      this.meter3.Location = new System.Drawing.Point(241, 60);
      this.meter3.MeterFunction = "lvButton1";
      this.meter3.MeterName = "S1";
      this.meter3.MeterType = null;
      this.meter3.Name = "meter3";
      this.meter3.Precision = "#0.0";
      this.meter3.Size = new System.Drawing.Size(108, 101);
      this.meter3.TabIndex = 6;
      this.meter3.Value = 0D;
      // 
      // groupBoxMachineParam
      // 
      this.groupBoxMachineParam.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
      this.groupBoxMachineParam.Location = new System.Drawing.Point(10, 54);
      this.groupBoxMachineParam.Name = "groupBoxMachineParam";
      this.groupBoxMachineParam.Size = new System.Drawing.Size(703, 113);
      this.groupBoxMachineParam.TabIndex = 5;
      // 
      // slideGroupBox
      // 
      this.slideGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
      this.slideGroupBox.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
      this.slideGroupBox.Controls.Add(this.labelZero);
      this.slideGroupBox.Controls.Add(this.labelCloseVane);
      this.slideGroupBox.Controls.Add(this.labelOpenVane);
      this.slideGroupBox.Controls.Add(this.trackBar);
      this.slideGroupBox.Location = new System.Drawing.Point(938, 1);
      this.slideGroupBox.Margin = new System.Windows.Forms.Padding(0);
      this.slideGroupBox.Name = "slideGroupBox";
      this.slideGroupBox.Padding = new System.Windows.Forms.Padding(0);
      this.slideGroupBox.Size = new System.Drawing.Size(120, 173);
      this.slideGroupBox.TabIndex = 8;
      this.slideGroupBox.TabStop = false;
      this.slideGroupBox.Text = "Title tres long qui depasse les limites";
      this.slideGroupBox.VisibleChanged += new System.EventHandler(this.OnSlideGroupBoxVisibleChanged);
      // 
      // labelZero
      // 
      this.labelZero.AutoSize = true;
      this.labelZero.Location = new System.Drawing.Point(32, 85);
      this.labelZero.Name = "labelZero";
      this.labelZero.Size = new System.Drawing.Size(13, 13);
      this.labelZero.TabIndex = 3;
      this.labelZero.Text = "0";
      // 
      // labelCloseVane
      // 
      this.labelCloseVane.AutoSize = true;
      this.labelCloseVane.Location = new System.Drawing.Point(3, 131);
      this.labelCloseVane.Name = "labelCloseVane";
      this.labelCloseVane.Size = new System.Drawing.Size(47, 13);
      this.labelCloseVane.TabIndex = 2;
      this.labelCloseVane.Text = "lvLabel1";
      // 
      // labelOpenVane
      // 
      this.labelOpenVane.AutoSize = true;
      this.labelOpenVane.Location = new System.Drawing.Point(3, 34);
      this.labelOpenVane.Name = "labelOpenVane";
      this.labelOpenVane.Size = new System.Drawing.Size(47, 13);
      this.labelOpenVane.TabIndex = 1;
      this.labelOpenVane.Text = "lvLabel1";
      // 
      // trackBar
      // 
      this.trackBar.Location = new System.Drawing.Point(46, 30);
      this.trackBar.Maximum = 1000;
      this.trackBar.Name = "trackBar";
      this.trackBar.Orientation = System.Windows.Forms.Orientation.Vertical;
      this.trackBar.Size = new System.Drawing.Size(45, 124);
      this.trackBar.TabIndex = 0;
      this.trackBar.TickFrequency = 200;
      this.trackBar.TickStyle = System.Windows.Forms.TickStyle.Both;
      this.trackBar.ValueChanged += new System.EventHandler(this.OnSliderValueChanged);
      this.trackBar.MouseUp += new System.Windows.Forms.MouseEventHandler(this.OnSliderMouseUp);
      // 
      // graphicTN
      // 
      this.graphicTN.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
      this.graphicTN.BackColor = System.Drawing.SystemColors.Control;
      this.graphicTN.EastPanelcolor = System.Drawing.SystemColors.Control;
      this.graphicTN.EastPanelWidth = 5;
      this.graphicTN.Location = new System.Drawing.Point(3, 16);
      this.graphicTN.MainPanelcolor = System.Drawing.SystemColors.Control;
      this.graphicTN.Name = "graphicTN";
      this.graphicTN.NorthPanelcolor = System.Drawing.SystemColors.Control;
      this.graphicTN.NorthPanelWidth = 5;
      this.graphicTN.ScalePanel = RaltaLia.Windows.Forms.GraphicPanel.ScalePanelEnum.ScaleMainpanel;
      this.graphicTN.ScrollablePanel = false;
      this.graphicTN.SelectableCurve = false;
      this.graphicTN.Size = new System.Drawing.Size(165, 153);
      this.graphicTN.SouthPanelcolor = System.Drawing.SystemColors.Control;
      this.graphicTN.SouthPanelWidth = 5;
      this.graphicTN.TabIndex = 9;
      this.graphicTN.WestPanelcolor = System.Drawing.SystemColors.Control;
      this.graphicTN.WestPanelWidth = 5;
      // 
      // graphGroupBox
      // 
      this.graphGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
      this.graphGroupBox.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
      this.graphGroupBox.Controls.Add(this.buttonEdit);
      this.graphGroupBox.Controls.Add(this.graphicTN);
      this.graphGroupBox.Location = new System.Drawing.Point(1070, 1);
      this.graphGroupBox.Margin = new System.Windows.Forms.Padding(0);
      this.graphGroupBox.Name = "graphGroupBox";
      this.graphGroupBox.Padding = new System.Windows.Forms.Padding(0);
      this.graphGroupBox.Size = new System.Drawing.Size(171, 173);
      this.graphGroupBox.TabIndex = 10;
      this.graphGroupBox.TabStop = false;
      this.graphGroupBox.Text = "Torque-Speed Characteristic";
      // 
      // buttonEdit
      // 
      this.buttonEdit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
      this.buttonEdit.BackColor = System.Drawing.SystemColors.Control;
      this.buttonEdit.FlatAppearance.BorderColor = System.Drawing.Color.DimGray;
      this.buttonEdit.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Gray;
      this.buttonEdit.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Black;
      this.buttonEdit.FlatStyle = System.Windows.Forms.FlatStyle.System;
      this.buttonEdit.Location = new System.Drawing.Point(3, 147);
      this.buttonEdit.Name = "buttonEdit";
      this.buttonEdit.Size = new System.Drawing.Size(43, 22);
      this.buttonEdit.TabIndex = 11;
      this.buttonEdit.Text = "Edit";
      this.buttonEdit.UseVisualStyleBackColor = false;
      this.buttonEdit.Click += new System.EventHandler(this.OnButtonEditClick);
      // 
      // buttonStartStop
      // 
      this.buttonStartStop.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
      this.buttonStartStop.Appearance = System.Windows.Forms.Appearance.Button;
      this.buttonStartStop.Location = new System.Drawing.Point(154, 72);
      this.buttonStartStop.Name = "buttonStartStop";
      this.buttonStartStop.Size = new System.Drawing.Size(41, 41);
      this.buttonStartStop.TabIndex = 11;
      this.buttonStartStop.UseVisualStyleBackColor = true;
      this.buttonStartStop.Click += new System.EventHandler(this.OnButtonStartStop);
      // 
      // pictureBoxLedOn
      // 
      this.pictureBoxLedOn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
      this.pictureBoxLedOn.BackColor = System.Drawing.Color.Transparent;
      this.pictureBoxLedOn.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxLedOn.Image")));
      this.pictureBoxLedOn.Location = new System.Drawing.Point(1295, 90);
      this.pictureBoxLedOn.Name = "pictureBoxLedOn";
      this.pictureBoxLedOn.Size = new System.Drawing.Size(20, 20);
      this.pictureBoxLedOn.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
      this.pictureBoxLedOn.TabIndex = 16;
      this.pictureBoxLedOn.TabStop = false;
      // 
      // pictureBoxLedOff
      // 
      this.pictureBoxLedOff.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
      this.pictureBoxLedOff.BackColor = System.Drawing.Color.Transparent;
      this.pictureBoxLedOff.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxLedOff.Image")));
      this.pictureBoxLedOff.Location = new System.Drawing.Point(1266, 90);
      this.pictureBoxLedOff.Name = "pictureBoxLedOff";
      this.pictureBoxLedOff.Size = new System.Drawing.Size(20, 20);
      this.pictureBoxLedOff.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
      this.pictureBoxLedOff.TabIndex = 15;
      this.pictureBoxLedOff.TabStop = false;
      // 
      // labelOverheat
      // 
      this.labelOverheat.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
      this.labelOverheat.Location = new System.Drawing.Point(1253, 49);
      this.labelOverheat.Name = "labelOverheat";
      this.labelOverheat.Size = new System.Drawing.Size(74, 34);
      this.labelOverheat.TabIndex = 17;
      this.labelOverheat.Text = "Overheat";
      this.labelOverheat.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
      // 
      // RalneVanGraphicPanel
      // 
      this.ClientSize = new System.Drawing.Size(1342, 189);
      this.ControlBox = false;
      this.Controls.Add(this.labelOverheat);
      this.Controls.Add(this.pictureBoxLedOn);
      this.Controls.Add(this.pictureBoxLedOff);
      this.Controls.Add(this.buttonStartStop);
      this.Controls.Add(this.graphGroupBox);
      this.Controls.Add(this.slideGroupBox);
      this.Controls.Add(this.labelStartStop);
      this.Controls.Add(this.knobGroupBox);
      this.Controls.Add(this.metersGroupBox);
      this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "RalneVanGraphicPanel";
      this.ShowIcon = false;
      this.ShowInTaskbar = false;
      this.Load += new System.EventHandler(this.OnLoad);
      this.knobGroupBox.ResumeLayout(false);
      this.metersGroupBox.ResumeLayout(false);
      this.metersGroupBox.PerformLayout();
      this.slideGroupBox.ResumeLayout(false);
      this.slideGroupBox.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.trackBar)).EndInit();
      this.graphGroupBox.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.pictureBoxLedOn)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.pictureBoxLedOff)).EndInit();
      this.ResumeLayout(false);
    }
    #endregion
  }
}
