/*
 * Hosts the control window for one 8960 module: it builds the settings, meter, diagram and front
 * panels, sends menu and toolbar ids to a single dispatcher, and drives the controller it gets
 * from the acquisition factory through the settings object and direct controller calls. UpdateData
 * takes each float frame. It feeds the meter panel, tracks the fault code and the
 * load/power-supply mode bit, and rebuilds the status bar. A 1 s UI-thread poll calls
 * settings.Write("Poll"), and an optional 500 ms continuous refresh calls
 * settings.Write("Refresh"). A thread-pool timer steps a friction calibration down from 2500 rpm,
 * fits a polynomial to torque readings and uploads the resulting table. The meter, diagram and
 * front panels exist only after OnLoad, and moduleEms must be set by SetModule8960Index or OnLoad
 * before any controller call.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Resources;
using System.Threading;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;

using RaltaLia;
using RaltaLia.Windows.Forms;
using RaltaLia.Windows.GuiComponents;
using RaltaLia.Settings;
using RaltaLia.Instruments;
using RaltaLia.Instruments.RalneVan;
using RaltaLia.Instruments.RalneVan.Resources.Translation;
using RaltaLia.LVDacEms.LVEmsCommon;
using static RaltaLia.LVDacEms.LVEmsCommon.LVEms8960;
using RaltaLia.Localization;
using System.Timers;


using RaltaLia.AcqInterfaces;


namespace RaltaLia.Instruments.RalneVan
{
	#region RalneVanModuleForm

	/// <summary>
	/// Formular for the RaltaLia DAC EMS 8960 Module
	/// </summary>
	public class RalneVanModuleForm : LVModuleForm, ITranslatableContainer
	{
		// Private members
        public delegate LVEmsGlobal.ConnectionState GetConnectionStateThreadSafe();
        /// <summary>
        /// Lets SetConnectionState re-enter itself on the UI thread through Control.Invoke when it
        /// is called from another thread.
        /// </summary>
        public delegate void SetConnectionStateThreadSafe(string sn, LVEmsGlobal.ConnectionState state);
        /// <summary>
        /// UpdateStatusBar re-enters itself through this delegate whenever InvokeRequired is true,
        /// so label updates always happen on the UI thread.
        /// </summary>
        public delegate void UpdateStatusBarThreadSafe(bool loadSwitch);

		/// <summary>
		/// Meter panel with six meters, created in OnLoad, so this field is null before the form
		/// loads. The friction routine reads Meter1 as torque and Meter2 as speed.
		/// </summary>
		private RalneVanGraphicPanel meterPanel;
		/// <summary>
		/// Created in the constructor, unlike the other panels, so it exists before OnLoad fills
		/// its grid; ReSize adapts the dock split to the side it is docked on.
		/// </summary>
		private SettingPanel		   settingsPanel;
		/// <summary>
		/// Redrawn through UpdateDiagram after every mode change and zoomed from the View menu.
		/// </summary>
		private RalneVanDiagramPanel diagramPanel;
        /// <summary>
        /// Created in OnLoad and handed out through the FrontPanel property.
        /// </summary>
        private RalneVanFrontPanelForm frontPanel;

		/// <summary>
		/// Settings collection indexed by name ("OpStatus", "PSType", "LdType", "SpCSPrimeMoverCW",
		/// "DisDuration"); Write is called with a tag such as "Start", "Stop", "Refresh" or "Poll",
		/// or with none after loading.
		/// </summary>
		private RalneVanSettings settings;
        /// <summary>
        /// Modal configuration dialog, given the current unit system before each ShowDialog.
        /// </summary>
        private RalneVanConfigurationForm configuration;

        /// <summary>
        /// Current unit system held as an int cast of LVEmsGlobal.UnitsEnum; UnitsChanged compares
        /// the incoming value against it.
        /// </summary>
        private int units;

        /// <summary>
        /// Mode bit from the last frame, true meaning load mode. Because it starts true, a first
        /// frame in power-supply mode counts as a change and runs the full mode switch.
        /// </summary>
        private bool lastLoadSwitch = true;
        /// <summary>
        /// A System.Timers.Timer, so OnTimerFriction runs on a thread-pool thread; each state
        /// rewrites Interval to set how long the next step waits.
        /// </summary>
        private System.Timers.Timer timerFriction;
        /// <summary>
        /// Collects (torque, negated speed) points during a friction run; cleared at WarmUp and at
        /// _2500RPM so each run fits only its own points.
        /// </summary>
        private LVPolynomial polynome = new LVPolynomial(4);

        /// <summary>
        /// Last state accepted by SetConnectionState for this serial; read back by
        /// GetConnectionState and shown by UpdateStatusBar.
        /// </summary>
        private LVEmsGlobal.ConnectionState connectionState;
        /// <summary>
        /// Serial number read from the controller in SetModule8960Index; SetConnectionState ignores
        /// events carrying any other serial.
        /// </summary>
        private string serialNumber = "";

        /// <summary>
        /// Continuous-refresh timer (500 ms); as a System.Timers.Timer its Elapsed handler runs off
        /// the UI thread.
        /// </summary>
        private System.Timers.Timer timerRefresh;
        /// <summary>
        /// Windows Forms poll timer (1 s), so OnPollTick runs on the UI thread; started on load and
        /// on connection, stopped on disconnection.
        /// </summary>
        private System.Windows.Forms.Timer timerPoll;

        /// <summary>
        /// Steps of a friction run. A run enters at WarmUp or _2500RPM and walks down the speed
        /// states to End; Aborted and Fault are exits that stop the motor, and None means no run is
        /// active.
        /// </summary>
        private enum FrictionState
        {
            None,
            _50RPM,
            _150RPM,
            _250RPM,
            _375RPM,
            _500RPM,
            _750RPM,
            _1000RPM,
            _1250RPM,
            _1500RPM,
            _1750RPM,
            _2000RPM,
            _2250RPM,
            _2500RPM,
            /// <summary>
            /// Reached from the popper's cancel button, or at the top of a tick when
            /// frictionCancelled is set.
            /// </summary>
            Aborted,
            /// <summary>
            /// Reached at the top of any tick while the fault flag is set.
            /// </summary>
            Fault,
            /// <summary>
            /// Stores the final 50 rpm point, fits the polynomial and uploads the table.
            /// </summary>
            End,
            /// <summary>
            /// Holds 2500 rpm under a fixed-resistance load for 3 minutes before the measured
            /// sweep; bypassed when the user ticks the skip box.
            /// </summary>
            WarmUp
        }
        /// <summary>
        /// Written by the timer thread and by MessagePopButtonClick, and read at the top of every
        /// tick.
        /// </summary>
        private FrictionState frictionCompState = FrictionState.None;

        /// <summary>
        /// Fault code from the previous frame. A message appears only when the code changes to a
        /// new nonzero value, not on every frame that repeats it.
        /// </summary>
        private int oldFault = 0;
        /// <summary>
        /// True while the controller reports a nonzero fault code; it forces a running friction
        /// calibration into Fault on its next tick.
        /// </summary>
        private bool fault = false;
        /// <summary>
        /// Volatile because the popper's button handler sets it while the timer thread reads it; it
        /// is cleared only when a new run starts.
        /// </summary>
        private volatile bool frictionCancelled = false;

        /// <summary>
        /// Controller for this module, looked up by index from the acquisition factory in
        /// SetModule8960Index, OnLoad and OnClosing.
        /// </summary>
        private IEmsDaiController moduleEms = null;
        /// <summary>
        /// Index passed to GetMultiInstanceOf; stays 0 until SetModule8960Index runs.
        /// </summary>
        private int module8960Index = 0;

        /// <summary>
        /// Extra Tools entry built in OnLoad only in quality-control mode; null otherwise.
        /// </summary>
        private System.Windows.Forms.MenuItem createFrictionLUT;

    	// Required designer variable.
		private System.ComponentModel.IContainer components;
		/// <summary>
		/// Menu whose item ids, assigned through idProvider, reach ProcessCommand through
		/// OnMenuItemClick.
		/// </summary>
		private RaltaLia.Windows.Forms.LVModuleMenu mainMenu;
		private System.Windows.Forms.MenuItem fileMenu;
		private System.Windows.Forms.MenuItem fileCloseMenu;
		private System.Windows.Forms.MenuItem viewMenu;
		/// <summary>
		/// Its Checked state mirrors the settings panel's visibility; OnMenuPopUp resyncs it each
		/// time the View menu opens.
		/// </summary>
		private System.Windows.Forms.MenuItem settingsMenu;
		private System.Windows.Forms.MenuItem helpMenu;

		private System.Windows.Forms.MenuItem contentsMenu;

		/// <summary>
		/// Entered into LVLanguage's provider table in the constructor so the menu captions follow
		/// their translation ids.
		/// </summary>
		private RaltaLia.Windows.Forms.LVLanguagePropertyProvider languageProvider;
		/// <summary>
		/// Maps each menu item to the string id that ProcessCommand and OnMenuPopUp switch on.
		/// </summary>
		private RaltaLia.Windows.Forms.LVIdPropertyProvider idProvider;
		private System.Windows.Forms.MenuItem viewRefreshMenu;
		/// <summary>
		/// Its Checked state mirrors whether timerRefresh is running, and ProcessCommand reads it
		/// to decide whether to toggle refresh on or off.
		/// </summary>
		private System.Windows.Forms.MenuItem viewContinuousRefreshMenu;
		private System.Windows.Forms.MenuItem toolsMenu;
		private System.Windows.Forms.MenuItem configurationMenu;
		/// <summary>
		/// Upper dock area: the diagram as its document and the settings panel at a side.
		/// </summary>
		private WeifenLuo.WinFormsUI.Docking.DockPanel dockPanel;
		/// <summary>
		/// Lower dock area holding the meter panel as its document.
		/// </summary>
		private WeifenLuo.WinFormsUI.Docking.DockPanel dockPanelMeters;
        private MenuItem frictionCompMenu;
        private MenuItem toolsSeparator;
        private MenuItem defaultFrictionMenu;
        private MenuItem viewZoomSeparator;
        private MenuItem menuZoomIn;
        private MenuItem menuZoomOut;
        private MenuItem viewRefreshSeparator;
        /// <summary>
        /// Shows serial number, connection state and operating mode, then timer, step and
        /// stop-parameter labels that UpdateStatusBar reveals only in a running power-supply mode.
        /// </summary>
        private StatusStrip statusStrip;
        private ToolStripStatusLabel toolStripStatusLabelSerialNumber;
        private ToolStripStatusLabel toolStripStatusLabelConnectState;
        private ToolStripStatusLabel tslOpMode;
        private ToolStripStatusLabel tslTimer;
        private ToolStripStatusLabel tslStep;
        private ToolStripStatusLabel tslStopParameter;

		/// <summary>
		/// Constructor
		/// </summary>
		public RalneVanModuleForm( IntPtr hParent )
		{
			// Must run first, because languageProvider and mainMenu, used just below, are created
			// here.
			InitializeComponent();

            // Add the LanguagePropertyProvider into the Hashtable
            ((Hashtable)LVLanguage.LanguagePropertyProviderHashtable).Add(this, languageProvider);

			// creates the setting
			this.settings =  new RalneVanSettings();

            // Create the main Settings Panel
			this.settingsPanel			= new SettingPanel(this.GetType().Assembly, "RaltaLia.Instruments.RalneVan.Resources.Translation.Strings", "MainSettings");
			// The settings panel may float or dock on any side; the diagram and meter panels are
			// limited to Document in OnLoad.
			this.settingsPanel.DockAreas= DockAreas.Float | DockAreas.DockLeft | DockAreas.DockRight | DockAreas.DockTop | DockAreas.DockBottom;

			// Add the SettingsChanged event to the different settings 
			settings[ "OpStatus" ].SettingsChanged += new SettingsHandler(OnSettingsChanged);
			// All three settings share one handler that dispatches on PropertyName; changes to
			// other settings do not reach OnSettingsChanged.
			settings[ "PSType" ].SettingsChanged += new SettingsHandler(OnSettingsChanged);
			settings[ "LdType" ].SettingsChanged += new SettingsHandler(OnSettingsChanged);

			// Activate the events on the MenuItems
			this.mainMenu.EnableItemEvents();

			// Forme initialization
			this.Initialize();

            // Init continuous refresh timer
            timerRefresh = new System.Timers.Timer();
            // Every 500 ms while continuous refresh is on, OnRefreshTick writes "Refresh"; the
            // timer is not started here.
            timerRefresh.Interval = 500;
            timerRefresh.Elapsed += new ElapsedEventHandler(OnRefreshTick);

            // Init polling timer
            timerPoll = new System.Windows.Forms.Timer();
            // Every 1000 ms, once started by OnLoad or SetConnectionState, OnPollTick writes
            // "Poll".
            timerPoll.Interval = 1000;
            timerPoll.Tick += new EventHandler(OnPollTick);

            // No interval is set here; StartFrictionCompensation sets 100 ms before each start,
            // and every state then sets its own.
            timerFriction = new System.Timers.Timer();
            timerFriction.Elapsed += new ElapsedEventHandler(OnTimerFriction);

            // Writes the host handle into the window's HWNDPARENT slot so the host window owns
            // this form; releaseParent clears the same slot.
            Win32.SetWindowLong(this.Handle, Win32.GWW_HWNDPARENT, hParent);
            
            // callback to manage DAC EMS selection (set/unset top-most for the main application)
            this.Activated += new EventHandler(RalneVanModuleForm_Activated);
            // The handlers at the end of the class adjust the topmost flag as this form gains or
            // loses activation.
            this.Deactivate += new EventHandler(RalneVanModuleForm_Deactivate);

		}


		#region ITranslatableContainer Members

		/// <summary>
		/// Method called when translation occurs.
		/// </summary>
		public override void OnTranslate( object sender, EventArgs e )
		{
			Type resourceType = typeof( RaltaLia.Instruments.RalneVan.Resources.Translation.Strings );

			// The base translation runs first, then the caption is taken from the "Form8960Ctrl"
			// key, so that key sets the title.
			base.OnTranslate(sender, e);

			LVThreadSafe.SetPropertyFromResKey(this, resourceType, "Form8960Ctrl","Text");

			// Update the help of the settings
			settings.UpdateHelp();
		}


		/// <summary>
		/// Returns a resource manager for this control and its children.
		/// </summary>
		/// <returns>The current instance's ResourceManager.</returns>
		public ResourceManager GetRessMgr()
		{
			return LVLanguage.GetTranslateResManager( Assembly.GetExecutingAssembly() );
		}

		#endregion

        /// <summary>
        /// The flags decide how the panels convert values. unitSwitch becomes false when the old
        /// and new unit systems are both in {Imperial, Others} or both in {NorthAmerica, Europe}.
        /// powerUnitsChanged becomes false when both are in {Imperial, NorthAmerica} or both are in
        /// {Others, Europe}. The comparison must run before this.units is overwritten.
        /// </summary>
        public void UnitsChanged(int unitsType)
        {

            // Both flags start true and only the pair tests clear them. Example: going from
            // Imperial to NorthAmerica keeps unitSwitch true, because the two values fall in
            // different sets in the first two tests. It clears powerUnitsChanged, because both lie
            // in {Imperial, NorthAmerica}. Passing the current value again clears both flags.
            bool unitSwitch = true;
            bool powerUnitsChanged = true;

            if ((this.units == (int)LVEmsGlobal.UnitsEnum.Imperial) || (this.units == (int)LVEmsGlobal.UnitsEnum.Others))
            {
                if ((unitsType == (int)LVEmsGlobal.UnitsEnum.Imperial) || (unitsType == (int)LVEmsGlobal.UnitsEnum.Others))
                {
                    unitSwitch = false;
                }
            }

            if ((this.units == (int)LVEmsGlobal.UnitsEnum.NorthAmerica) || (this.units == (int)LVEmsGlobal.UnitsEnum.Europe))
            {
                if ((unitsType == (int)LVEmsGlobal.UnitsEnum.NorthAmerica) || (unitsType == (int)LVEmsGlobal.UnitsEnum.Europe))
                {
                    unitSwitch = false;
                }
            }

            if ((this.units == (int)LVEmsGlobal.UnitsEnum.Imperial) || (this.units == (int)LVEmsGlobal.UnitsEnum.NorthAmerica))
            {
                if ((unitsType == (int)LVEmsGlobal.UnitsEnum.Imperial) || (unitsType == (int)LVEmsGlobal.UnitsEnum.NorthAmerica))
                {
                    powerUnitsChanged = false;
                }
            }

            if ((this.units == (int)LVEmsGlobal.UnitsEnum.Others) || (this.units == (int)LVEmsGlobal.UnitsEnum.Europe))
            {
                if ((unitsType == (int)LVEmsGlobal.UnitsEnum.Others) || (unitsType == (int)LVEmsGlobal.UnitsEnum.Europe))
                {
                    powerUnitsChanged = false;
                }
            }

            this.units = unitsType;

            // The settings panel, the settings and the meter panel all get the new type. Only the
            // meter panel also gets powerUnitsChanged, with this.units, just overwritten, cast
            // back to the enum.
            this.SettingsPanel.UnitsChanged(unitsType, unitSwitch);
            this.Settings8960.UnitsChanged(unitsType);
            this.meterPanel.UnitsChanged((LVEmsGlobal.UnitsEnum)units, unitSwitch, powerUnitsChanged);

            // Repaints and re-translates the settings panel after its values and units were
            // converted.
            LVThreadSafe.Refresh(this.SettingsPanel);
            this.SettingsPanel.Translate();
 
        }

        public void SetACNetwork(LVEmsGlobal.ACNetwork network)
        {
            // Network choice matters only to the meter panel.
            meterPanel.SetACNetwork(network);
        }

        public void Reconnect8960()
        {
            // Takes effect through the OpStatus handler registered in the constructor, which runs
            // ViewStop.
            settings["OpStatus"].Value = StartStopStatus.Stop;
        }

        public void AvailablePackages(Int32[] packages9063, Int32 packages8960)
        {
            // Package flags go into the settings first, so the meter and diagram rebuilds below
            // see the updated availability.
            Settings8960.SetPackages(packages8960);
            // The meters, knob and graph follow the functions now offered, as on a mode change.
            if (Settings8960.LoadSwitch)
            {
                meterPanel.SelectLoad();
            }
            else
            {
                meterPanel.SelectPowerSupply();
            }
            diagramPanel.UpdateDiagram();
        }

        public void releaseParent()
        {
            // Writes IntPtr.Zero to the slot set in the constructor, detaching this form from its
            // host owner.
            Win32.SetWindowLong(this.Handle, Win32.GWW_HWNDPARENT, IntPtr.Zero);
        }


		/// <summary>
		/// Fills setting with one LVRecordSetting per visible meter, Meter1 through Meter6 in that
		/// order, each with the instrument key, the meter description and its current unit. The
		/// list is cleared first, so with no visible meter it ends up empty. GetTableData walks the
		/// meters in the same order, so rows line up while visibility does not change between the
		/// two calls.
		/// </summary>
		public void GetTableSetting(ref string instrument, ref string instrumentName, ref ArrayList setting)
		{
            LVRecordSetting recordSetting = new LVRecordSetting();

			// The instrument key is the runtime type name of the application object; AddRecord
			// builds data rows with the same key.
			instrument = RalneVan.GetApp().GetType().Name;
			instrumentName = Strings.Name8960;
			setting.Clear();

            if (meterPanel.Meter1.Visible)
            {
                recordSetting = new LVRecordSetting(instrument, meterPanel.Meter1.Description,
                                                 meterPanel.Meter1.Modes.CurrentUnits.CurrentSingleUnit, "");
                setting.Add(recordSetting);
            }

            if (meterPanel.Meter2.Visible)
            {
                recordSetting = new LVRecordSetting(instrument, meterPanel.Meter2.Description,
                                                 meterPanel.Meter2.Modes.CurrentUnits.CurrentSingleUnit, "");
                setting.Add(recordSetting);
            }

            if (meterPanel.Meter3.Visible)
            {
                recordSetting = new LVRecordSetting(instrument, meterPanel.Meter3.Description,
                                                 meterPanel.Meter3.Modes.CurrentUnits.CurrentSingleUnit, "");
                setting.Add(recordSetting);
            }

            if (meterPanel.Meter4.Visible)
            {
                recordSetting = new LVRecordSetting(instrument, meterPanel.Meter4.Description,
                                                 meterPanel.Meter4.Modes.CurrentUnits.CurrentSingleUnit, "");
                setting.Add(recordSetting);
            }

            if (meterPanel.Meter5.Visible)
            {
                recordSetting = new LVRecordSetting(instrument, meterPanel.Meter5.Description,
                                                 meterPanel.Meter5.Modes.CurrentUnits.CurrentSingleUnit, "");
                setting.Add(recordSetting);
            }

            if (meterPanel.Meter6.Visible)
            {
                recordSetting = new LVRecordSetting(instrument, meterPanel.Meter6.Description,
                                                 meterPanel.Meter6.Modes.CurrentUnits.CurrentSingleUnit, "");
                setting.Add(recordSetting);
            }
		}


		/// <summary>
		/// Fills data with one LVRecordData per visible meter, in the same Meter1–Meter6 order as
		/// GetTableSetting. Each value is formatted with the meter's Precision string and parsed
		/// back in AddRecord, so the stored number carries that rounding: with "F2", 3.14159
		/// becomes "3.14" and then 3.14.
		/// </summary>
		public void GetTableData(ref ArrayList data)
		{
			RaltaLia.Windows.Forms.Meter meter;
			String precision;

			data.Clear();

            if (meterPanel.Meter1.Visible)
            {
                meter = meterPanel.Meter1;
                precision = meter.Precision;
                this.AddRecord(ref data, meter.Description, meter.Value.ToString(precision));
            }

            if (meterPanel.Meter2.Visible)
            {
                meter = meterPanel.Meter2;
                precision = meter.Precision;
                this.AddRecord(ref data, meter.Description, meter.Value.ToString(precision));
            }

            if (meterPanel.Meter3.Visible)
            {
                meter = meterPanel.Meter3;
                precision = meter.Precision;
                this.AddRecord(ref data, meter.Description, meter.Value.ToString(precision));
            }

            if (meterPanel.Meter4.Visible)
            {
                meter = meterPanel.Meter4;
                precision = meter.Precision;
                this.AddRecord(ref data, meter.Description, meter.Value.ToString(precision));
            }

            if (meterPanel.Meter5.Visible)
            {
                meter = meterPanel.Meter5;
                precision = meter.Precision;
                this.AddRecord(ref data, meter.Description, meter.Value.ToString(precision));
            }

            if (meterPanel.Meter6.Visible)
            {
                meter = meterPanel.Meter6;
                precision = meter.Precision;
                this.AddRecord(ref data, meter.Description, meter.Value.ToString(precision));
            }
		}


        /// <summary>
        /// Consumes one float frame from the controller. Bit 0 of data[0] clear means load mode,
        /// bit 2 set means the controller stopped, and data[5] is the fault code. The whole array
        /// also goes to the meter panel. Example: data[0] = 5 (binary 101) means power-supply mode
        /// with a stop reported.
        /// </summary>
        public void UpdateData(float[] data)
        {
            bool loadSwitch = ((int)data[0] & 0x01) == 0;
            bool gotStopped = ((int)data[0] & 0x04) != 0;

            // Meters are updated before the fault handling below, whose message box blocks this
            // call until it is closed.
            meterPanel.SetMeterData(data);

            // A nonzero code that differs from the last one counts as a new fault. It cuts the
            // friction timer to 10 ms so a running calibration reaches Fault quickly, stops
            // output, locks OpStatus and shows a modal message. Example: codes 0, 3, 3, 5, 0 show
            // the message for 3 and for 5 and unlock at the final 0.
            if (((int)data[5] > 0) && ((int)data[5] != oldFault))
            {
                fault = true;
                timerFriction.Interval = 10;
                this.ViewStop();
                settings["OpStatus"].ReadOnly = true;
                MessageBox.Show(this, Strings.MessageFault, Strings.Name8960, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            else if (((int)data[5] == 0) && ((int)data[5] != oldFault))
            {
                fault = false;
                settings["OpStatus"].ReadOnly = false;
            }
            // Stored after both tests, so a code that stays the same raises nothing further.
            oldFault = (int)data[5];

            // Compared with both the previous frame and the stored setting, so settings that
            // disagree with the hardware are resynced even when the bit itself has not changed.
            if ((loadSwitch != lastLoadSwitch) || (loadSwitch != settings.LoadSwitch))
            {
                lastLoadSwitch = loadSwitch;
                if (loadSwitch)
                {
                    settings.SelectLoad();
                    meterPanel.SelectLoad();
                    diagramPanel.UpdateDiagram();
                }
                else
                {
                    settings.SelectPowerSupply();
                    meterPanel.SelectPowerSupply();
                    diagramPanel.UpdateDiagram(); 
                }
                ((RalneVan)RalneVan.GetApp(typeof(RalneVan))).SendOpModeChanged();
            }

            // A stop reported by hardware is mirrored into OpStatus and written as "Stop".
            if (gotStopped)
            {
                this.ViewStop();
            }

            this.UpdateStatusBar(loadSwitch);

            // The discharger state is checked only in power-supply mode with the discharger option
            // selected.
            if (!loadSwitch && (LoadType)settings["PSType"].Value == LoadType.DischargerOption)
            {
                settings.CheckDischargerState();
            }
        }

        /// <summary>
        /// Rebuilds the status strip on the UI thread. The serial, connection and mode labels
        /// refresh on every call. The timer, step and stop-parameter labels appear only in
        /// power-supply mode while OpStatus is Start, and then depend on PSType.
        /// </summary>
        private void UpdateStatusBar(bool loadSwitch)
        {
            string strOperatingMode = "";

            if (this.InvokeRequired)
            {
                UpdateStatusBarThreadSafe uSTbInvoke = new UpdateStatusBarThreadSafe(this.UpdateStatusBar);
                object[] args = new object[1];
                args[0] = loadSwitch;
                // Invoke blocks the calling thread until the UI thread has finished the update.
                this.Invoke(uSTbInvoke, args);
            }
            else
            {
                // Rebuilt on every call, so a serial read by SetModule8960Index shows on the next
                // update.
                this.toolStripStatusLabelSerialNumber.Text = Strings.SerialNumberPrefix + this.serialNumber;

                if (this.connectionState == LVEmsGlobal.ConnectionState.CONNECTED)
                {
                    this.toolStripStatusLabelConnectState.Text = Strings.StateConnected;
                    this.toolStripStatusLabelConnectState.ForeColor = Color.Black;
                }
                else
                {
                    this.toolStripStatusLabelConnectState.Text = Strings.StateUnconnected;
                    this.toolStripStatusLabelConnectState.ForeColor = Color.Red;
                }

                if (loadSwitch)
                {
                    strOperatingMode = Strings.OperatingModeDyn;
                }
                else
                {
                    strOperatingMode = Strings.OperatingModePS;
                }
                this.tslOpMode.Text = Strings.OperatingMode + " " + strOperatingMode;

                if (loadSwitch)
                {
                    this.tslTimer.Visible = false;
                    this.tslStep.Visible = false;
                    this.tslStopParameter.Visible = false;
                }
                else
                {
                    if ((StartStopStatus)settings["OpStatus"].Value == StartStopStatus.Start)
                    {
                        string strStep = Strings.Step + " ";
                        string strStopParam = Strings.StopParameter + " ";
                        string strTimeLeft = Strings.DischargerTimeLeft + " ";
                        string strStepValue = "";
                        string strStopParamValue = "";

                        LoadType loadType = (LoadType)settings["PSType"].Value;
                        switch (loadType)
                        {
                            case LoadType.DischargerOption:
                                // DisDuration is in minutes. Example: 10 gives 600 s; if the
                                // controller returns 135, time is 465, which shows as 7 min. 45
                                // sec.
                                int totalTime = System.Convert.ToInt32((float)settings["DisDuration"].Value * 60);
                                int remainingTime = System.Convert.ToInt32(this.moduleEms.Get8960DischargerDuration());
                                int time = totalTime - remainingTime;
                                int min = time / 60;
                                time = time - 60 * min;
                                this.tslTimer.Text = strTimeLeft + min + " min.  " + time + " sec.";
                                this.tslTimer.Visible = true;

                                // The step label always shows in this case; the stop parameter
                                // shows only during DISC_CHARGING.
                                DischargeStep dStep = this.moduleEms.Get8960DischargerStep();
                                strStepValue = EnumLocalization.GetTranslatedText(dStep);
                                this.tslStep.Text = strStep + strStepValue;
                                this.tslStep.Visible = true;

                                if (dStep == DischargeStep.DISC_CHARGING)
                                {
                                    StopParameter sParam = this.moduleEms.Get8960StopParameter();
                                    strStopParamValue = EnumLocalization.GetTranslatedText(sParam);
                                    this.tslStopParameter.Text = strStopParam + strStopParamValue;
                                    this.tslStopParameter.Visible = true;
                                }
                                else
                                {
                                    this.tslStopParameter.Visible = false;
                                }

                                break;

                            // A plain battery cell shows the charger step only, with no timer or
                            // stop parameter.
                            case LoadType.BatteryCell:
                                ChargeStep cStep = this.moduleEms.Get8960ChargerStep();
                                strStepValue = EnumLocalization.GetTranslatedText(cStep);
                                this.tslStep.Text = strStep + strStepValue;
                                this.tslTimer.Visible = false;
                                this.tslStep.Visible = true;
                                this.tslStopParameter.Visible = false;
                                break;

                            // These battery presets also show the stop parameter while the charger
                            // step is CHARGING or CHARGING_BATTERY.
                            case LoadType.NiCd15:
                            case LoadType.NiCd48:
                            case LoadType.NiMH15:
                            case LoadType.NiMH48:
                            case LoadType.LiPo36:
                            case LoadType.SLA12:
                                ChargeStep cStepExtended = this.moduleEms.Get8960ChargerStep();
                                strStepValue = EnumLocalization.GetTranslatedText(cStepExtended);
                                this.tslStep.Text = strStep + strStepValue;
                                this.tslTimer.Visible = false;
                                this.tslStep.Visible = true;

                                if (cStepExtended == ChargeStep.CHARGING || 
                                    cStepExtended == ChargeStep.CHARGING_BATTERY)
                                {
                                    StopParameter sParam = this.moduleEms.Get8960StopParameter();
                                    strStopParamValue = EnumLocalization.GetTranslatedText(sParam);
                                    this.tslStopParameter.Text = strStopParam + strStopParamValue;
                                    this.tslStopParameter.Visible = true;
                                }
                                else
                                {
                                    this.tslStopParameter.Visible = false;
                                }
                                break;

                            // Any other PSType hides all three extra labels.
                            default:
                                this.tslTimer.Visible = false;
                                this.tslStep.Visible = false;
                                this.tslStopParameter.Visible = false;
                                break;
                        }
                    }
                    else
                    {
                        // Power-supply mode that is not started hides them as well.
                        this.tslTimer.Visible = false;
                        this.tslStep.Visible = false;
                        this.tslStopParameter.Visible = false;
                    }
                }
            }
        }
 
		public RalneVanSettings Settings8960
		{
			get{ return this.settings; }
		}

		public SettingPanel SettingsPanel
		{
			get{ return this.settingsPanel; }
		}

		/// <summary>
		/// Returns null until OnLoad has created the meter panel; the diagram and front panel
		/// properties behave the same way.
		/// </summary>
		public RalneVanGraphicPanel MeterPanel 
		{ 
			get{ return this.meterPanel; } 
		}

		public RalneVanDiagramPanel DiagramPanel 
		{ 
			get{ return this.diagramPanel; } 
		}

		public RalneVanFrontPanelForm FrontPanel 
		{
			get{ return this.frontPanel; }
		}
        
        #region Events
        // Events

        /// <summary>
        /// Event triggered when the dock panel is shown.
        /// </summary>
        public void ReSize( object sender, EventArgs e )
        {
            // Re-position the dock panel according to the side where the settings panel is docked.
            if ((settingsPanel.DockState.Equals(DockState.DockLeft) == true) && this.dockPanel.Width >= 230)
            {
                // DockPanel reads portions above 1 as pixels, so the docked side gets a 230-pixel
                // strip and the other side the rest. Example: at width 940 the values are 230 and
                // 710. Widths under 230 leave the portions unchanged.
                this.dockPanel.DockLeftPortion = 230;
                this.dockPanel.DockRightPortion = this.dockPanel.Width - 230;
            }
            else if ((settingsPanel.DockState.Equals(DockState.DockRight) == true) && this.dockPanel.Width >= 230)
            {
                // Mirror case for a right-docked panel. A floating panel, or one docked at the top
                // or bottom, leaves the portions as they are.
                this.dockPanel.DockRightPortion = 230;
                this.dockPanel.DockLeftPortion = this.dockPanel.Width - 230;
            }
        }

        /// <summary>
        /// If the value change raises OnSettingsChanged, that handler calls ViewStart again. The
        /// guard stops that second call from setting the value again, and each call then writes
        /// "Start" once.
        /// </summary>
        public void ViewStart()
        {
            if( (StartStopStatus)this.settings["OpStatus"].Value != StartStopStatus.Start )
            {
                this.settings["OpStatus"].Value = StartStopStatus.Start;
            }
            this.settings.Write( "Start" );
        }

        /// <summary>
        /// Same guarded pattern for Stop; UpdateData calls it directly on a new fault and on a
        /// hardware stop.
        /// </summary>
        public void ViewStop()
        {
            if ((StartStopStatus)this.settings["OpStatus"].Value != StartStopStatus.Stop)
            {
                this.settings["OpStatus"].Value = StartStopStatus.Stop;
            }
            this.settings.Write( "Stop" );
        }

        /// <summary>
        /// Toolbar ids go through the same dispatch as menu ids; an id ProcessCommand does not know
        /// is only traced.
        /// </summary>
        public void OnMeterToolbarButton( string id )
        {
            ProcessCommand(id);
        }

        /// <summary>
        /// Same effect as Reconnect8960: OpStatus goes to Stop through its change handler.
        /// </summary>
        public void Stop8960()
        {
            settings["OpStatus"].Value = StartStopStatus.Stop;
        }

        #endregion

        /// <summary>
        /// Binds the form to the controller instance at index and caches its serial number for
        /// matching in SetConnectionState. The status label switches to connected at once, without
        /// waiting for a connection event.
        /// </summary>
        public void SetModule8960Index(int index)
        {
            LVModule module = RalneVan.GetApp().Module;

            moduleEms = (IEmsDaiController)module.AcqFactory.GetMultiInstanceOf(typeof(IEmsDaiController), 
                                                                                            index);
            this.module8960Index = index;
            this.serialNumber = moduleEms.GetModule8960SerialNumber();

            this.toolStripStatusLabelConnectState.Text = Strings.StateConnected;
            this.toolStripStatusLabelConnectState.ForeColor = Color.Black;
        }

        /// <summary>
        /// Events whose serial differs from this form's are ignored. Any state other than
        /// DISCONNECTED (re)starts the poll timer. The status bar is then redrawn with the last
        /// known mode.
        /// </summary>
        public void SetConnectionState(string sn, LVEmsGlobal.ConnectionState state)
        {
            if (this.InvokeRequired)
            {
                SetConnectionStateThreadSafe scsInvoke = new SetConnectionStateThreadSafe(this.SetConnectionState);
                object[] args = new object[2];
                args[0] = sn;
                args[1] = state;
                this.Invoke(scsInvoke, args);
            }
            else
            {
                if (this.serialNumber == sn)
                {
                    this.connectionState = state;

                    if (this.connectionState == LVEmsGlobal.ConnectionState.DISCONNECTED)
                    {
                        this.timerPoll.Stop();
                    }
                    else
                    {
                        this.timerPoll.Start();
                    }

                    this.UpdateStatusBar(this.lastLoadSwitch);
                }
            }
        }
        /// <summary>
        /// Returns the field as read on the UI thread; a caller on another thread blocks in Invoke
        /// until the UI thread answers.
        /// </summary>
        public LVEmsGlobal.ConnectionState GetConnectionState()
        {
            if (this.InvokeRequired)
            {
                RalneVanModuleForm.GetConnectionStateThreadSafe gcsInvoke = new GetConnectionStateThreadSafe(this.GetConnectionState);
                return (LVEmsGlobal.ConnectionState)this.Invoke(gcsInvoke);
            }
            else
            {
                return this.connectionState;
            }
        }

        /// <summary>
        /// Stops continuous refresh first, which also unchecks the menu and the meter toolbar
        /// button. When disposing is true it then disposes timerPoll and the designer container.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            StopContinuousRefresh();

            if( disposing )
            {
                timerPoll.Dispose();
                if(components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }
        
		/// <summary>
		/// Recomputes the knob range on every change, then dispatches by setting name. Start on
		/// OpStatus turns on continuous refresh before ViewStart. A change of PSType or LdType
		/// turns refresh on and stops output.
		/// </summary>
		protected void OnSettingsChanged( object sender, SettingEventArgs args )
		{
           
            this.meterPanel.KnobRange();

            switch (args.Setting.PropertyName)
            {
                case "OpStatus":
                    if ((StartStopStatus)this.settings["OpStatus"].Value == StartStopStatus.Start)
                    {
                        this.StartContinuousRefresh();
                        this.ViewStart();
                    }
                    else
                    {
                        this.ViewStop();
                    }
                    break;
                case "PSType":
                    this.StartContinuousRefresh();
                    this.ViewStop();
                    break;
                case "LdType":
                    this.StartContinuousRefresh();
                    this.ViewStop();
                    break;
            }
            
		}

		/// <summary>
		/// The id comes from the LVModuleMenuEventArgs built from idProvider's mapping.
		/// </summary>
		protected override void OnMenuItemClick( object sender, EventArgs e )
		{
			// Get the id of the selected item
			string id = ( (LVModuleMenuEventArgs)e ).Id;

			// Process the command
			this.ProcessCommand(id);
		}

		/// <summary>
		/// Only the View menu needs state set before it opens: the Settings item's check is taken
		/// from the panel's IsHidden.
		/// </summary>
		protected override void OnMenuPopUp( object sender, EventArgs e )
		{
			// Get the name of the selected menu
			string menu = ( (LVModuleMenuEventArgs)e ).Id;

			// Process the messages for "View"
			if( menu == "View" )
			{
				// Parse all the submenu items of the "View" menu
				for( int i=0;  i < ( (LVModuleMenuEventArgs)e ).Item.MenuItems.Count;  i++ )
				{
					switch( idProvider.GetId( ( (LVModuleMenuEventArgs)e ).Item.MenuItems[ i ] ) )
					{
						case "View.Settings":
							// Set the checked state of the "View.Settings" menu item based
							// on the Visibility of the Settings panel. The operator "!" is
							// used to invert the boolean value.
							//
							// Meaning: If settings panel is visible, the menu item should be
							// checked. If the settings panel is not visible, the menu item
							// should not be checked.
							this.settingsMenu.Checked = !this.settingsPanel.IsHidden;
							break;
					}
				}
			}
		}

		// Private methods

		private void OnLoad( object sender, EventArgs e )
		{

            // Fetches the controller for the stored index here too, so loading works with index 0
            // when SetModule8960Index was not called first.
            LVModule module = RalneVan.GetApp().Module;

            this.moduleEms = (IEmsDaiController)module.AcqFactory.GetMultiInstanceOf(typeof(IEmsDaiController), this.module8960Index);

            // Panels are created here, not in the constructor, so the panel fields are null until
            // Load runs.
            this.meterPanel = new RalneVanGraphicPanel();
            this.configuration = new RalneVanConfigurationForm();
            this.diagramPanel = new RalneVanDiagramPanel();
            this.frontPanel = new RalneVanFrontPanelForm();

            // Show the panels
            this.meterPanel.DockAreas = DockAreas.Document;
            this.meterPanel.Show(this.dockPanelMeters, DockState.Document);
            this.diagramPanel.DockAreas = DockAreas.Document;
            this.diagramPanel.Show(this.dockPanel, DockState.Document);
            // The controller is started after the meter and diagram panels are shown and before
            // the settings grid is built.
            moduleEms.Start8960();

            this.settingsPanel.InitGrid(this.settings);
            this.settingsPanel.Show(this.dockPanel, DockState.DockRight);
            this.settingsPanel.DockStateChanged += new EventHandler(ReSize);

            // Supply and load types are reset to their defaults on every load.
            this.settings["PSType"].Value = this.settings["PSType"].DefaultValue;
            this.settings["LdType"].Value = this.settings["LdType"].DefaultValue;

            // Settings switch to the functions that match the stored LoadSwitch, and the diagram
            // follows.
            if (!this.settings.LoadSwitch)
            {
                this.settings.SelectPowerSupply();
            }
            else
            {
                this.settings.SelectLoad();
            }
            this.diagramPanel.UpdateDiagram();
            
            // Write the loaded settings
            this.settings.Write();
            // Polling starts only after the first, untagged Write of the loaded settings.
            timerPoll.Start();

            // In quality-control mode a Tools entry is appended whose click runs
            // OverwriteFrictionLUT.
            if (RalneVan.GetApp().ProgramMode == LVApp.ExecutingMode.QualityControl)
            {
                createFrictionLUT = new MenuItem();
                createFrictionLUT.Index = 4;
                createFrictionLUT.Text = "[QC]:Overwrite default friction compensation table";

                toolsMenu.MenuItems.Add(createFrictionLUT);
                createFrictionLUT.Click += new EventHandler(OnCreateFrictionLUT);
            }

		}

        /// <summary>
        /// Parses valueText back to a float and appends one data row; text that fails to parse is
        /// stored as 0. The formatting in GetTableData and this parse both use the current culture,
        /// so the decimal separators agree.
        /// </summary>
        private void AddRecord(ref ArrayList data, string text, string valueText)
        {
            string instrument = RalneVan.GetApp().GetType().Name;
            LVRecordData recordData = new LVRecordData();
            float value;

            try
            {
                value = Convert.ToSingle(valueText);
            }
            catch
            {
                value = 0;
            }

            recordData = new LVRecordData(instrument, text, value);
            data.Add(recordData);
        }

		/// <summary>
		/// Saves the app state, stops output, returns activation and focus to the host window, then
		/// closes the controller fetched for the stored index.
		/// </summary>
		private void OnClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
		{
            LVModule module = RalneVan.GetApp().Module;

            this.moduleEms = (IEmsDaiController)module.AcqFactory.GetMultiInstanceOf(typeof(IEmsDaiController), this.module8960Index);

			RalneVan.GetApp().SaveState();
			this.settings[ "OpStatus" ].Value = StartStopStatus.Stop;
			Win32.SetActiveWindow((long)RalneVan.GetApp().GetWndParent());
			Win32.SetFocus((long)RalneVan.GetApp().GetWndParent());
            moduleEms.Close8960();

		}

		/// <summary>
		/// Single dispatch point for menu and toolbar ids; an unknown id writes a trace line and
		/// does nothing else.
		/// </summary>
		private void ProcessCommand(string id)
		{
			// Dispatch the event based on the sender id
			switch(id)
			{
				case "File.Close":
					this.Close();
					break;
                

				case "View.Settings":
					this.Show8960CtrlSettingsPanel();
					break;

                case "View.ZoomIn":
                    this.diagramPanel.ZoomIn();
                    break;

                case "View.ZoomOut":
                    this.diagramPanel.ZoomOut();
                    break;

				// A one-shot refresh also ends continuous refresh before writing "Refresh".
				case "View.Refresh":
					this.StopContinuousRefresh();
					this.settings.Write( "Refresh" );
					break;

				// Toggles by the menu check, which StartContinuousRefresh and
				// StopContinuousRefresh keep in step with the timer.
				case "View.ContinuousRefresh":
					if(viewContinuousRefreshMenu.Checked)
					{
						this.StopContinuousRefresh();
					} else
					{
						this.StartContinuousRefresh();
					}
					break;

				// The dialog gets the current unit system before it opens modally.
				case "Tools.Configuration":
                    this.configuration.SetUnits(this.units);
					this.configuration.ShowDialog();
					break;

                case "Tools.FrictionComp":
                    this.StartFrictionCompensation();
                    break;

                case "Tools.CopyDefaultFriction":
                    this.CopyDefaultFriction();
                    break;

				case "Help.Contents":
					Help.ShowHelp( this, this.mHelpProvider.HelpNamespace);
					break;

				default:
					Trace.WriteLine( "OnMenuItemClick - Id de menu invalide : " + id );
					break;
			}
		}

        /// <summary>
        /// Sets the menu check and the meter toolbar button together with the timer; needs
        /// meterPanel, so it is usable only after OnLoad.
        /// </summary>
        private void StartContinuousRefresh()
        {
            this.viewContinuousRefreshMenu.Checked = true;
            this.meterPanel.ContRefreshButton.Checked = true;
            this.timerRefresh.Start();
        }

        private void StopContinuousRefresh()
        {
            this.timerRefresh.Stop();
            this.viewContinuousRefreshMenu.Checked = false;
            this.meterPanel.ContRefreshButton.Checked = false;
        }

		/// <summary>
		/// An unchecked menu shows the panel, creating a new one instead if the field is null; a
		/// checked menu hides it. OnMenuPopUp has already set the check from the panel's visibility
		/// before the click arrives.
		/// </summary>
		private void Show8960CtrlSettingsPanel()
		{
			if( !this.settingsMenu.Checked )
			{
				// Create the settings panel instance if it does not exist
				if( this.settingsPanel == null )
				{
					this.settingsPanel = new SettingPanel(this.GetType().Assembly, "RaltaLia.Instruments.RalneVan.Resources.Translation.Strings", "MainSettings");
				}
				else
				{
					// Show it
					this.settingsPanel.Show();
				}
			} else {
				// Hide the settings panel
				this.settingsPanel.Hide();
			}
		}

		/// <summary>
		/// Runs on a thread-pool thread every 500 ms while continuous refresh is on.
		/// </summary>
		private void OnRefreshTick( object sender, EventArgs e )
		{
			this.settings.Write( "Refresh" );
		}

        /// <summary>
        /// Runs on the UI thread once per second.
        /// </summary>
        private void OnPollTick(object sender, EventArgs e)
        {
            this.settings.Write("Poll");
        }

        /// <summary>
        /// Refuses to start unless the settings are in load mode. Otherwise two dialogs must both
        /// return OK; the first also asks whether to skip warm-up, and Cancel on either leaves
        /// everything as it was. After confirmation it subscribes to the popper, puts the
        /// controller into friction calibration mode, picks WarmUp or _2500RPM and fires the first
        /// tick after 100 ms.
        /// </summary>
        private void StartFrictionCompensation()
        {
            DialogResult result;

            Boolean skipWarmUp = true;

            if (!this.settings.LoadSwitch)
            {
                MessageBox.Show(Strings.MessageFrictionLoadSwitch1 + " " + Strings.MessageFrictionLoadSwitch2, Strings.FrictionComp,
                                MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            else
            {
                RalneVanFrictionDlg dlgSkipWarmup = new RalneVanFrictionDlg();
                dlgSkipWarmup.SetTitle(Strings.FrictionComp);
                dlgSkipWarmup.SetMsg(Strings.WarningFrictionCompStart1 + "\n\n" + Strings.WarningFrictionCompStart2 + "\n\n" + Strings.WarningFrictionCompStart3);
                dlgSkipWarmup.SetCheckBoxText(Strings.FrictionSkipWarmUp);
                dlgSkipWarmup.SetOK(Strings.WarningOk);
                dlgSkipWarmup.SetCancel(Strings.WarningCancel);
                result = dlgSkipWarmup.ShowDialog();
                // The skip choice is read right after the first dialog closes and is used only
                // once the second dialog also returns OK.
                skipWarmUp = dlgSkipWarmup.GetCheckBoxSkipWarmUp();

                if (result == DialogResult.Cancel)
                {
                    return;
                }

                RalneVanWarningDlg warningDlg = new RalneVanWarningDlg();
                warningDlg.SetTitle(Strings.Warning);
                warningDlg.SetWarning(Strings.Warning);
                warningDlg.SetMsg(Strings.WarningMsg);
                warningDlg.SetOK(Strings.WarningOk);
                warningDlg.SetCancel(Strings.WarningCancel);
                result = warningDlg.ShowDialog();

                if (result == DialogResult.Cancel)
                {
                    return;
                }

                // Clicked on OK: start friction cal

                // Show the calibration message with a cancel button
                LVMessagePopperEx.ButtonClick += new LVMessagePopperEx.LVMessagePopperExEvent(MessagePopButtonClick);
                // The popper's cancel button reaches MessagePopButtonClick; the handler is
                // unsubscribed again at End, Aborted or Fault.
                LVMessagePopperEx.Show(Strings.MessageFrictionCalibrating,
                                       Strings.ConfigurationCancel);

                // Send friction cal mode to EMS controller
                this.moduleEms.Set8960FrictionCalibrationMode();

                if (skipWarmUp)
                {
                    // Skipping warm-up goes straight to the step that sets 2500 rpm and starts the
                    // 7 s settling wait.
                    this.frictionCompState = FrictionState._2500RPM;
                }
                else
                {
                    this.frictionCompState = FrictionState.WarmUp;
                }

                // Clears any cancel left over from an earlier run before the timer starts.
                this.frictionCancelled = false;
                this.timerFriction.Interval = 100;
                this.timerFriction.Start();
            }
        }

        /// <summary>
        /// Each tick runs one step of the calibration on a thread-pool thread. From _2250RPM down,
        /// a state stores a point measured at the speed set on the previous tick, then commands the
        /// next lower speed. The sweep stores 13 points: 2500, 2250, 2000, 1750, 1500, 1250, 1000,
        /// 750, 500, 375, 250, 150 and 50 rpm. With 7 s per step it lasts about 91 s after the 2500
        /// rpm setup, plus 3 minutes when warm-up runs.
        /// </summary>
        private void OnTimerFriction(object sender, ElapsedEventArgs e)
        {
            double[] angles;  // storage for lookup data (pairs of <Torque, angle>)

            Int32[] values;


            // A fault takes priority over a cancel and over whatever step was pending.
            if (this.fault)
            {
                frictionCompState = FrictionState.Fault;
            }
            // A cancel that came while the previous tick ran is not lost to that tick's next step.
            else if (this.frictionCancelled && frictionCompState != FrictionState.None)
            {
                frictionCompState = FrictionState.Aborted;
            }
            switch (frictionCompState)
            {
                case FrictionState.WarmUp:
                    this.polynome.Clear();
                    this.timerFriction.Interval = 180000;
                    // Warm up for 3 min
                    // Friction comp state machine
                    // At end of this state, load switch is ON at 2500 rpm.
                    // At this point, about 4kW will be dissipated through load resistors for 3 minutes
                    // After 3 minutes, measure torque at 2500 rpm

                    // Set load switch
                    this.settings["LdType"].Value = LoadType.FixedResistance;
                    // Load type, Start and 2500 rpm are set in this order; _2500RPM sets them
                    // again once the warm-up ends.
                    this.settings["OpStatus"].Value = StartStopStatus.Start;
                    this.settings["SpCSPrimeMoverCW"].Value = 2500f;

                    this.frictionCompState = FrictionState._2500RPM;
                    break;

                case FrictionState._2500RPM:
                    // 7 second delay to stabilize
                    this.polynome.Clear();
                    // From here the interval stays 7000 ms until the run ends, so every later
                    // speed holds for 7 s before its reading.
                    this.timerFriction.Interval = 7000;
                    // Set load switch (again)
                    this.settings["LdType"].Value = LoadType.FixedResistance;
                    // Set op status (again)
                    this.settings["OpStatus"].Value = StartStopStatus.Start;

                    // Set speed to 2500 RPM
                    this.settings["SpCSPrimeMoverCW"].Value = 2500f;
                    // Each state is named after the speed it commands; the reading taken in the
                    // next state therefore belongs to 2500 rpm.
                    this.frictionCompState = FrictionState._2250RPM;
                    break;

                case FrictionState._2250RPM:
                    // Data was stabilized from previous timer interval,
                    // take measurement now

                    // Torque is meter index 0,
                    // speed is meter index 1
                    this.polynome.AddPoint(meterPanel.Meter1.Value, -meterPanel.Meter2.Value);
                    // Speed is stored negated, so every point pairs torque with minus the measured
                    // speed.
                    this.settings["SpCSPrimeMoverCW"].Value = 2250f;
                    this.frictionCompState = FrictionState._2000RPM;
                    break;

                case FrictionState._2000RPM:
                    this.polynome.AddPoint(meterPanel.Meter1.Value, -meterPanel.Meter2.Value);
                    this.settings["SpCSPrimeMoverCW"].Value = 2000f;
                    this.frictionCompState = FrictionState._1750RPM;
                    break;

                case FrictionState._1750RPM:
                    this.polynome.AddPoint(meterPanel.Meter1.Value, -meterPanel.Meter2.Value);
                    this.settings["SpCSPrimeMoverCW"].Value = 1750f;
                    this.frictionCompState = FrictionState._1500RPM;
                    break;

                case FrictionState._1500RPM:
                    this.polynome.AddPoint(meterPanel.Meter1.Value, -meterPanel.Meter2.Value);
                    this.settings["SpCSPrimeMoverCW"].Value = 1500f;
                    this.frictionCompState = FrictionState._1250RPM;
                    break;

                case FrictionState._1250RPM:
                    this.polynome.AddPoint(meterPanel.Meter1.Value, -meterPanel.Meter2.Value);
                    this.settings["SpCSPrimeMoverCW"].Value = 1250f;
                    this.frictionCompState = FrictionState._1000RPM;
                    break;

                case FrictionState._1000RPM:
                    this.polynome.AddPoint(meterPanel.Meter1.Value, -meterPanel.Meter2.Value);
                    this.settings["SpCSPrimeMoverCW"].Value = 1000f;
                    this.frictionCompState = FrictionState._750RPM;
                    break;

                case FrictionState._750RPM:
                    this.polynome.AddPoint(meterPanel.Meter1.Value, -meterPanel.Meter2.Value);
                    this.settings["SpCSPrimeMoverCW"].Value = 750f;
                    this.frictionCompState = FrictionState._500RPM;
                    break;

                case FrictionState._500RPM:
                    this.polynome.AddPoint(meterPanel.Meter1.Value, -meterPanel.Meter2.Value);
                    this.settings["SpCSPrimeMoverCW"].Value = 500f;
                    this.frictionCompState = FrictionState._375RPM;
                    break;

                // Below 500 rpm the steps narrow from 250 to 125, 125, 100 and 100 rpm.
                case FrictionState._375RPM:
                    this.polynome.AddPoint(meterPanel.Meter1.Value, -meterPanel.Meter2.Value);
                    this.settings["SpCSPrimeMoverCW"].Value = 375f;
                    this.frictionCompState = FrictionState._250RPM;
                    break;

                case FrictionState._250RPM:
                    this.polynome.AddPoint(meterPanel.Meter1.Value, -meterPanel.Meter2.Value);
                    this.settings["SpCSPrimeMoverCW"].Value = 250f;
                    this.frictionCompState = FrictionState._150RPM;
                    break;

                case FrictionState._150RPM:
                    this.polynome.AddPoint(meterPanel.Meter1.Value, -meterPanel.Meter2.Value);
                    this.settings["SpCSPrimeMoverCW"].Value = 150f;
                    this.frictionCompState = FrictionState._50RPM;
                    break;

                case FrictionState._50RPM:
                    this.polynome.AddPoint(meterPanel.Meter1.Value, -meterPanel.Meter2.Value);
                    this.settings["SpCSPrimeMoverCW"].Value = 50f;
                    this.frictionCompState = FrictionState.End;
                    break;

                case FrictionState.End:
                    // Collect 50 rpm measurement
                    this.polynome.AddPoint(meterPanel.Meter1.Value, -meterPanel.Meter2.Value);
                    // The motor is brought to 0 rpm and output stopped before the table is
                    // computed.
                    this.settings["SpCSPrimeMoverCW"].Value = 0f;
                    this.settings["OpStatus"].Value = StartStopStatus.Stop;

                    // Create friction comp table                    
                    polynome.Solve();
                    // The table spans 0 to 2500 with 1024 passed as its size argument. Each entry
                    // is scaled by 10000 and truncated toward zero: 0.12345678 becomes 1234 and
                    // -0.00009 becomes 0.
                    angles = polynome.GenerateTable(0, 2500, 1024);
                    values = new Int32[angles.Length];
                    for (int i = 0; i < angles.Length; i++)
                    {
                        values[i] = (Int32)((angles[i]) * 10000);  // Convert to int
                    }

                    // Save the friction table
                    moduleEms.Set8960FrictionLookup(values);

                    // Reset to None before the timer stops; a tick that still fires finds no case
                    // for None and does nothing unless the fault flag is set.
                    this.frictionCompState = FrictionState.None;

                    timerFriction.Stop();
                    LVMessagePopper.Close();   // kill popper
                    // A new delegate for the same target and method compares equal, so this
                    // removes the subscription made at start.
                    LVMessagePopperEx.ButtonClick -= new LVMessagePopperEx.LVMessagePopperExEvent(MessagePopButtonClick);

                    // A temporary TopMost form owns the message box so it opens above other
                    // windows. The tick blocks until the box is closed, and the form is disposed
                    // afterward.
                    Form usedAsTopLevel = new Form();
                    usedAsTopLevel.TopMost = true;
                    MessageBox.Show(usedAsTopLevel, Strings.FrictionCompSuccess, Strings.FrictionComp,
                                    MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    usedAsTopLevel.Dispose();
                    break;

                // Shared exit path: stops the timer, closes the popper, takes the controller out
                // of calibration mode and brings the motor to 0 rpm and Stop.
                case FrictionState.Aborted:
                case FrictionState.Fault:
                    // Popper was clicked or instrument faulted
                    this.timerFriction.Stop();
                    LVMessagePopper.Close();   // kill popper
                    LVMessagePopperEx.ButtonClick -= new LVMessagePopperEx.LVMessagePopperExEvent(MessagePopButtonClick);
                    this.moduleEms.Set8960CancelFrictionCalibrationMode();

                    // Turn off motor
                    this.settings["SpCSPrimeMoverCW"].Value = 0f;
                    this.settings["OpStatus"].Value = StartStopStatus.Stop;

                    if (frictionCompState == FrictionState.Aborted)
                    {
                        Form usedAsTopLevelOnAbort = new Form();
                        usedAsTopLevelOnAbort.TopMost = true;
                        MessageBox.Show(usedAsTopLevelOnAbort, Strings.FrictionCompAborted, Strings.FrictionComp,
                                        MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        usedAsTopLevelOnAbort.Dispose();
                    }
                    // Else, fault: message displayed by other portions of code

                    this.frictionCompState = FrictionState.None;
                    break;
            }
        }

        /// <summary>
        /// Sets both the state and the volatile flag and brings the next tick forward to 10 ms, so
        /// a 3 minute warm-up or a 7 s hold ends almost at once.
        /// </summary>
        void MessagePopButtonClick()
        {
            this.frictionCompState = FrictionState.Aborted;
            this.frictionCancelled = true;
            this.timerFriction.Interval = 10;
        }

        /// <summary>
        /// Asks Yes/No; only Yes makes the controller copy its default friction table.
        /// </summary>
        private void CopyDefaultFriction()
        {
            DialogResult result = MessageBox.Show(Strings.MessageResetFrictionLUT, 
                                                  Strings.ResetFrictionLUT,
                                                  MessageBoxButtons.YesNo);

            if (result == DialogResult.No)
            {
                // User selected "No"
                return;
            }

            else
            {
                moduleEms.Set8960CopyDefaultFriction();
            }
        }

        /// <summary>
        /// Checks quality-control mode itself even though the menu entry exists only in that mode;
        /// Yes sends the overwrite request to the controller.
        /// </summary>
        private void OverwriteFrictionLUT()
        {
            if (RalneVan.GetApp().ProgramMode == LVApp.ExecutingMode.QualityControl)
            {
                DialogResult result = MessageBox.Show(Strings.MessageOverwriteFrictionLUT,
                                                      Strings.OverwriteFrictionLUT,
                                                      MessageBoxButtons.YesNo);

                if (result == DialogResult.No)
                {
                    // User selected "No"
                    return;
                }

                else
                {
                    moduleEms.Set8960OverwriteFrictionLUT();
                }
            }
        }

        /// <summary>
        /// Click handler for the quality-control entry added in OnLoad.
        /// </summary>
        private void OnCreateFrictionLUT(object sender, EventArgs e)
        {
            OverwriteFrictionLUT();
        }

        /// <summary>
        /// On activation the window drops any topmost flag. SWP_NOMOVE and SWP_NOSIZE make
        /// SetWindowPos ignore the 50, 50, 0, 0 position and size arguments.
        /// </summary>
        private void RalneVanModuleForm_Activated(object sender, EventArgs e)
        {
            Win32.SetWindowPos((uint)this.Handle, Win32.HWND_NOTOPMOST, 50, 50, 0, 0, Win32.SWP_SHOWWINDOW | Win32.SWP_NOMOVE | Win32.SWP_NOSIZE);
        }

        private void RalneVanModuleForm_Deactivate(object sender, EventArgs e)
        {
            // Making the window topmost and then clearing the flag raises it to the top of the
            // z-order once without leaving it pinned above other windows.
            Win32.SetWindowPos((uint)this.Handle, Win32.HWND_TOPMOST, 50, 50, 0, 0, Win32.SWP_SHOWWINDOW | Win32.SWP_NOMOVE | Win32.SWP_NOSIZE);
            Win32.SetWindowPos((uint)this.Handle, Win32.HWND_NOTOPMOST, 50, 50, 0, 0, Win32.SWP_SHOWWINDOW | Win32.SWP_NOMOVE | Win32.SWP_NOSIZE);
        }

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			WeifenLuo.WinFormsUI.Docking.DockPanelSkin dockPanelSkin1 = new WeifenLuo.WinFormsUI.Docking.DockPanelSkin();
			WeifenLuo.WinFormsUI.Docking.AutoHideStripSkin autoHideStripSkin1 = new WeifenLuo.WinFormsUI.Docking.AutoHideStripSkin();
			WeifenLuo.WinFormsUI.Docking.DockPanelGradient dockPanelGradient1 = new WeifenLuo.WinFormsUI.Docking.DockPanelGradient();
			WeifenLuo.WinFormsUI.Docking.TabGradient tabGradient1 = new WeifenLuo.WinFormsUI.Docking.TabGradient();
			WeifenLuo.WinFormsUI.Docking.DockPaneStripSkin dockPaneStripSkin1 = new WeifenLuo.WinFormsUI.Docking.DockPaneStripSkin();
			WeifenLuo.WinFormsUI.Docking.DockPaneStripGradient dockPaneStripGradient1 = new WeifenLuo.WinFormsUI.Docking.DockPaneStripGradient();
			WeifenLuo.WinFormsUI.Docking.TabGradient tabGradient2 = new WeifenLuo.WinFormsUI.Docking.TabGradient();
			WeifenLuo.WinFormsUI.Docking.DockPanelGradient dockPanelGradient2 = new WeifenLuo.WinFormsUI.Docking.DockPanelGradient();
			WeifenLuo.WinFormsUI.Docking.TabGradient tabGradient3 = new WeifenLuo.WinFormsUI.Docking.TabGradient();
			WeifenLuo.WinFormsUI.Docking.DockPaneStripToolWindowGradient dockPaneStripToolWindowGradient1 = new WeifenLuo.WinFormsUI.Docking.DockPaneStripToolWindowGradient();
			WeifenLuo.WinFormsUI.Docking.TabGradient tabGradient4 = new WeifenLuo.WinFormsUI.Docking.TabGradient();
			WeifenLuo.WinFormsUI.Docking.TabGradient tabGradient5 = new WeifenLuo.WinFormsUI.Docking.TabGradient();
			WeifenLuo.WinFormsUI.Docking.DockPanelGradient dockPanelGradient3 = new WeifenLuo.WinFormsUI.Docking.DockPanelGradient();
			WeifenLuo.WinFormsUI.Docking.TabGradient tabGradient6 = new WeifenLuo.WinFormsUI.Docking.TabGradient();
			WeifenLuo.WinFormsUI.Docking.TabGradient tabGradient7 = new WeifenLuo.WinFormsUI.Docking.TabGradient();
			WeifenLuo.WinFormsUI.Docking.DockPanelSkin dockPanelSkin2 = new WeifenLuo.WinFormsUI.Docking.DockPanelSkin();
			WeifenLuo.WinFormsUI.Docking.AutoHideStripSkin autoHideStripSkin2 = new WeifenLuo.WinFormsUI.Docking.AutoHideStripSkin();
			WeifenLuo.WinFormsUI.Docking.DockPanelGradient dockPanelGradient4 = new WeifenLuo.WinFormsUI.Docking.DockPanelGradient();
			WeifenLuo.WinFormsUI.Docking.TabGradient tabGradient8 = new WeifenLuo.WinFormsUI.Docking.TabGradient();
			WeifenLuo.WinFormsUI.Docking.DockPaneStripSkin dockPaneStripSkin2 = new WeifenLuo.WinFormsUI.Docking.DockPaneStripSkin();
			WeifenLuo.WinFormsUI.Docking.DockPaneStripGradient dockPaneStripGradient2 = new WeifenLuo.WinFormsUI.Docking.DockPaneStripGradient();
			WeifenLuo.WinFormsUI.Docking.TabGradient tabGradient9 = new WeifenLuo.WinFormsUI.Docking.TabGradient();
			WeifenLuo.WinFormsUI.Docking.DockPanelGradient dockPanelGradient5 = new WeifenLuo.WinFormsUI.Docking.DockPanelGradient();
			WeifenLuo.WinFormsUI.Docking.TabGradient tabGradient10 = new WeifenLuo.WinFormsUI.Docking.TabGradient();
			WeifenLuo.WinFormsUI.Docking.DockPaneStripToolWindowGradient dockPaneStripToolWindowGradient2 = new WeifenLuo.WinFormsUI.Docking.DockPaneStripToolWindowGradient();
			WeifenLuo.WinFormsUI.Docking.TabGradient tabGradient11 = new WeifenLuo.WinFormsUI.Docking.TabGradient();
			WeifenLuo.WinFormsUI.Docking.TabGradient tabGradient12 = new WeifenLuo.WinFormsUI.Docking.TabGradient();
			WeifenLuo.WinFormsUI.Docking.DockPanelGradient dockPanelGradient6 = new WeifenLuo.WinFormsUI.Docking.DockPanelGradient();
			WeifenLuo.WinFormsUI.Docking.TabGradient tabGradient13 = new WeifenLuo.WinFormsUI.Docking.TabGradient();
			WeifenLuo.WinFormsUI.Docking.TabGradient tabGradient14 = new WeifenLuo.WinFormsUI.Docking.TabGradient();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RalneVanModuleForm));
			this.languageProvider = new RaltaLia.Windows.Forms.LVLanguagePropertyProvider(this.components);
			this.fileMenu = new System.Windows.Forms.MenuItem();
			this.fileCloseMenu = new System.Windows.Forms.MenuItem();
			this.viewMenu = new System.Windows.Forms.MenuItem();
			this.settingsMenu = new System.Windows.Forms.MenuItem();
			this.viewZoomSeparator = new System.Windows.Forms.MenuItem();
			this.menuZoomIn = new System.Windows.Forms.MenuItem();
			this.menuZoomOut = new System.Windows.Forms.MenuItem();
			this.viewRefreshSeparator = new System.Windows.Forms.MenuItem();
			this.viewRefreshMenu = new System.Windows.Forms.MenuItem();
			this.viewContinuousRefreshMenu = new System.Windows.Forms.MenuItem();
			this.helpMenu = new System.Windows.Forms.MenuItem();
			this.contentsMenu = new System.Windows.Forms.MenuItem();
			this.toolsMenu = new System.Windows.Forms.MenuItem();
			this.configurationMenu = new System.Windows.Forms.MenuItem();
			this.toolsSeparator = new System.Windows.Forms.MenuItem();
			this.frictionCompMenu = new System.Windows.Forms.MenuItem();
			this.defaultFrictionMenu = new System.Windows.Forms.MenuItem();
			this.idProvider = new RaltaLia.Windows.Forms.LVIdPropertyProvider(this.components);
			this.mainMenu = new RaltaLia.Windows.Forms.LVModuleMenu();
			this.dockPanel = new WeifenLuo.WinFormsUI.Docking.DockPanel();
			this.dockPanelMeters = new WeifenLuo.WinFormsUI.Docking.DockPanel();
			this.statusStrip = new System.Windows.Forms.StatusStrip();
			this.toolStripStatusLabelSerialNumber = new System.Windows.Forms.ToolStripStatusLabel();
			this.toolStripStatusLabelConnectState = new System.Windows.Forms.ToolStripStatusLabel();
			this.tslOpMode = new System.Windows.Forms.ToolStripStatusLabel();
			this.tslTimer = new System.Windows.Forms.ToolStripStatusLabel();
			this.tslStep = new System.Windows.Forms.ToolStripStatusLabel();
			this.tslStopParameter = new System.Windows.Forms.ToolStripStatusLabel();
			this.statusStrip.SuspendLayout();
			this.SuspendLayout();
			// mHelpProvider
			this.mHelpProvider.HelpNamespace = "LVDacEms8960Ctrl0.chm";
			// fileMenu
			this.idProvider.SetId(this.fileMenu, "File");
			this.fileMenu.Index = 0;
			this.fileMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
				this.fileCloseMenu});
			this.fileMenu.Text = "&File";
			this.languageProvider.SetTranslationID(this.fileMenu, "MenuFile");
			// fileCloseMenu
			this.idProvider.SetId(this.fileCloseMenu, "File.Close");
			this.fileCloseMenu.Index = 0;
			this.fileCloseMenu.Text = "&Close";
			this.languageProvider.SetTranslationID(this.fileCloseMenu, "MenuClose");
			// viewMenu
			this.idProvider.SetId(this.viewMenu, "View");
			this.viewMenu.Index = 1;
			this.viewMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
				this.settingsMenu,
				this.viewZoomSeparator,
				this.menuZoomIn,
				this.menuZoomOut,
				this.viewRefreshSeparator,
				this.viewRefreshMenu,
				this.viewContinuousRefreshMenu});
			this.viewMenu.Text = "&View";
			this.languageProvider.SetTranslationID(this.viewMenu, "MenuView");
			// settingsMenu
			this.settingsMenu.Checked = true;
			this.idProvider.SetId(this.settingsMenu, "View.Settings");
			this.settingsMenu.Index = 0;
			this.settingsMenu.Text = "&Settings";
			this.languageProvider.SetTranslationID(this.settingsMenu, "MenuSettings");
			// viewZoomSeparator
			this.viewZoomSeparator.Index = 1;
			this.viewZoomSeparator.Text = "-";
			// menuZoomIn
			this.idProvider.SetId(this.menuZoomIn, "View.ZoomIn");
			this.menuZoomIn.Index = 2;
			this.menuZoomIn.Shortcut = System.Windows.Forms.Shortcut.CtrlIns;
			this.menuZoomIn.Text = "Zoom-In";
			this.languageProvider.SetTranslationID(this.menuZoomIn, "MenuZoomIn");
			// menuZoomOut
			this.idProvider.SetId(this.menuZoomOut, "View.ZoomOut");
			this.menuZoomOut.Index = 3;
			this.menuZoomOut.Shortcut = System.Windows.Forms.Shortcut.CtrlDel;
			this.menuZoomOut.Text = "Zoom-Out";
			this.languageProvider.SetTranslationID(this.menuZoomOut, "MenuZoomOut");
			// viewRefreshSeparator
			this.viewRefreshSeparator.Index = 4;
			this.viewRefreshSeparator.Text = "-";
			// viewRefreshMenu
			this.idProvider.SetId(this.viewRefreshMenu, "View.Refresh");
			this.viewRefreshMenu.Index = 5;
			this.viewRefreshMenu.Shortcut = System.Windows.Forms.Shortcut.F5;
			this.viewRefreshMenu.Text = "&Refresh";
			this.languageProvider.SetTranslationID(this.viewRefreshMenu, "MenuRefresh");
			// viewContinuousRefreshMenu
			this.idProvider.SetId(this.viewContinuousRefreshMenu, "View.ContinuousRefresh");
			this.viewContinuousRefreshMenu.Index = 6;
			this.viewContinuousRefreshMenu.Shortcut = System.Windows.Forms.Shortcut.F6;
			this.viewContinuousRefreshMenu.Text = "&Continuous Refresh";
			this.languageProvider.SetTranslationID(this.viewContinuousRefreshMenu, "MenuContinuousRefresh");
			// helpMenu
			this.idProvider.SetId(this.helpMenu, "Help");
			this.helpMenu.Index = 3;
			this.helpMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
				this.contentsMenu});
			this.helpMenu.Text = "&Help";
			this.languageProvider.SetTranslationID(this.helpMenu, "MenuHelp");
			// contentsMenu
			this.idProvider.SetId(this.contentsMenu, "Help.Contents");
			this.contentsMenu.Index = 0;
			this.contentsMenu.Text = "&Contents and Index...";
			this.languageProvider.SetTranslationID(this.contentsMenu, "MenuContents");
			// toolsMenu
			this.idProvider.SetId(this.toolsMenu, "Tools");
			this.toolsMenu.Index = 2;
			this.toolsMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
				this.configurationMenu,
				this.toolsSeparator,
				this.frictionCompMenu,
				this.defaultFrictionMenu});
			this.toolsMenu.Text = "&Tools";
			this.languageProvider.SetTranslationID(this.toolsMenu, "MenuTools");
			// configurationMenu
			this.idProvider.SetId(this.configurationMenu, "Tools.Configuration");
			this.configurationMenu.Index = 0;
			this.configurationMenu.Text = "&Configuration";
			this.languageProvider.SetTranslationID(this.configurationMenu, "MenuConfiguration");
			// toolsSeparator
			this.toolsSeparator.Index = 1;
			this.toolsSeparator.Text = "-";
			// frictionCompMenu
			this.idProvider.SetId(this.frictionCompMenu, "Tools.FrictionComp");
			this.frictionCompMenu.Index = 2;
			this.frictionCompMenu.Text = "&Friction Compensation Calibration";
			this.languageProvider.SetTranslationID(this.frictionCompMenu, "MenuFrictionComp");
			// defaultFrictionMenu
			this.idProvider.SetId(this.defaultFrictionMenu, "Tools.CopyDefaultFriction");
			this.defaultFrictionMenu.Index = 3;
			this.defaultFrictionMenu.Text = "Copy &Default Friction Compensation";
			this.languageProvider.SetTranslationID(this.defaultFrictionMenu, "MenuCopyDefaultFriction");
			// mainMenu
			this.mainMenu.IdProvider = this.idProvider;
			this.mainMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
				this.fileMenu,
				this.viewMenu,
				this.toolsMenu,
				this.helpMenu});
			this.mainMenu.ItemPopup += new System.EventHandler(this.OnMenuPopUp);
			// dockPanel
			this.dockPanel.ActiveAutoHideContent = null;
			this.dockPanel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
				| System.Windows.Forms.AnchorStyles.Left)
				| System.Windows.Forms.AnchorStyles.Right)));
			this.dockPanel.DockBackColor = System.Drawing.SystemColors.Control;
			this.dockPanel.DockRightPortion = 0.4;
			this.dockPanel.DocumentStyle = WeifenLuo.WinFormsUI.Docking.DocumentStyle.DockingSdi;
			this.dockPanel.Location = new System.Drawing.Point(0, 3);
			this.dockPanel.Name = "dockPanel";
			this.dockPanel.Size = new System.Drawing.Size(940, 330);
			dockPanelGradient1.EndColor = System.Drawing.SystemColors.ControlLight;
			dockPanelGradient1.StartColor = System.Drawing.SystemColors.ControlLight;
			autoHideStripSkin1.DockStripGradient = dockPanelGradient1;
			tabGradient1.EndColor = System.Drawing.SystemColors.Control;
			tabGradient1.StartColor = System.Drawing.SystemColors.Control;
			tabGradient1.TextColor = System.Drawing.SystemColors.ControlDarkDark;
			autoHideStripSkin1.TabGradient = tabGradient1;
			dockPanelSkin1.AutoHideStripSkin = autoHideStripSkin1;
			tabGradient2.EndColor = System.Drawing.SystemColors.ControlLightLight;
			tabGradient2.StartColor = System.Drawing.SystemColors.ControlLightLight;
			tabGradient2.TextColor = System.Drawing.SystemColors.ControlText;
			dockPaneStripGradient1.ActiveTabGradient = tabGradient2;
			dockPanelGradient2.EndColor = System.Drawing.SystemColors.Control;
			dockPanelGradient2.StartColor = System.Drawing.SystemColors.Control;
			dockPaneStripGradient1.DockStripGradient = dockPanelGradient2;
			tabGradient3.EndColor = System.Drawing.SystemColors.ControlLight;
			tabGradient3.StartColor = System.Drawing.SystemColors.ControlLight;
			tabGradient3.TextColor = System.Drawing.SystemColors.ControlText;
			dockPaneStripGradient1.InactiveTabGradient = tabGradient3;
			dockPaneStripSkin1.DocumentGradient = dockPaneStripGradient1;
			tabGradient4.EndColor = System.Drawing.SystemColors.ActiveCaption;
			tabGradient4.LinearGradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
			tabGradient4.StartColor = System.Drawing.SystemColors.GradientActiveCaption;
			tabGradient4.TextColor = System.Drawing.SystemColors.ActiveCaptionText;
			dockPaneStripToolWindowGradient1.ActiveCaptionGradient = tabGradient4;
			tabGradient5.EndColor = System.Drawing.SystemColors.Control;
			tabGradient5.StartColor = System.Drawing.SystemColors.Control;
			tabGradient5.TextColor = System.Drawing.SystemColors.ControlText;
			dockPaneStripToolWindowGradient1.ActiveTabGradient = tabGradient5;
			dockPanelGradient3.EndColor = System.Drawing.SystemColors.ControlLight;
			dockPanelGradient3.StartColor = System.Drawing.SystemColors.ControlLight;
			dockPaneStripToolWindowGradient1.DockStripGradient = dockPanelGradient3;
			tabGradient6.EndColor = System.Drawing.SystemColors.GradientInactiveCaption;
			tabGradient6.LinearGradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
			tabGradient6.StartColor = System.Drawing.SystemColors.GradientInactiveCaption;
			tabGradient6.TextColor = System.Drawing.SystemColors.ControlText;
			dockPaneStripToolWindowGradient1.InactiveCaptionGradient = tabGradient6;
			tabGradient7.EndColor = System.Drawing.Color.Transparent;
			tabGradient7.StartColor = System.Drawing.Color.Transparent;
			tabGradient7.TextColor = System.Drawing.SystemColors.ControlDarkDark;
			dockPaneStripToolWindowGradient1.InactiveTabGradient = tabGradient7;
			dockPaneStripSkin1.ToolWindowGradient = dockPaneStripToolWindowGradient1;
			dockPanelSkin1.DockPaneStripSkin = dockPaneStripSkin1;
			RalneVanDockTheme.Apply(this.dockPanel);
			this.dockPanel.TabIndex = 0;
			// dockPanelMeters
			this.dockPanelMeters.ActiveAutoHideContent = null;
			this.dockPanelMeters.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.dockPanelMeters.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.dockPanelMeters.DockBackColor = System.Drawing.SystemColors.Control;
			this.dockPanelMeters.DocumentStyle = WeifenLuo.WinFormsUI.Docking.DocumentStyle.DockingSdi;
			this.dockPanelMeters.Location = new System.Drawing.Point(0, 337);
			this.dockPanelMeters.Name = "dockPanelMeters";
			this.dockPanelMeters.Size = new System.Drawing.Size(940, 192);
			dockPanelGradient4.EndColor = System.Drawing.SystemColors.ControlLight;
			dockPanelGradient4.StartColor = System.Drawing.SystemColors.ControlLight;
			autoHideStripSkin2.DockStripGradient = dockPanelGradient4;
			tabGradient8.EndColor = System.Drawing.SystemColors.Control;
			tabGradient8.StartColor = System.Drawing.SystemColors.Control;
			tabGradient8.TextColor = System.Drawing.SystemColors.ControlDarkDark;
			autoHideStripSkin2.TabGradient = tabGradient8;
			dockPanelSkin2.AutoHideStripSkin = autoHideStripSkin2;
			tabGradient9.EndColor = System.Drawing.SystemColors.ControlLightLight;
			tabGradient9.StartColor = System.Drawing.SystemColors.ControlLightLight;
			tabGradient9.TextColor = System.Drawing.SystemColors.ControlText;
			dockPaneStripGradient2.ActiveTabGradient = tabGradient9;
			dockPanelGradient5.EndColor = System.Drawing.SystemColors.Control;
			dockPanelGradient5.StartColor = System.Drawing.SystemColors.Control;
			dockPaneStripGradient2.DockStripGradient = dockPanelGradient5;
			tabGradient10.EndColor = System.Drawing.SystemColors.ControlLight;
			tabGradient10.StartColor = System.Drawing.SystemColors.ControlLight;
			tabGradient10.TextColor = System.Drawing.SystemColors.ControlText;
			dockPaneStripGradient2.InactiveTabGradient = tabGradient10;
			dockPaneStripSkin2.DocumentGradient = dockPaneStripGradient2;
			tabGradient11.EndColor = System.Drawing.SystemColors.ActiveCaption;
			tabGradient11.LinearGradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
			tabGradient11.StartColor = System.Drawing.SystemColors.GradientActiveCaption;
			tabGradient11.TextColor = System.Drawing.SystemColors.ActiveCaptionText;
			dockPaneStripToolWindowGradient2.ActiveCaptionGradient = tabGradient11;
			tabGradient12.EndColor = System.Drawing.SystemColors.Control;
			tabGradient12.StartColor = System.Drawing.SystemColors.Control;
			tabGradient12.TextColor = System.Drawing.SystemColors.ControlText;
			dockPaneStripToolWindowGradient2.ActiveTabGradient = tabGradient12;
			dockPanelGradient6.EndColor = System.Drawing.SystemColors.ControlLight;
			dockPanelGradient6.StartColor = System.Drawing.SystemColors.ControlLight;
			dockPaneStripToolWindowGradient2.DockStripGradient = dockPanelGradient6;
			tabGradient13.EndColor = System.Drawing.SystemColors.GradientInactiveCaption;
			tabGradient13.LinearGradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
			tabGradient13.StartColor = System.Drawing.SystemColors.GradientInactiveCaption;
			tabGradient13.TextColor = System.Drawing.SystemColors.ControlText;
			dockPaneStripToolWindowGradient2.InactiveCaptionGradient = tabGradient13;
			tabGradient14.EndColor = System.Drawing.Color.Transparent;
			tabGradient14.StartColor = System.Drawing.Color.Transparent;
			tabGradient14.TextColor = System.Drawing.SystemColors.ControlDarkDark;
			dockPaneStripToolWindowGradient2.InactiveTabGradient = tabGradient14;
			dockPaneStripSkin2.ToolWindowGradient = dockPaneStripToolWindowGradient2;
			dockPanelSkin2.DockPaneStripSkin = dockPaneStripSkin2;
			RalneVanDockTheme.Apply(this.dockPanelMeters);
			this.dockPanelMeters.TabIndex = 8;
			// statusStrip
			this.statusStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.toolStripStatusLabelSerialNumber,
				this.toolStripStatusLabelConnectState,
				this.tslOpMode,
				this.tslTimer,
				this.tslStep,
				this.tslStopParameter});
			this.statusStrip.Location = new System.Drawing.Point(0, 529);
			this.statusStrip.Name = "statusStrip";
			this.statusStrip.Size = new System.Drawing.Size(940, 24);
			this.statusStrip.TabIndex = 9;
			this.statusStrip.Text = "statusStrip1";
			// toolStripStatusLabelSerialNumber
			this.toolStripStatusLabelSerialNumber.Name = "toolStripStatusLabelSerialNumber";
			this.toolStripStatusLabelSerialNumber.Size = new System.Drawing.Size(184, 19);
			this.toolStripStatusLabelSerialNumber.Text = "toolStripStatusLabelSerialNumber";
			// toolStripStatusLabelConnectState
			this.toolStripStatusLabelConnectState.Name = "toolStripStatusLabelConnectState";
			this.toolStripStatusLabelConnectState.Size = new System.Drawing.Size(183, 19);
			this.toolStripStatusLabelConnectState.Text = "toolStripStatusLabelConnectState";
			// tslOpMode
			this.tslOpMode.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.Left;
			this.tslOpMode.BorderStyle = System.Windows.Forms.Border3DStyle.Etched;
			this.tslOpMode.Name = "tslOpMode";
			this.tslOpMode.Size = new System.Drawing.Size(70, 19);
			this.tslOpMode.Text = "tslOpMode";
			// tslTimer
			this.tslTimer.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.Left;
			this.tslTimer.BorderStyle = System.Windows.Forms.Border3DStyle.Etched;
			this.tslTimer.Name = "tslTimer";
			this.tslTimer.Size = new System.Drawing.Size(54, 19);
			this.tslTimer.Text = "tslTimer";
			// tslStep
			this.tslStep.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.Left;
			this.tslStep.BorderStyle = System.Windows.Forms.Border3DStyle.Etched;
			this.tslStep.Name = "tslStep";
			this.tslStep.Size = new System.Drawing.Size(46, 19);
			this.tslStep.Text = "tslStep";
			// tslStopParameter
			this.tslStopParameter.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.Left;
			this.tslStopParameter.BorderStyle = System.Windows.Forms.Border3DStyle.Etched;
			this.tslStopParameter.Name = "tslStopParameter";
			this.tslStopParameter.Size = new System.Drawing.Size(101, 19);
			this.tslStopParameter.Text = "tslStopParameter";
			// RalneVanModuleForm
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(940, 553);
			this.Controls.Add(this.dockPanelMeters);
			this.Controls.Add(this.dockPanel);
			this.Controls.Add(this.statusStrip);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Sizable;
			this.HelpFileName = "LVDacEms8960Ctrl0.chm";
			this.HelpNamespace = "LVDacEms8960Ctrl0.chm";
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Menu = this.mainMenu;
			this.MinimumSize = new System.Drawing.Size(16, 415);
			this.Name = "RalneVanModuleForm";
			this.mHelpProvider.SetShowHelp(this, true);
			this.ShowInTaskbar = false;
			this.Text = "Four-Quadrant DC Power Source Measuring/Control Function";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.OnClosing);
			this.Load += new System.EventHandler(this.OnLoad);
			this.statusStrip.ResumeLayout(false);
			this.statusStrip.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion

	}

	#endregion
}
