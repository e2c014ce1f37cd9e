/*
 * Declares part of the RalneVanSettings class: public settings for two AC source voltages, prime
 * mover control modes and speed and torque setpoints, several battery charge and discharge
 * profiles, and PV array counts. Each property reads and writes its own private backing field with
 * nothing in between, so a setter stores any value it is given unchanged. The attributes carry all
 * the other behaviour. System.ComponentModel attributes decide how a property grid shows, edits
 * and resets each value, and Step, Translation and Validation add increments, localized names
 * under one category key, and bounds with a numeric pattern. The using static directive puts the
 * static members and nested types of LVEms8960 in scope without qualification.
 */
using System;
using System.ComponentModel;
using System.Drawing.Design;
using static RaltaLia.LVDacEms.LVEmsCommon.LVEms8960;
using RaltaLia.Settings;

namespace RaltaLia.Instruments.RalneVan
{
    #region RalneVanSettings
    public partial class RalneVanSettings : Setting
    {
        #region Fixed Element Power Source Properties

        /// <summary>
        /// The f suffixes keep the step and default values as float rather than double, so they
        /// have the same type as the property, which the DefaultValue comparison relies on.
        /// </summary>
        [Step(10f, 1f),
        Browsable(true),
        Localizable(true),
        ReadOnly(false),
        Translation("RaltaLia.Instruments.RalneVan.Resources.Translation.Strings", CategorySettingsOrder, "CategorySettings", "SettingAC50SourceVoltageName", ""),
        TypeConverter(typeof(FloatTypeConverter)), DefaultValue(0.0f),
        Validation(typeof(float), 0.0f, 140f, "0.00", false)]
        public float ACSource50HzVoltage
        {
            // The getter returns the stored float as is, with no rounding. If the "0.00" pattern
            // in Validation is applied as a .NET numeric format, 139.999 renders as "140.00" while
            // the field still holds 139.999.
            get
            {
                return acSource50HzVoltage;
            }
            // No range check happens here. Validation declares 0 to 140, but assigning 150f in
            // code stores 150f. If those bounds are enforced, it is by code that reads the
            // attribute, not by this setter.
            set
            {
                acSource50HzVoltage = value;
            }
        }
        /// <summary>
        /// Matches ACSource50HzVoltage in every attribute except the Translation name key. The two
        /// voltages share the 0 to 140 range, the Step values and the 0.0f default, yet keep
        /// separate fields and show different localized names.
        /// </summary>
        [Step(10f, 1f),
        Browsable(true),
        Localizable(true),
        ReadOnly(false),
        Translation("RaltaLia.Instruments.RalneVan.Resources.Translation.Strings", CategorySettingsOrder, "CategorySettings", "SettingAC60SourceVoltageName", ""),
        TypeConverter(typeof(FloatTypeConverter)), DefaultValue(0.0f),
        Validation(typeof(float), 0.0f, 140f, "0.00", false)]
        public float ACSource60HzVoltage
        {
            get
            {
                return acSource60HzVoltage;
            }
            set
            {
                acSource60HzVoltage = value;
            }
        }

        #endregion

        #region Prime Move Control Properties

        /// <summary>
        /// DefaultValue holds a KnobControl value, the same type as the property, so a designer
        /// comparing with Equals treats Panel as the unchanged state and restores it on Reset.
        /// DefaultValue does not initialize torqueCtrl; whatever the field starts with decides the
        /// value of a new instance.
        /// </summary>
        [DefaultValue(KnobControl.Panel),
        Browsable(true),
        Localizable(true),
        ReadOnly(false),
        Translation("RaltaLia.Instruments.RalneVan.Resources.Translation.Strings", CategorySettingsOrder, "CategorySettings", "SettingTorqueCtrlName", ""),
        TypeConverter(typeof(EnumerationConverter))]
        public KnobControl TorqueCtrl
        {
            get
            {
                return torqueCtrl;
            }
            set
            {
                torqueCtrl = value;
            }
        }

        /// <summary>
        /// Same shape as TorqueCtrl: a KnobControl converted to and from text by
        /// EnumerationConverter, with Panel shown as the unmodified value.
        /// </summary>
        [DefaultValue(KnobControl.Panel),
        Browsable(true),
        Localizable(true),
        ReadOnly(false),
        Translation("RaltaLia.Instruments.RalneVan.Resources.Translation.Strings", CategorySettingsOrder, "CategorySettings", "SettingSpeedCtrlName", ""),
        TypeConverter(typeof(EnumerationConverter))]
        public KnobControl SpeedCtrl
        {
            get
            {
                return speedCtrl;
            }
            set
            {
                speedCtrl = value;
            }
        }

        /// <summary>
        /// Uses SliderControl rather than KnobControl. Its default therefore comes from a different
        /// enum, although both enums have a Panel member, and a value of one type cannot be
        /// assigned to the other without a cast.
        /// </summary>
        [DefaultValue(SliderControl.Panel),
        Browsable(true),
        Localizable(true),
        ReadOnly(false),
        Translation("RaltaLia.Instruments.RalneVan.Resources.Translation.Strings", CategorySettingsOrder, "CategorySettings", "SettingWindCtrlName", ""),
        TypeConverter(typeof(EnumerationConverter))]
        public SliderControl WindCtrl
        {
            get
            {
                return windCtrl;
            }
            set
            {
                windCtrl = value;
            }
        }


        #endregion

        #region Torque Control Properties

        /// <summary>
        /// The Step values (0.1f, 0.01f) are finer than the voltage settings' because the range is
        /// only 0 to 3. Under a "0.00" format, 1.234 would read as 1.23.
        /// </summary>
        [Step(0.1f, 0.01f),
        Browsable(true),
        Localizable(true),
        ReadOnly(false),
        Translation("RaltaLia.Instruments.RalneVan.Resources.Translation.Strings", CategorySettingsOrder, "CategorySettings", "SettingTqTorqueName", ""),
        TypeConverter(typeof(FloatTypeConverter)), DefaultValue(0.0f),
        Validation(typeof(float), 0.0f, 3f, "0.00", false)]
        public float TqTorque2Quad
        {
            get
            {
                return tqTorque2Quad;
            }
            set
            {
                tqTorque2Quad = value;
            }
        }

        #endregion

        #region Speed Control Properties

        /// <summary>
        /// This pair carries direction in the sign. SpPrimeMoverCW is bounded to 0 through 2500 and
        /// SpPrimeMoverCCW to -2500 through 0, so zero is the only value inside both ranges. The
        /// "0" pattern shows whole numbers, e.g. 1234.6 as 1235.
        /// </summary>
        [Step(10f, 1f),
        Browsable(true),
        Localizable(true),
        ReadOnly(false),
        Translation("RaltaLia.Instruments.RalneVan.Resources.Translation.Strings", CategorySettingsOrder, "CategorySettings", "SettingSpSpeedName", ""),
        TypeConverter(typeof(FloatTypeConverter)), DefaultValue(0.0f),
        Validation(typeof(float), 0.0f, 2500f, "0", false)]
        public float SpPrimeMoverCW
        {
            get
            {
                return spPrimeMoverCW;
            }
            set
            {
                spPrimeMoverCW = value;
            }
        }

        /// <summary>
        /// The bounds are the negation of SpPrimeMoverCW's. A magnitude of 500 in this direction
        /// must be given as -500f to fall inside the declared range; a positive value still passes
        /// the setter.
        /// </summary>
        [Step(10f, 1f),
        Browsable(true),
        Localizable(true),
        ReadOnly(false),
        Translation("RaltaLia.Instruments.RalneVan.Resources.Translation.Strings", CategorySettingsOrder, "CategorySettings", "SettingSpSpeedName", ""),
        TypeConverter(typeof(FloatTypeConverter)), DefaultValue(0.0f),
        Validation(typeof(float), -2500f, 0.0f, "0", false)]
        public float SpPrimeMoverCCW
        {
            get
            {
                return spPrimeMoverCCW;
            }
            set
            {
                spPrimeMoverCCW = value;
            }
        }


        #endregion


        #region Battery Profile, Floating Battery Continuous Mode Control Properties

        /// <summary>
        /// FloFloatVoltage and FlaFloatVoltage share the default, range and one-decimal pattern but
        /// are separate fields, so changing one leaves the other as it was.
        /// </summary>
        [Step(10f, 1f),
        Browsable(true),
        Localizable(true),
        ReadOnly(false),
        Translation("RaltaLia.Instruments.RalneVan.Resources.Translation.Strings", CategorySettingsOrder, "CategorySettings", "SettingFloFloatVoltageName", ""),
        TypeConverter(typeof(FloatTypeConverter)), DefaultValue(13.8f),
        Validation(typeof(float), 0.0f, 150f, "0.0", false)]
        public float FloFloatVoltage
        {
            get
            {
                return floFloatVoltage;
            }
            set
            {
                floFloatVoltage = value;
            }
        }
        #endregion

        #region LA Battery Profile Control Properties


        /// <summary>
        /// This block lists TypeConverter and DefaultValue before the browsing flags. Attribute
        /// order carries no meaning in C#, so it behaves like the blocks above. With the "0.00"
        /// pattern the default shows as 0.92.
        /// </summary>
        [Step(1f, 0.1f),
        TypeConverter(typeof(FloatTypeConverter)), DefaultValue(0.92f),
        Validation(typeof(float), 0.0f, 5f, "0.00", false),
        Translation("RaltaLia.Instruments.RalneVan.Resources.Translation.Strings", CategorySettingsOrder, "CategorySettings", "SettingFlaMaxCurrentName", ""),
        Browsable(true),
        Localizable(true),
        ReadOnly(false)]
        public float FlaMaxCurrent
        {
            get
            {
                return flaMaxCurrent;
            }
            set
            {
                flaMaxCurrent = value;
            }
        }
        /// <summary>
        /// The 14.4 default sits above FlaFloatVoltage's 13.8, and both accept 0 to 150. Nothing in
        /// these accessors keeps one above the other, so any ordering between them is up to the
        /// caller.
        /// </summary>
        [Step(10f, 1f),
        TypeConverter(typeof(FloatTypeConverter)), DefaultValue(14.4f),
        Validation(typeof(float), 0.0f, 150f, "0.0", false),
        Translation("RaltaLia.Instruments.RalneVan.Resources.Translation.Strings", CategorySettingsOrder, "CategorySettings", "SettingFlaGassingVoltageName", ""),
        Browsable(true),
        Localizable(true),
        ReadOnly(false)]
        public float FlaGassingVoltage
        {
            get
            {
                return flaGassingVoltage;
            }
            set
            {
                flaGassingVoltage = value;
            }
        }
        /// <summary>
        /// Uses finer Step values (0.1f, 0.01f) than FlaMaxCurrent's (1f, 0.1f), although both span
        /// 0 to 5. The 0.23 default is a quarter of FlaMaxCurrent's 0.92.
        /// </summary>
        [Step(0.1f, 0.01f),
        TypeConverter(typeof(FloatTypeConverter)), DefaultValue(0.23f),
        Validation(typeof(float), 0.0f, 5f, "0.00", false),
        Translation("RaltaLia.Instruments.RalneVan.Resources.Translation.Strings", CategorySettingsOrder, "CategorySettings", "SettingFlaCCurrentName", ""),
        Browsable(true),
        Localizable(true),
        ReadOnly(false)]
        public float FlaCCurrent
        {
            get
            {
                return flaCCurrent;
            }
            set
            {
                flaCCurrent = value;
            }
        }
        /// <summary>
        /// Same default, bounds and pattern as FloFloatVoltage but a separate field, so a value set
        /// for one profile does not carry over to the other.
        /// </summary>
        [Step(10f, 1f),
        TypeConverter(typeof(FloatTypeConverter)), DefaultValue(13.8f),
        Validation(typeof(float), 0.0f, 150f, "0.0", false),
        Translation("RaltaLia.Instruments.RalneVan.Resources.Translation.Strings", CategorySettingsOrder, "CategorySettings", "SettingFlaFloatVoltageName", ""),
        Browsable(true),
        Localizable(true),
        ReadOnly(false)]
        public float FlaFloatVoltage
        {
            get
            {
                return flaFloatVoltage;
            }
            set
            {
                flaFloatVoltage = value;
            }
        }


        #endregion

        #region Nickel-Cadmium (Ni-Cd) Constant-Voltage and Trickle Charge Profile Control Properties

        /// <summary>
        /// Opens the Cv and Tc settings. Every current in this region uses 0 to 5 with a "0.00"
        /// pattern, while the two Tco values use a 20 to 60 window.
        /// </summary>
        [Step(1f, 0.1f),
        TypeConverter(typeof(FloatTypeConverter)), DefaultValue(0.1f),
        Validation(typeof(float), 0.0f, 5f, "0.00", false),
        Translation("RaltaLia.Instruments.RalneVan.Resources.Translation.Strings", CategorySettingsOrder, "CategorySettings", "SettingCvCurrentName", ""),
        Browsable(true),
        Localizable(true),
        ReadOnly(false)]
        public float CvCurrent
        {
            get
            {
                return cvCurrent;
            }
            set
            {
                cvCurrent = value;
            }
        }
        /// <summary>
        /// Default 14.5 with a one-decimal pattern. Like the other voltage limits here it accepts 0
        /// to 150, so 0 also lies inside the declared range.
        /// </summary>
        [Step(10f, 1f),
        TypeConverter(typeof(FloatTypeConverter)), DefaultValue(14.5f),
        Validation(typeof(float), 0.0f, 150f, "0.0", false),
        Translation("RaltaLia.Instruments.RalneVan.Resources.Translation.Strings", CategorySettingsOrder, "CategorySettings", "SettingCvCutOffVoltageName", ""),
        Browsable(true),
        Localizable(true),
        ReadOnly(false)]
        public float CvCutOffVoltage
        {
            get
            {
                return cvCutOffVoltage;
            }
            set
            {
                cvCutOffVoltage = value;
            }
        }
        /// <summary>
        /// The declared bounds, 20 to 60, exclude zero, unlike most settings in this file. If the
        /// backing field does not start at 50, a property grid shows the property as modified on a
        /// new instance, and Reset changes it to 50.
        /// </summary>
        [Step(10f, 1f),
        TypeConverter(typeof(FloatTypeConverter)), DefaultValue(50f),
        Validation(typeof(float), 20f, 60f, "0", false),
        Translation("RaltaLia.Instruments.RalneVan.Resources.Translation.Strings", CategorySettingsOrder, "CategorySettings", "SettingCvTCOName", ""),
        Browsable(true),
        Localizable(true),
        ReadOnly(false)]
        public float CvTco
        {
            get
            {
                return cvTco;
            }
            set
            {
                cvTco = value;
            }
        }
        /// <summary>
        /// The 0.2 default is twice CvCurrent's 0.1, with the same 0 to 5 range and the same Step
        /// values (1f, 0.1f).
        /// </summary>
        [Step(1f, 0.1f),
        TypeConverter(typeof(FloatTypeConverter)), DefaultValue(0.2f),
        Validation(typeof(float), 0.0f, 5f, "0.00", false),
        Translation("RaltaLia.Instruments.RalneVan.Resources.Translation.Strings", CategorySettingsOrder, "CategorySettings", "SettingTcCurrentName", ""),
        Browsable(true),
        Localizable(true),
        ReadOnly(false)]
        public float TcCurrent
        {
            get
            {
                return tcCurrent;
            }
            set
            {
                tcCurrent = value;
            }
        }
        /// <summary>
        /// The lower bound is 0, so a zero time limit is within the declared range. Under the "0.0"
        /// pattern, 15.26 would display as 15.3.
        /// </summary>
        [Step(10f, 1f),
        TypeConverter(typeof(FloatTypeConverter)), DefaultValue(15f),
        Validation(typeof(float), 0.0f, 100f, "0.0", false),
        Translation("RaltaLia.Instruments.RalneVan.Resources.Translation.Strings", CategorySettingsOrder, "CategorySettings", "SettingTcTimeLimitName", ""),
        Browsable(true),
        Localizable(true),
        ReadOnly(false)]
        public float TcTimeLimit
        {
            get
            {
                return tcTimeLimit;
            }
            set
            {
                tcTimeLimit = value;
            }
        }
        /// <summary>
        /// Same 20 to 60 bounds and 50 default as CvTco, DVTco, DTTco and TscTco. Each has its own
        /// field, so every profile keeps its own value.
        /// </summary>
        [Step(10f, 1f),
        TypeConverter(typeof(FloatTypeConverter)), DefaultValue(50f),
        Validation(typeof(float), 20f, 60f, "0", false),
        Translation("RaltaLia.Instruments.RalneVan.Resources.Translation.Strings", CategorySettingsOrder, "CategorySettings", "SettingTcTCOName", ""),
        Browsable(true),
        Localizable(true),
        ReadOnly(false)]
        public float TcTco
        {
            get
            {
                return tcTco;
            }
            set
            {
                tcTco = value;
            }
        }
        #endregion

        #region Battery Profile, Diesel-Truck Starter Profile Control Properties

        /// <summary>
        /// Opens the DV and DT settings. The two currents share a default of 1 and the 0 to 5
        /// range, while the DVDV and DTdTdt thresholds allow up to 10.
        /// </summary>
        [Step(1f, 0.1f),
        TypeConverter(typeof(FloatTypeConverter)), DefaultValue(1f),
        Validation(typeof(float), 0.0f, 5f, "0.00", false),
        Translation("RaltaLia.Instruments.RalneVan.Resources.Translation.Strings", CategorySettingsOrder, "CategorySettings", "SettingDVCurrentName", ""),
        Browsable(true),
        Localizable(true),
        ReadOnly(false)]
        public float DVCurrent
        {
            get
            {
                return dVCurrent;
            }
            set
            {
                dVCurrent = value;
            }
        }
        /// <summary>
        /// The 0.065 default has three decimals but the pattern shows two, so the displayed default
        /// is rounded while the stored float keeps the finer value.
        /// </summary>
        [Step(1f, 0.1f),
        TypeConverter(typeof(FloatTypeConverter)), DefaultValue(0.065f),
        Validation(typeof(float), 0.0f, 10f, "0.00", false),
        Translation("RaltaLia.Instruments.RalneVan.Resources.Translation.Strings", CategorySettingsOrder, "CategorySettings", "SettingDVDVName", ""),
        Browsable(true),
        Localizable(true),
        ReadOnly(false)]
        public float DVDV
        {
            get
            {
                return dVdV;
            }
            set
            {
                dVdV = value;
            }
        }
        /// <summary>
        /// Keeps the shared 20 to 60 window and the 50 default. A setter call with 10f still stores
        /// 10f.
        /// </summary>
        [Step(10f, 1f),
        TypeConverter(typeof(FloatTypeConverter)), DefaultValue(50f),
        Validation(typeof(float), 20f, 60f, "0", false),
        Translation("RaltaLia.Instruments.RalneVan.Resources.Translation.Strings", CategorySettingsOrder, "CategorySettings", "SettingDVTCOName", ""),
        Browsable(true),
        Localizable(true),
        ReadOnly(false)]
        public float DVTco
        {
            get
            {
                return dVTco;
            }
            set
            {
                dVTco = value;
            }
        }
        /// <summary>
        /// Matches DVCurrent in every attribute except its Translation key.
        /// </summary>
        [Step(1f, 0.1f),
        TypeConverter(typeof(FloatTypeConverter)), DefaultValue(1f),
        Validation(typeof(float), 0.0f, 5f, "0.00", false),
        Translation("RaltaLia.Instruments.RalneVan.Resources.Translation.Strings", CategorySettingsOrder, "CategorySettings", "SettingDTCurrentName", ""),
        Browsable(true),
        Localizable(true),
        ReadOnly(false)]
        public float DTCurrent
        {
            get
            {
                return dTCurrent;
            }
            set
            {
                dTCurrent = value;
            }
        }
        /// <summary>
        /// TscStep1dTdt repeats this default of 0.85 and range of 0 to 10, but the two values live
        /// in different fields.
        /// </summary>
        [Step(1f, 0.1f),
        TypeConverter(typeof(FloatTypeConverter)), DefaultValue(0.85f),
        Validation(typeof(float), 0.0f, 10f, "0.00", false),
        Translation("RaltaLia.Instruments.RalneVan.Resources.Translation.Strings", CategorySettingsOrder, "CategorySettings", "SettingDTdTdtName", ""),
        Browsable(true),
        Localizable(true),
        ReadOnly(false)]
        public float DTdTdt
        {
            get
            {
                return dTdTdt;
            }
            set
            {
                dTdTdt = value;
            }
        }
        /// <summary>
        /// Same Tco window and default as DVTco, stored separately.
        /// </summary>
        [Step(10f, 1f),
        TypeConverter(typeof(FloatTypeConverter)), DefaultValue(50f),
        Validation(typeof(float), 20f, 60f, "0", false),
        Translation("RaltaLia.Instruments.RalneVan.Resources.Translation.Strings", CategorySettingsOrder, "CategorySettings", "SettingDTTCOName", ""),
        Browsable(true),
        Localizable(true),
        ReadOnly(false)]
        public float DTTco
        {
            get
            {
                return dTTco;
            }
            set
            {
                dTTco = value;
            }
        }
        /// <summary>
        /// TscTco is declared in this region, while the Tsc step settings follow in the next one.
        /// Its attributes match the other Tco settings.
        /// </summary>
        [Step(10f, 1f),
        TypeConverter(typeof(FloatTypeConverter)), DefaultValue(50f),
        Validation(typeof(float), 20f, 60f, "0", false),
        Translation("RaltaLia.Instruments.RalneVan.Resources.Translation.Strings", CategorySettingsOrder, "CategorySettings", "SettingTscTCOName", ""),
        Browsable(true),
        Localizable(true),
        ReadOnly(false)]
        public float TscTco
        {
            get
            {
                return tscTco;
            }
            set
            {
                tscTco = value;
            }
        }
        #endregion

        #region Battery Profile, Diesel-Truck Starter Profile Control Properties

        /// <summary>
        /// The step currents default to 1, then 0.2, then 0.06, all within 0 to 5 and all on the
        /// finer (0.1f, 0.01f) Step. Nothing here enforces that descending order.
        /// </summary>
        [Step(0.1f, 0.01f),
        TypeConverter(typeof(FloatTypeConverter)), DefaultValue(1f),
        Validation(typeof(float), 0.0f, 5f, "0.00", false),
        Translation("RaltaLia.Instruments.RalneVan.Resources.Translation.Strings", CategorySettingsOrder, "CategorySettings", "SettingTscStep1CurrentName", ""),
        Browsable(true),
        Localizable(true),
        ReadOnly(false)]
        public float TscStep1Current
        {
            get
            {
                return tscStep1Current;
            }
            set
            {
                tscStep1Current = value;
            }
        }
        /// <summary>
        /// Unlike the step currents around it, this rate uses Step(1f, 0.1f) and allows up to 10.
        /// </summary>
        [Step(1f, 0.1f),
        TypeConverter(typeof(FloatTypeConverter)), DefaultValue(0.85f),
        Validation(typeof(float), 0.0f, 10f, "0.00", false),
        Translation("RaltaLia.Instruments.RalneVan.Resources.Translation.Strings", CategorySettingsOrder, "CategorySettings", "SettingTscStep1dTdtName", ""),
        Browsable(true),
        Localizable(true),
        ReadOnly(false)]
        public float TscStep1dTdt
        {
            get
            {
                return tscStep1dTdt;
            }
            set
            {
                tscStep1dTdt = value;
            }
        }
        /// <summary>
        /// Second step current: default 0.2, shown with two decimals.
        /// </summary>
        [Step(0.1f, 0.01f),
        TypeConverter(typeof(FloatTypeConverter)), DefaultValue(0.2f),
        Validation(typeof(float), 0.0f, 5f, "0.00", false),
        Translation("RaltaLia.Instruments.RalneVan.Resources.Translation.Strings", CategorySettingsOrder, "CategorySettings", "SettingTscStep2CurrentName", ""),
        Browsable(true),
        Localizable(true),
        ReadOnly(false)]
        public float TscStep2Current
        {
            get
            {
                return tscStep2Current;
            }
            set
            {
                tscStep2Current = value;
            }
        }
        /// <summary>
        /// The duration uses the whole-number pattern "0" over 0 to 100 with a default of 30, so
        /// 30.4 would display as 30.
        /// </summary>
        [Step(10f, 1f),
        TypeConverter(typeof(FloatTypeConverter)), DefaultValue(30f),
        Validation(typeof(float), 0.0f, 100f, "0", false),
        Translation("RaltaLia.Instruments.RalneVan.Resources.Translation.Strings", CategorySettingsOrder, "CategorySettings", "SettingTscStep2DurationName", ""),
        Browsable(true),
        Localizable(true),
        ReadOnly(false)]
        public float TscStep2Duration
        {
            get
            {
                return tscStep2Duration;
            }
            set
            {
                tscStep2Duration = value;
            }
        }
        /// <summary>
        /// 0.06 is the lowest non-zero default among the currents in this file and fits the
        /// two-decimal pattern exactly.
        /// </summary>
        [Step(0.1f, 0.01f),
        TypeConverter(typeof(FloatTypeConverter)), DefaultValue(0.06f),
        Validation(typeof(float), 0.0f, 5f, "0.00", false),
        Translation("RaltaLia.Instruments.RalneVan.Resources.Translation.Strings", CategorySettingsOrder, "CategorySettings", "SettingTscStep3CurrentName", ""),
        Browsable(true),
        Localizable(true),
        ReadOnly(false)]
        public float TscStep3Current
        {
            get
            {
                return tscStep3Current;
            }
            set
            {
                tscStep3Current = value;
            }
        }
        #endregion

        #region Battery Profile, Discharge Control Properties

        /// <summary>
        /// The discharge current shares the 0 to 5 current range. Nothing in this class links it to
        /// DisDuration or DisCutOffVoltage.
        /// </summary>
        [Step(1f, 0.1f),
        TypeConverter(typeof(FloatTypeConverter)), DefaultValue(1f),
        Validation(typeof(float), 0.0f, 5f, "0.00", false),
        Translation("RaltaLia.Instruments.RalneVan.Resources.Translation.Strings", CategorySettingsOrder, "CategorySettings", "SettingDisCurrentName", ""),
        Browsable(true),
        Localizable(true),
        ReadOnly(false)]
        public float DisCurrent
        {
            get
            {
                return disCurrent;
            }
            set
            {
                disCurrent = value;
            }
        }
        /// <summary>
        /// 0 to 2000 is the widest float range among the battery settings, with one decimal and a
        /// default of 60.
        /// </summary>
        [Step(10f, 1f),
        TypeConverter(typeof(FloatTypeConverter)), DefaultValue(60f),
        Validation(typeof(float), 0.0f, 2000f, "0.0", false),
        Translation("RaltaLia.Instruments.RalneVan.Resources.Translation.Strings", CategorySettingsOrder, "CategorySettings", "SettingDisDurationName", ""),
        Browsable(true),
        Localizable(true),
        ReadOnly(false)]
        public float DisDuration
        {
            get
            {
                return disDuration;
            }
            set
            {
                disDuration = value;
            }
        }
        /// <summary>
        /// Uses two decimals, unlike the one-decimal voltage limits in the charge profiles, so the
        /// 9.8 default shows as 9.80.
        /// </summary>
        [Step(10f, 1f),
        TypeConverter(typeof(FloatTypeConverter)), DefaultValue(9.8f),
        Validation(typeof(float), 0.0f, 150f, "0.00", false),
        Translation("RaltaLia.Instruments.RalneVan.Resources.Translation.Strings", CategorySettingsOrder, "CategorySettings", "SettingDisCutOffVoltageName", ""),
        Browsable(true),
        Localizable(true),
        ReadOnly(false)]
        public float DisCutOffVoltage
        {
            get
            {
                return disCutOffVoltage;
            }
            set
            {
                disCutOffVoltage = value;
            }
        }

        #endregion

        #region DC Photovoltaic (PV) Array Control Properties

        /// <summary>
        /// The PV settings switch to int, so Step, DefaultValue and Validation take int literals
        /// and IntTypeConverter replaces FloatTypeConverter. DefaultValue(1000) is an int to match
        /// the property under Equals. The default sits at the top of the 0 to 1000 range.
        /// </summary>
        [Step(10, 1),
        TypeConverter(typeof(IntTypeConverter)), DefaultValue(1000),
        Validation(typeof(int), 0, 1000, "0", false),
        Translation("RaltaLia.Instruments.RalneVan.Resources.Translation.Strings", CategorySettingsOrder, "CategorySettings", "SettingSpeIrradianceName", ""),
        Browsable(true),
        Localizable(true),
        ReadOnly(false)]
        public int SpeIrradiance
        {
            get
            {
                return speIrradiance;
            }
            set
            {
                speIrradiance = value;
            }
        }
        /// <summary>
        /// The series count is bounded to 1 through 7 with a default of 6. The setter still stores
        /// 0 or a negative value if given one.
        /// </summary>
        [Step(5, 1),
        TypeConverter(typeof(IntTypeConverter)), DefaultValue(6),
        Validation(typeof(int), 1, 7, "0", false),
        Translation("RaltaLia.Instruments.RalneVan.Resources.Translation.Strings", CategorySettingsOrder, "CategorySettings", "SettingSpeNbrInSeriesName", ""),
        Browsable(true),
        Localizable(true),
        ReadOnly(false)]
        public int SpeNbrInSeries
        {
            get
            {
                return speNbrInSeries;
            }
            set
            {
                speNbrInSeries = value;
            }
        }
        /// <summary>
        /// The parallel count is bounded to 5 through 45 with a default of 30. As with the series
        /// count, the setter itself checks nothing.
        /// </summary>
        [Step(5, 1),
        TypeConverter(typeof(IntTypeConverter)), DefaultValue(30),
        Validation(typeof(int), 5, 45, "0", false),
        Translation("RaltaLia.Instruments.RalneVan.Resources.Translation.Strings", CategorySettingsOrder, "CategorySettings", "SettingSpeNbrInParallelName", ""),
        Browsable(true),
        Localizable(true),
        ReadOnly(false)]
        public int SpeNbrInParallel
        {
            get
            {
                return speNbrInParallel;
            }
            set
            {
                speNbrInParallel = value;
            }
        }
        #endregion
    }
    #endregion
}
