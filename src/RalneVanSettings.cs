/*
 * Holds one RalneVan instrument's state as settings. Private fields keep each value with its
 * starting default, and public properties expose them to the Setting base class. Their attributes
 * carry the validation range, display format, step, default, type converter and translated
 * category. The constructor creates a stopped 250 ms irradiance timer, attaches the shared
 * OnSettingsChanged handler to each setting it names, and narrows the LdType setting to a fixed
 * list of load types. Most setters store what they are given; the PSType and LdType setters coerce
 * values outside their enums, and LdType also steps forward to a value in its allowed list.
 */
using System;
using System.ComponentModel;
using System.Timers;
using RaltaLia.Settings;
using static RaltaLia.LVDacEms.LVEmsCommon.LVEms8960;
using RaltaLia.LVDacEms.LVEmsCommon;

namespace RaltaLia.Instruments.RalneVan
{
    public partial class RalneVanSettings : Setting
    {
        /// <summary>
        /// Passed as the ordering argument of the Translation attributes in the "CategoryFunction"
        /// category; CategorySettingsOrder does the same for "CategorySettings".
        /// </summary>
        public const Int32 CategoryFunctionOrder = 2;
        public const Int32 CategorySettingsOrder = 1;

        /// <summary>
        /// Speed and torque limits form three matched pairs, one per suffix, and each minimum is
        /// the negative of its maximum. In every pair the speed bound times the torque bound is
        /// 7500 (5000 × 1.5, 2500 × 3.0, 1875 × 4.0), so a suffix with a wider torque range has a
        /// proportionally narrower speed range.
        /// </summary>
        private const float SPEED_MIN_24_12 = -5000.0F;
        private const float SPEED_MIN_24_24 = -2500.0F;
        private const float SPEED_MIN_24_32 = -1875.0F;
        private const float SPEED_MAX_24_12 = 5000.0F;
        private const float SPEED_MAX_24_24 = 2500.0F;
        private const float SPEED_MAX_24_32 = 1875.0F;
        /// <summary>
        /// Torque bounds matching the speed bounds of the same suffix: going from 1.5 to 3.0
        /// doubles the torque bound while the speed bound halves from 5000 to 2500.
        /// </summary>
        private const float T_MIN_24_12 = -1.5F;
        private const float T_MIN_24_24 = -3.0F;
        private const float T_MIN_24_32 = -4.0F;
        private const float T_MAX_24_12 = 1.5F;
        private const float T_MAX_24_24 = 3.0F;
        private const float T_MAX_24_32 = 4.0F;

        private ThermistorType thermistorType = ThermistorType.TypeA;

        private PulleyRatio pRatio = PulleyRatio.Ratio5to11;
        private Module8960Packages packages = new Module8960Packages(Module8960Packages.Package.None);

        #region Non-programmable parameters
        private YesNo recordData;
        /// <summary>
        /// Together with the power supply off and the load open circuit, these starting values
        /// describe an idle instrument until the settings are changed.
        /// </summary>
        private StartStopStatus opStatus = RaltaLia.Settings.StartStopStatus.Stopped;
        private PowerSupplyType psType = PowerSupplyType.PSOff;
        private LoadType ldType = LoadType.OpenCct;
        private Int32 units = 0;    //Munites 0=English, 1=Metric
        #endregion
        //Maximum number of steps allowed for the solar irradiance parameter.
        private const Int32 IRRADIANCE_STEP_MAX = 50;

        private Boolean manualOnly = false;

        private Boolean loadSwitch = true; //Current "ON/OFF" switch state -> false = Switch OFF, true = Switch ON
        

        #region Parameters: Knob controls
        /// <summary>
        /// Each control source starts as Local, and the properties below store a new source without
        /// any check.
        /// </summary>
        private KnobControl voltageCtrl = KnobControl.Local;
        private KnobControl currentCtrl = KnobControl.Local;
        private SliderControl solarIrradianceCtrl = SliderControl.Local;
        #endregion

        #region Parameters: Single modules
        /// <summary>
        /// Voltage and Current each hold one signed setpoint. The Plus/Neg fields hold the same
        /// quantity split by sign: voltage 0 to 147 and -147 to 0, current 0 to 5 and -5 to 0.
        /// Together each pair spans the signed range of its single-value property.
        /// </summary>
        private float voltage = 0.0F;
        private float voltagePlus = 0.0F;  //Used if Single Polarity PS Module
        private float voltageNeg = 0.0F;   //Used if Single Polarity PS Module
        private float current = 0.0F;
        private float currentPlus = 0.0F; // Used if Single Polarity PS Module
        private float currentNeg = 0.0F;  //  Used if Single Polarity PS Module

        //AC Power Source module
        private float acSourceVoltage = 0.0F;
        /// <summary>
        /// Held as Int32 to match the IntTypeConverter and the integer Validation attributes on
        /// ACSourceOffset and ACSourceFrequency.
        /// </summary>
        private Int32 acSourceOffset = 0;
        private Int32 acSourceFrequency = 0;
        private float acSource50HzVoltage = 0.0F;
        private float acSource60HzVoltage = 0.0F;
        #endregion

        #region Parameters: Pair of modules: Prime Mover and Mechanical Load
        /// <summary>
        /// These control sources start as Local, like the single-module knobs above.
        /// </summary>
        private KnobControl torqueCtrl = KnobControl.Local;
        private KnobControl speedCtrl = KnobControl.Local;
        private float tqTorque2Quad = 0.0F;
        private float spPrimeMoverCW = 0.0F;
        private float spPrimeMoverCCW = 0.0F;
        private float spCSPrimeMoverCW = 0.0F;
        private float spCSPrimeMoverCCW = 0.0F;
        private float spSpeed4Quad = 0.0F;
        private float tqCTPrimeMoverCW = 0.0F;
        private float tqCTPrimeMoverCCW = 0.0F;
        #endregion

        #region Parameters: Mechanical Load module
        private MechanicalLoadType mlType = MechanicalLoadType.MachLoad;
        private float mlInertia = 0.01F;            // kg.m^2
        private float mlFrictionTorque = 0.05F;     // N.m
        #endregion

        #region Parameters: Prime Mover module: Variable Speed
        /// <summary>
        /// With these defaults, 25 steps of 5 s add up to 125 s, and the 0 to 1000 r/min span
        /// divided into 25 parts is 40 r/min per part. The step count is held as a float like the
        /// other values here.
        /// </summary>
        private float ssStartSpeed = 0.0F;          // r/min
        private float ssFinishSpeed = 1000.0F;      // r/min
        private float ssStepNumber = 25.0F;
        private float ssStepTime = 5.0F;            // s
        #endregion

        #region Parameters: Prime Mover module: Variable Torque
        /// <summary>
        /// The finish torque of 3.0 N.m equals T_MAX_24_24. Over 25 parts, the 0 to 3 N.m span is
        /// 0.12 N.m per part, and 25 steps of 5 s again add up to 125 s.
        /// </summary>
        private float tsStartTorque = 0.0F;         // N.m
        private float tsFinishTorque = 3.0F;        // N.m
        private float tsStepNumber = 25.0F;
        private float tsStepTime = 5.0F;            // s
        #endregion

        #region Parameters: Prime Mover module: Wind Turbine
        /// <summary>
        /// Starts with no turbine type selected; the other wind turbine values keep these defaults
        /// until set.
        /// </summary>
        private WindTurbineType wtType = WindTurbineType.None;
        private SliderControl windCtrl = SliderControl.Local;
        private float wtWindSpeed = 12F;            // m/s ***Local or Remote
        private float wtAirDensity = 1.225F;        // kg.m^3
        private float wtInertia = 0.02831F;         // N.m.s^2
        private float wtGearRatio = 1.0F;
        #endregion

        #region Parameters: Prime Mover module: Hydraulic Turbine
        /// <summary>
        /// The default vane speed of 0.05 lies inside the 0 to htVaneSpeedMax range noted beside
        /// it, with htVaneSpeedMax starting at 10.
        /// </summary>
        private HydraulicTurbineType htType = HydraulicTurbineType.None;
        private SliderControl vaneCtrl = SliderControl.Local;
        private float htVaneSpeed = 0.05F;          // 0 to htVaneSpeedMax; ***Remote or Local
        private float htVaneSpeedMax = 10.0F;       // s
        private float htInertia = 0.3F;             // kg.m^2
        #endregion

        #region Parameters: Bicycle on a road
        /// <summary>
        /// The wheel diameter is in millimetres while the area is in square metres, so the 700 mm
        /// default is 0.7 m in the same base unit. The air density default of 1.225 equals
        /// wtAirDensity, but the two are separate fields.
        /// </summary>
        private float biMass = 90.0F;               // kg
        private float biWheelDiam = 700.0F;         // mm
        private float biCoeffRoll = 0.01F;
        private float biGearRatio = 18.0F;
        private float biArea = 0.5F;                // m^2
        private float biDrag = 0.88F;
        private float biAirDensity = 1.225F;        // kg.m^3
        private float biWindSpeed = 0.0F;
        private float biRoadGrade = 0.0F;           // %
        private float biPowerRider = 150.0F;        // W
        #endregion

        #region Parameters: Battery constant voltage (stage 1 of battery emulation)
        /// <summary>
        /// Starts at 13.8, the same value as flaFloatVoltage below. They are separate fields with
        /// separate settings, so changing one leaves the other as it was.
        /// </summary>
        private float floFloatVoltage = 13.8F;
        #endregion
        #region Parameters: Battery flooded lead-acid (FLA) charge algorithm (option)
        /// <summary>
        /// With these defaults the second current is a quarter of the maximum (0.92 / 4 = 0.23),
        /// and the gassing voltage of 14.4 sits above the float voltage of 13.8.
        /// </summary>
        private float flaMaxCurrent = 0.92F;
        private float flaGassingVoltage = 14.4F;
        private float flaCCurrent = 0.23F;
        private float flaFloatVoltage = 13.8F;
        #endregion
        #region Parameters: Battery constant-voltage (CV) charge algorithm (option)
        private float cvCurrent = 0.1F;
        private float cvCutOffVoltage = 14.5F;
        /// <summary>
        /// Each charge algorithm has its own Tco field, all starting at 50.0, so changing one
        /// algorithm's value leaves the others unchanged.
        /// </summary>
        private float cvTco = 50.0F;
        #endregion
        #region Parameters: Battery temp-compensated constant-voltage (TC) charge algorithm (option)
        private float tcCurrent = 0.2F;
        private float tcTimeLimit = 15.0F;
        private float tcTco = 50.0F;
        #endregion
        #region Parameters: Battery delta-V charge algorithm (option)
        private float dVCurrent = 1.0F;
        private float dVdV = 0.065F;
        private float dVTco = 50.0F;
        #endregion
        #region Parameters: Battery delta-T/delta-t charge algorithm (option)
        private float dTCurrent = 1.0F;
        private float dTdTdt = 0.85F;
        private float dTTco = 50.0F;
        #endregion
        #region Parameters: Battery Three-Step Charge algorithm (option)
        private float tscTco = 50.0F;
        private float tscStep1Current = 1.0F;
        private float tscStep1dTdt = 0.85F;
        private float tscStep2Current = 0.2F;  // Float point %
        private float tscStep2Duration = 30.0F;  //Time in Minutes.
        private float tscStep3Current = 0.06F; // Float point %
        #endregion
        #region Parameters: Battery discharge
        /// <summary>
        /// The discharge cut-off of 9.8 is below every charge and float voltage default in this
        /// class.
        /// </summary>
        private float disCurrent = 1.0F;
        private float disDuration = 60.0F;
        private float disCutOffVoltage = 9.8F;
        #endregion
        #region Parameters: Solar Photovoltaic Emulator module
        /// <summary>
        /// All three irradiance fields start at 1000, so they agree until one of them is changed.
        /// </summary>
        private Int32 speIrradiance = 1000;
        private Int32 tempIrradiance = 1000; // used for revert if cancelled
        private Int32 lastIrradiance = 1000;   //used for limits
        /// <summary>
        /// With these defaults the series and parallel counts multiply to 6 × 30 = 180.
        /// </summary>
        private Int32 speNbrInSeries = 6;
        private Int32 speNbrInParallel = 30;
        #endregion

        /// <summary>
        /// System.Timers.Timer raises Elapsed on a thread-pool thread, so the tick handler runs
        /// away from the thread that built this object.
        /// </summary>
        private System.Timers.Timer timerIrradiance;

        /// <summary>
        /// The Constructor.
        /// </summary>
        public RalneVanSettings()
            : base()
        {
            // Initialise the timer.
            this.timerIrradiance = new System.Timers.Timer();
            // 250 ms between Elapsed events gives four ticks per second once the timer is running.
            this.timerIrradiance.Interval = 250;
            // Left stopped, so ticks begin only after Start is called or Enabled is set.
            this.timerIrradiance.Stop();
            // The handler is attached while the timer is stopped, so no tick can reach
            // OnIrradianceTick before construction finishes.
            this.timerIrradiance.Elapsed += new ElapsedEventHandler(this.OnIrradianceTick);


            //Event handlers
            this["PRatio"].SettingsChanged += new SettingsHandler(OnSettingsChanged);
            // Each of these settings shares the one OnSettingsChanged handler, so that handler
            // receives changes from all of them. The string keys match property names such as
            // "PSType" and "LdType"; keep them in step if a property is renamed.
            this["PSType"].SettingsChanged += new SettingsHandler(OnSettingsChanged);
            this["LdType"].SettingsChanged += new SettingsHandler(OnSettingsChanged);
            this["RecordData"].SettingsChanged += new SettingsHandler(OnSettingsChanged);
            this["ThermistorType"].SettingsChanged += new SettingsHandler(OnSettingsChanged);
            this["OpStatus"].SettingsChanged += new SettingsHandler(OnSettingsChanged);

            // Control-source settings for knobs and sliders go through the same handler as the
            // numeric values.
            this["VoltageCtrl"].SettingsChanged += new SettingsHandler(OnSettingsChanged);
            this["CurrentCtrl"].SettingsChanged += new SettingsHandler(OnSettingsChanged);
            this["SolarIrradianceCtrl"].SettingsChanged += new SettingsHandler(OnSettingsChanged);

            this["TorqueCtrl"].SettingsChanged += new SettingsHandler(OnSettingsChanged);
            this["SpeedCtrl"].SettingsChanged += new SettingsHandler(OnSettingsChanged);
            this["WindCtrl"].SettingsChanged += new SettingsHandler(OnSettingsChanged);
            this["VaneCtrl"].SettingsChanged += new SettingsHandler(OnSettingsChanged);

            this["Voltage"].SettingsChanged += new SettingsHandler(OnSettingsChanged);
            this["VoltagePlus"].SettingsChanged += new SettingsHandler(OnSettingsChanged);
            this["VoltageNeg"].SettingsChanged += new SettingsHandler(OnSettingsChanged);
            this["Current"].SettingsChanged += new SettingsHandler(OnSettingsChanged);
            this["CurrentPlus"].SettingsChanged += new SettingsHandler(OnSettingsChanged);
            this["CurrentNeg"].SettingsChanged += new SettingsHandler(OnSettingsChanged);

            // AC source subscriptions, including the separate 50 Hz and 60 Hz voltages.
            this["ACSourceVoltage"].SettingsChanged += new SettingsHandler(OnSettingsChanged);
            this["ACSourceFrequency"].SettingsChanged += new SettingsHandler(OnSettingsChanged);
            this["ACSourceOffset"].SettingsChanged += new SettingsHandler(OnSettingsChanged);
            this["ACSource50HzVoltage"].SettingsChanged += new SettingsHandler(OnSettingsChanged);
            this["ACSource60HzVoltage"].SettingsChanged += new SettingsHandler(OnSettingsChanged);

            // Subscriptions for the float stage, each charge algorithm and discharge, with one key
            // per field in those regions.
            this["FloFloatVoltage"].SettingsChanged += new SettingsHandler(OnSettingsChanged);
            this["FlaMaxCurrent"].SettingsChanged += new SettingsHandler(OnSettingsChanged);
            this["FlaGassingVoltage"].SettingsChanged += new SettingsHandler(OnSettingsChanged);
            this["FlaCCurrent"].SettingsChanged += new SettingsHandler(OnSettingsChanged);
            this["FlaFloatVoltage"].SettingsChanged += new SettingsHandler(OnSettingsChanged);
            this["CvCurrent"].SettingsChanged += new SettingsHandler(OnSettingsChanged);
            this["CvCutOffVoltage"].SettingsChanged += new SettingsHandler(OnSettingsChanged);
            this["CvTco"].SettingsChanged += new SettingsHandler(OnSettingsChanged);
            this["TcCurrent"].SettingsChanged += new SettingsHandler(OnSettingsChanged);
            this["TcTimeLimit"].SettingsChanged += new SettingsHandler(OnSettingsChanged);
            this["TcTco"].SettingsChanged += new SettingsHandler(OnSettingsChanged);
            this["DVCurrent"].SettingsChanged += new SettingsHandler(OnSettingsChanged);
            this["DVDV"].SettingsChanged += new SettingsHandler(OnSettingsChanged);
            this["DVTco"].SettingsChanged += new SettingsHandler(OnSettingsChanged);
            this["DTCurrent"].SettingsChanged += new SettingsHandler(OnSettingsChanged);
            this["DTdTdt"].SettingsChanged += new SettingsHandler(OnSettingsChanged);
            this["DTTco"].SettingsChanged += new SettingsHandler(OnSettingsChanged);
            this["TscTco"].SettingsChanged += new SettingsHandler(OnSettingsChanged);
            this["TscStep1Current"].SettingsChanged += new SettingsHandler(OnSettingsChanged);
            this["TscStep1dTdt"].SettingsChanged += new SettingsHandler(OnSettingsChanged);
            this["TscStep2Current"].SettingsChanged += new SettingsHandler(OnSettingsChanged);
            this["TscStep2Duration"].SettingsChanged += new SettingsHandler(OnSettingsChanged);
            this["TscStep3Current"].SettingsChanged += new SettingsHandler(OnSettingsChanged);
            this["DisCurrent"].SettingsChanged += new SettingsHandler(OnSettingsChanged);
            this["DisDuration"].SettingsChanged += new SettingsHandler(OnSettingsChanged);
            this["DisCutOffVoltage"].SettingsChanged += new SettingsHandler(OnSettingsChanged);

            // Subscriptions for the prime mover and mechanical load pair, then the sweep, wind,
            // solar, hydraulic and bicycle groups.
            this["TqTorque2Quad"].SettingsChanged += new SettingsHandler(OnSettingsChanged);
            this["SpPrimeMoverCW"].SettingsChanged += new SettingsHandler(OnSettingsChanged);
            this["SpPrimeMoverCCW"].SettingsChanged += new SettingsHandler(OnSettingsChanged);
            this["SpCSPrimeMoverCW"].SettingsChanged += new SettingsHandler(OnSettingsChanged);
            this["SpCSPrimeMoverCCW"].SettingsChanged += new SettingsHandler(OnSettingsChanged);
            this["SpSpeed4Quad"].SettingsChanged += new SettingsHandler(OnSettingsChanged);
            this["TqCTPrimeMoverCW"].SettingsChanged += new SettingsHandler(OnSettingsChanged);
            this["TqCTPrimeMoverCCW"].SettingsChanged += new SettingsHandler(OnSettingsChanged);

            this["MlType"].SettingsChanged += new SettingsHandler(OnSettingsChanged);
            this["MlInertia"].SettingsChanged += new SettingsHandler(OnSettingsChanged);
            this["MlFrictionTorque"].SettingsChanged += new SettingsHandler(OnSettingsChanged);
            this["SsStartSpeed"].SettingsChanged += new SettingsHandler(OnSettingsChanged);
            this["SsFinishSpeed"].SettingsChanged += new SettingsHandler(OnSettingsChanged);
            this["SsStepNumber"].SettingsChanged += new SettingsHandler(OnSettingsChanged);
            this["SsStepTime"].SettingsChanged += new SettingsHandler(OnSettingsChanged);
            this["TsStartTorque"].SettingsChanged += new SettingsHandler(OnSettingsChanged);
            this["TsFinishTorque"].SettingsChanged += new SettingsHandler(OnSettingsChanged);
            this["TsStepNumber"].SettingsChanged += new SettingsHandler(OnSettingsChanged);
            this["TsStepTime"].SettingsChanged += new SettingsHandler(OnSettingsChanged);

            this["WtType"].SettingsChanged += new SettingsHandler(OnSettingsChanged);
            this["WtWindSpeed"].SettingsChanged += new SettingsHandler(OnSettingsChanged);
            this["WtAirDensity"].SettingsChanged += new SettingsHandler(OnSettingsChanged);
            this["WtInertia"].SettingsChanged += new SettingsHandler(OnSettingsChanged);
            this["WtGearRatio"].SettingsChanged += new SettingsHandler(OnSettingsChanged);

            this["SpeNbrInSeries"].SettingsChanged += new SettingsHandler(OnSettingsChanged);
            this["SpeNbrInParallel"].SettingsChanged += new SettingsHandler(OnSettingsChanged);
            this["SpeIrradiance"].SettingsChanged += new SettingsHandler(OnSettingsChanged);

            this["HtType"].SettingsChanged += new SettingsHandler(OnSettingsChanged);
            this["HtVaneSpeedMax"].SettingsChanged += new SettingsHandler(OnSettingsChanged);
            this["HtInertia"].SettingsChanged += new SettingsHandler(OnSettingsChanged);

            this["BiMass"].SettingsChanged += new SettingsHandler(OnSettingsChanged);
            this["BiWheelDiam"].SettingsChanged += new SettingsHandler(OnSettingsChanged);
            this["BiCoeffRoll"].SettingsChanged += new SettingsHandler(OnSettingsChanged);
            this["BiGearRatio"].SettingsChanged += new SettingsHandler(OnSettingsChanged);
            this["BiArea"].SettingsChanged += new SettingsHandler(OnSettingsChanged);
            this["BiDrag"].SettingsChanged += new SettingsHandler(OnSettingsChanged);
            this["BiAirDensity"].SettingsChanged += new SettingsHandler(OnSettingsChanged);
            this["BiWindSpeed"].SettingsChanged += new SettingsHandler(OnSettingsChanged);
            this["BiRoadGrade"].SettingsChanged += new SettingsHandler(OnSettingsChanged);
            this["BiPowerRider"].SettingsChanged += new SettingsHandler(OnSettingsChanged);

            #region Set Possible values for LdType setting

            // The LdType setter reads AllowedEnumValues back through this["LdType"], so the list
            // assigned here decides which load types that setter keeps.
            RaltaLia.Settings.SettingModifier ldTypeModifier = this["LdType"];

            // Thirteen load types are allowed, with OpenCct first. The setter's reset to OpenCct
            // ends its forward walk only because OpenCct is in this list.
            Object[] allowedPossibleValues = new Object[]{LoadType.OpenCct, 
                                                          LoadType.MachinePMDCSeparated,
                                                          LoadType.MachinePMDCShunt,
                                                          LoadType.MachineDCShunt,
                                                          LoadType.MachineDCSeparated,
                                                          LoadType.MachineDCSeries,
                                                          LoadType.MachinePMDCAccCharging,
                                                          LoadType.MachineDCSeparatedAccCharging,                                                          
                                                          LoadType.Accumulator,
                                                          LoadType.DriverPMAC_ALT,
                                                          LoadType.DriverStepperMotorAC_ALT,
                                                          LoadType.DriverBrushlessDCPMMotorSM_ALT,
                                                          LoadType.Battery};
            
            // The ldType field starts at OpenCct through its initializer, which is already in this
            // list; later writes through the LdType property are checked against it.
            ldTypeModifier.AllowedEnumValues = allowedPossibleValues;
            
            #endregion


        }//end constructor

        #region Settings: Modules

        #region PowerSupply (PS/PSS/PS1)

        /// <summary>
        /// Gets or sets the power supply function.
        /// </summary>
        [DefaultValue(PowerSupplyType.PSOff)]
        [Browsable(true)]
        [TypeConverter(typeof(EnumerationConverter))]
        [Translation("RaltaLia.Instruments.RalneVan.Resources.Translation.Strings",CategoryFunctionOrder,
            "CategoryFunction", "SettingFunctionName", "")]       
        [Localizable(true)]
        [ReadOnly(false)]
        public PowerSupplyType PSType
        {
            get
            {
                return psType;
            }

            set
            {
                // The value is stored first and checked afterwards, so an in-range value is kept
                // exactly as given.
                psType = value;
                // Enum.GetValues counts the members, which makes this a range check when they are
                // numbered from 0 without gaps. For example, with 4 members a value cast from 4 or
                // 7 becomes PSOff, while 3 is kept.
                if (psType >= (PowerSupplyType)Enum.GetValues(typeof(PowerSupplyType)).Length)
                    psType = PowerSupplyType.PSOff;
            }
        }

        #endregion

        #region Load (LDRheo/LDHFA/LDAccuBatt)
        /// <summary>
        /// Load type limited to the constructor's allowed list; the setter corrects a value outside
        /// that list instead of rejecting it.
        /// </summary>
        [DefaultValue(LoadType.OpenCct)]
        [Browsable(true)]
        [TypeConverter(typeof(EnumerationConverter))]
        [Translation("RaltaLia.Instruments.RalneVan.Resources.Translation.Strings", CategoryFunctionOrder,
            "CategoryFunction", "SettingFunctionName", "")]
        [Localizable(true)]
        [ReadOnly(false)]
        public LoadType LdType
        {
            get
            {
                return ldType;

            }

            set
            {
                // An empty allowed list skips every check, and the else branch forces OpenCct.
                if (this["LdType"].AllowedEnumValues.GetLength(0) > 0)
                {
                    // Assigned before any check, so the range test, the loop and the forward step
                    // all work on the incoming value.
                    ldType = value;
                    // Past the last member, the property rather than the field is reset, which
                    // re-enters this setter with OpenCct. On return, the outer call goes on to
                    // check the field, which now holds OpenCct.
                    if (ldType >= (LoadType)Enum.GetValues(typeof(LoadType)).Length)
                        LdType = LoadType.OpenCct;

                    // If no entry matches, the setter calls itself with the next enum value and
                    // repeats until it reaches a listed value. Stepping past the last member wraps
                    // to OpenCct through the range check. For example, if only members 0 and 3
                    // were listed and 1 arrived, it would step to 2, then to 3, and keep 3.
                    bool valueIsAllowed = false;

                    //Check if the there is a mismatch between ldType value and allowed values 
                    //for example when the category is change, the value of
                    //ldType is not allway avaiable in the allowed values
                    for (int i = 0; i < this["LdType"].AllowedEnumValues.GetLength(0); i++)
                    {
                        //Mark the value as found
                        if (ldType == (LoadType)this["LdType"].AllowedEnumValues[i])
                        {
                            valueIsAllowed = true;
                            // continue does not leave the loop, so the remaining entries are still
                            // compared; this does not change valueIsAllowed once it is set.
                            continue;
                        }
                    }

                    //If the value doesn't exists, starting from the beginning
                    //sets the first value that fits the list I.E. no more than list Count item
                    if (!valueIsAllowed)
                        LdType = ldType + 1;
                }
                else
                {
                    // Without an allowed list, only OpenCct is stored, whatever value was passed.
                    ldType = LoadType.OpenCct;
                }                
            }
        }



        #endregion

        #region User interface

        /// <summary>
        /// Gets or sets the control source of the voltage setting
        /// </summary>
        [DefaultValue(KnobControl.Local)]
        [Browsable(true)]
        [TypeConverter(typeof(EnumerationConverter))]
        [Translation("RaltaLia.Instruments.RalneVan.Resources.Translation.Strings", CategorySettingsOrder,
            "CategorySettings", "SettingVoltageCtrlName", "")]
        [Localizable(true)]
        [ReadOnly(false)]
        public KnobControl VoltageCtrl
        {
            // The constructor subscribes OnSettingsChanged under the "VoltageCtrl" key.
            get { return this.voltageCtrl; }
            // Any KnobControl value is stored without a check.
            set { this.voltageCtrl = value; }
        }


        /// <summary>
        /// Gets or sets the control source of the current setting
        /// </summary>
        [DefaultValue(KnobControl.Local)]
        [Browsable(true)]
        [TypeConverter(typeof(EnumerationConverter))]
        [Translation("RaltaLia.Instruments.RalneVan.Resources.Translation.Strings", CategorySettingsOrder,
            "CategorySettings", "SettingCurrentCtrlName", "")]
        [Localizable(true)]
        [ReadOnly(false)]
        public KnobControl CurrentCtrl
        {
            get { return this.currentCtrl; }
            // Stored without a check, like VoltageCtrl.
            set { this.currentCtrl = value; }
        }

        /// <summary>
        /// Gets or sets the control source of the solar irradiance setting
        /// </summary>
        [DefaultValue(SliderControl.Local)]
        [Browsable(true)]
        [TypeConverter(typeof(EnumerationConverter))]
        [Translation("RaltaLia.Instruments.RalneVan.Resources.Translation.Strings", CategorySettingsOrder,
            "CategorySettings", "SettingSolarIrradianceCtrlName", "")]
        [Localizable(true)]
        [ReadOnly(false)]
        public SliderControl SolarIrradianceCtrl
        {
            get { return this.solarIrradianceCtrl; }
            // Stored without a check; this source starts as SliderControl.Local, not a
            // KnobControl.
            set { this.solarIrradianceCtrl = value; }
        }

        #endregion


        #region Single modules

        #region PowerSupply (PS/PSS/PS1)

        /// <summary>
        /// Gets or sets the user interface "Voltage" setting.
        /// </summary>
        /// <remarks>Validation type not used by the driver; it is used by SCADA clients.</remarks>
        [Validation(typeof(Single), -147.0F, 147.0F, "0.00", false)]
        [DefaultValue(0.0F)]
        [Browsable(true)]
        [TypeConverter(typeof(FloatTypeConverter))]
        [Translation("RaltaLia.Instruments.RalneVan.Resources.Translation.Strings", CategorySettingsOrder,
            "CategorySettings", "SettingVoltageName", "")]
        [Localizable(true)]
        [Step(10.0F, 1.0F)]
        [ReadOnly(false)]
        public Single Voltage
        {
            get { return this.voltage; }
            // The setter accepts any float, including values outside the -147 to 147 Validation
            // range.
            set { this.voltage = value; }
        }

        /// <summary>
        /// Gets or sets the user interface "Voltage" setting, 
        /// </summary>
        /// <remarks>Used only for the EMS 8953 a single polarity Power supply</remarks>
        [Validation(typeof(Single), 0.0F, 147.0F, "0.00", false)]
        [DefaultValue(0.0F)]
        [Browsable(true)]
        [TypeConverter(typeof(FloatTypeConverter))]
        [Translation("RaltaLia.Instruments.RalneVan.Resources.Translation.Strings", CategorySettingsOrder,
            "CategorySettings", "SettingVoltageName", "")]
        [Localizable(true)]
        [Step(10.0F, 1.0F)]
        [ReadOnly(false)]
        public Single VoltagePlus
        {
            get { return this.voltagePlus; }
            // Covers the positive half of the voltage range, 0 to 147, but the setter does not
            // enforce the sign.
            set { this.voltagePlus = value; }
        }

        /// <summary>
        /// Gets or sets the user interface "Voltage" setting, 
        /// </summary>
        /// <remarks>Used only for the EMS 8953 a single polarity Power supply</remarks>
        [Validation(typeof(Single), -147.0F, 0.0F, "0.00", false)]
        [DefaultValue(0.0F)]
        [Browsable(true)]
        [TypeConverter(typeof(FloatTypeConverter))]
        [Translation("RaltaLia.Instruments.RalneVan.Resources.Translation.Strings", CategorySettingsOrder,
            "CategorySettings", "SettingVoltageName", "")]
        [Localizable(true)]
        [Step(10.0F, 1.0F)]
        [ReadOnly(false)]
        public Single VoltageNeg
        {
            get { return this.voltageNeg; }
            // Covers the negative half, -147 to 0, and the setter does not enforce the sign
            // either.
            set { this.voltageNeg = value; }
        }


        /// <summary>
        /// Gets or sets the user interface "Current" setting.
        /// </summary>
        /// <remarks>Validation type not used by the driver; it is used by SCADA clients.</remarks>
        [Validation(typeof(Single), -5.0F, 5.0F, "0.000", false)]
        [DefaultValue(0.0F)]
        [Browsable(true)]
        [TypeConverter(typeof(FloatTypeConverter))]
        [Translation("RaltaLia.Instruments.RalneVan.Resources.Translation.Strings", CategorySettingsOrder,
            "CategorySettings", "SettingCurrentName", "")]
        [Localizable(true)]
        [Step(0.1F, 0.01F)]
        [ReadOnly(false)]
        public Single Current
        {
            get { return this.current; }
            // Shown with three decimals ("0.000") across -5 to 5, one more decimal than the
            // voltage settings; the setter stores any float.
            set { this.current = value; }
        }

        /// <summary>
        /// Gets or sets the user interface "Current" setting,
        /// </summary>
        /// <remarks>Used only for the EMS 8953 a single polarity Power supply</remarks>
        [Validation(typeof(Single), 0.0F, 5.0F, "0.000", false)]
        [DefaultValue(0.0F)]
        [Browsable(true)]
        [TypeConverter(typeof(FloatTypeConverter))]
        [Translation("RaltaLia.Instruments.RalneVan.Resources.Translation.Strings", CategorySettingsOrder,
            "CategorySettings", "SettingCurrentName", "")]
        [Localizable(true)]
        [Step(0.1F, 0.01F)]
        [ReadOnly(false)]
        public Single CurrentPlus
        {
            get { return this.currentPlus; }
            // Positive half of the current range, 0 to 5, stored unchecked.
            set { this.currentPlus = value; }
        }

        /// <summary>
        /// Gets or sets the user interface "Current" setting,
        /// </summary>
        /// <remarks>Used only for the EMS 8953 a single polarity Power supply</remarks>
        [Validation(typeof(Single), -5.0F, 0.0F, "0.000", false)]
        [DefaultValue(0.0F)]
        [Browsable(true)]
        [TypeConverter(typeof(FloatTypeConverter))]
        [Translation("RaltaLia.Instruments.RalneVan.Resources.Translation.Strings", CategorySettingsOrder,
            "CategorySettings", "SettingCurrentName", "")]
        [Localizable(true)]
        [Step(0.1F, 0.01F)]
        [ReadOnly(false)]
        public Single CurrentNeg
        {
            get { return this.currentNeg; }
            // Negative half of the current range, -5 to 0, stored unchecked.
            set { this.currentNeg = value; }
        }
        #endregion

        #region AC Power Source (AC/ACS)

        /// <summary>
        /// Gets or sets the user interface EMS8821 AC Power Source "Voltage" setting.
        /// </summary>
        /// <remarks>Validation type not used by the driver; it is used by SCADA clients.</remarks>
        [Validation(typeof(Single), 0.0F, 140.0F, "0.00", false)]
        [DefaultValue(0.0F)]
        [Browsable(true)]
        [TypeConverter(typeof(FloatTypeConverter))]
        [Translation("RaltaLia.Instruments.RalneVan.Resources.Translation.Strings", CategorySettingsOrder,
            "CategorySettings", "SettingACSourceVoltageName", "")]
        [Localizable(true)]
        [Step(10.0F, 1.0F)]
        [ReadOnly(false)]
        public Single ACSourceVoltage
        {
            get { return this.acSourceVoltage; }
            // Validation gives 0 to 140 with two decimals, but any float is stored.
            set { this.acSourceVoltage = value; }
        }

        /// <summary>
        /// Gets or sets the user interface EMS8821 AC Power Source "Voltage Offset" setting.
        /// </summary>
        /// <remarks>Validation type not used by the driver; it is used by SCADA clients.</remarks>
        [Validation(typeof(Int32), -1000, 1000, "0", false)]
        [DefaultValue(0)]
        [Browsable(true)]
        [TypeConverter(typeof(IntTypeConverter))]
        [Translation("RaltaLia.Instruments.RalneVan.Resources.Translation.Strings", CategorySettingsOrder,
            "CategorySettings", "SettingACSourceOffsetName", "")]
        [Localizable(true)]
        [Step(10, 1)]
        [ReadOnly(false)]
        public Int32 ACSourceOffset
        {
            get { return this.acSourceOffset; }
            // Whole-number offset with a Validation range of -1000 to 1000; the setter stores any
            // Int32.
            set { this.acSourceOffset = value; }
        }

        /// <summary>
        /// Gets or sets the user interface EMS8821 AC Power Source "Frequency" setting.
        /// </summary>
        /// <remarks>Validation type not used by the driver; it is used by SCADA clients.</remarks>
        [Validation(typeof(Int32), 10, 100, "0", false)]
        [DefaultValue(0)]
        [Browsable(true)]
        [TypeConverter(typeof(IntTypeConverter))]
        [Translation("RaltaLia.Instruments.RalneVan.Resources.Translation.Strings", CategorySettingsOrder,
            "CategorySettings", "SettingACSourceFrequencyName", "")]
        [Localizable(true)]
        [Step(10, 1)]
        [ReadOnly(false)]
        public Int32 ACSourceFrequency
        {
            get { return this.acSourceFrequency; }
            // Whole-number frequency with a Validation range of 10 to 100; the setter keeps
            // whatever value it is given.
            set { this.acSourceFrequency = value; }
        }
        #endregion
        #endregion
        #endregion

    }
}
