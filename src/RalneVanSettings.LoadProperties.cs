/*
 * Exposes the load-simulation parameters of RalneVanSettings as public properties, each a plain
 * pass-through to a camel-case backing field of the same name. The component-model attributes on
 * each property carry display metadata: a default, a numeric range with a display format, a type
 * converter, and a translation key into one resource table under the "CategorySettings" category.
 * No accessor checks, clamps or raises a notification, so whatever a caller assigns is stored as
 * is, and the ranges exist only as attribute metadata. Two flags, LoadSwitch and ManualOnly, are
 * read-only and hidden from property browsing.
 */
namespace RaltaLia.Instruments.RalneVan
{
    using static RaltaLia.LVDacEms.LVEmsCommon.LVEms8960;
    using RaltaLia.Settings;
    using System.ComponentModel;

    public partial class RalneVanSettings : Setting
    {
        /// <summary>
        /// Browsable(false) hides this from property browsers, and it has no setter, so a user
        /// cannot edit it through a property grid. Its value changes only when loadSwitch is
        /// written inside the class.
        /// </summary>
        [Browsable(false)]
        public bool LoadSwitch
        {
            get
            {
                return this.loadSwitch;
            }
        }

        /// <summary>
        /// Follows the same read-only, hidden pattern as LoadSwitch. It returns manualOnly
        /// directly, with no caching or computation.
        /// </summary>
        [Browsable(false)]
        public bool ManualOnly
        {
            get
            {
                return this.manualOnly;
            }
        }

        /// <summary>
        /// Declared range is 0.005 to 1, with format "0.000" and a default of 0.01 inside the
        /// range. Every float default here uses an f-suffixed literal, so the boxed DefaultValue is
        /// a float and Equals can match it against the property value; a double literal would never
        /// compare equal.
        /// </summary>
        [Browsable(true), TypeConverter(typeof(FloatTypeConverter)), DefaultValue(0.01f), Localizable(true), ReadOnly(false), Validation(typeof(float), 0.005f, 1f, "0.000", false), Step(0.1f, 0.001f), Translation("RaltaLia.Instruments.RalneVan.Resources.Translation.Strings", CategorySettingsOrder, "CategorySettings", "SettingMlInertiaName", "")]
        public float MlInertia
        {
            get
            {
                return this.mlInertia;
            }
            // Stores the value without checking it against the declared range, so a 0 or negative
            // inertia assigned in code is kept as is.
            set
            {
                this.mlInertia = value;
            }
        }

        /// <summary>
        /// The default of 0.05 sits exactly on the lower bound of the 0.05 to 3 range. With format
        /// "0.00", a stored 0.054 displays as 0.05.
        /// </summary>
        [Localizable(true), TypeConverter(typeof(FloatTypeConverter)), Step(0.1f, 0.01f), ReadOnly(false), Translation("RaltaLia.Instruments.RalneVan.Resources.Translation.Strings", CategorySettingsOrder, "CategorySettings", "SettingMlFrictionTorqueName", ""), Validation(typeof(float), 0.05f, 3f, "0.00", false), DefaultValue(0.05f), Browsable(true)]
        public float MlFrictionTorque
        {
            get
            {
                return this.mlFrictionTorque;
            }
            set
            {
                this.mlFrictionTorque = value;
            }
        }

        /// <summary>
        /// The default is default(MechanicalLoadType), the member whose numeric value is zero.
        /// Renumbering that enum therefore changes which load type counts as the default.
        /// </summary>
        [Browsable(true), TypeConverter(typeof(EnumerationConverter)), Localizable(true), ReadOnly(false), Translation("RaltaLia.Instruments.RalneVan.Resources.Translation.Strings", CategorySettingsOrder, "CategorySettings", "SettingMlTypeName", ""), DefaultValue(default(MechanicalLoadType))]
        public MechanicalLoadType MlType
        {
            get
            {
                return this.mlType;
            }
            set
            {
                this.mlType = value;
            }
        }

        /// <summary>
        /// The range is -2500 to 0, the mirror of SpCSPrimeMoverCW's 0 to 2500, so this value is
        /// held as a non-positive number. An entry of 1500 is outside the range here and has to be
        /// given as -1500.
        /// </summary>
        [TypeConverter(typeof(FloatTypeConverter)), DefaultValue(0f), Translation("RaltaLia.Instruments.RalneVan.Resources.Translation.Strings", CategorySettingsOrder, "CategorySettings", "SettingSpSpeedName", ""), Localizable(true), Browsable(true), ReadOnly(false), Validation(typeof(float), -2500f, 0f, "0", false), Step(1f, 10f)]
        public float SpCSPrimeMoverCCW
        {
            get
            {
                return this.spCSPrimeMoverCCW;
            }
            set
            {
                this.spCSPrimeMoverCCW = value;
            }
        }

        /// <summary>
        /// This shares the translation key SettingSpSpeedName with SpCSPrimeMoverCCW and
        /// SpSpeed4Quad, so all three show the same label. Only the Validation range separates
        /// them, here 0 to 2500.
        /// </summary>
        [TypeConverter(typeof(FloatTypeConverter)), Step(1f, 10f), Localizable(true), ReadOnly(false), Validation(typeof(float), 0f, 2500f, "0", false), Translation("RaltaLia.Instruments.RalneVan.Resources.Translation.Strings", CategorySettingsOrder, "CategorySettings", "SettingSpSpeedName", ""), DefaultValue(0f), Browsable(true)]
        public float SpCSPrimeMoverCW
        {
            get
            {
                return this.spCSPrimeMoverCW;
            }
            set
            {
                this.spCSPrimeMoverCW = value;
            }
        }

        /// <summary>
        /// The range of -2500 to 2500 covers both signed ranges of the other two speed properties.
        /// For example, -800 is valid here and in SpCSPrimeMoverCCW but not in SpCSPrimeMoverCW.
        /// </summary>
        [Localizable(true), TypeConverter(typeof(FloatTypeConverter)), ReadOnly(false), Browsable(true), Translation("RaltaLia.Instruments.RalneVan.Resources.Translation.Strings", CategorySettingsOrder, "CategorySettings", "SettingSpSpeedName", ""), Step(1f, 10f), Validation(typeof(float), -2500f, 2500f, "0", false), DefaultValue(0f)]
        public float SpSpeed4Quad
        {
            get
            {
                return this.spSpeed4Quad;
            }
            set
            {
                this.spSpeed4Quad = value;
            }
        }

        /// <summary>
        /// The default is 1000, against SsStartSpeed's default of 0, and both are bounded by -3000
        /// to 3000. Nothing here requires the finish to exceed the start, so a start of 500 with a
        /// finish of -500 is accepted.
        /// </summary>
        [Translation("RaltaLia.Instruments.RalneVan.Resources.Translation.Strings", CategorySettingsOrder, "CategorySettings", "SettingSsFinishSpeedName", ""), Validation(typeof(float), -3000f, 3000f, "0", false), DefaultValue(1000f), Localizable(true), ReadOnly(false), TypeConverter(typeof(FloatTypeConverter)), Step(10f, 1f), Browsable(true)]
        public float SsFinishSpeed
        {
            get
            {
                return this.ssFinishSpeed;
            }
            set
            {
                this.ssFinishSpeed = value;
            }
        }

        /// <summary>
        /// Uses the same Step(10f, 1f) and range as SsFinishSpeed, so the two properties are edited
        /// alike.
        /// </summary>
        [Step(10f, 1f), TypeConverter(typeof(FloatTypeConverter)), ReadOnly(false), Translation("RaltaLia.Instruments.RalneVan.Resources.Translation.Strings", CategorySettingsOrder, "CategorySettings", "SettingSsStartSpeedName", ""), Localizable(true), Browsable(true), DefaultValue(0f), Validation(typeof(float), -3000f, 3000f, "0", false)]
        public float SsStartSpeed
        {
            get
            {
                return this.ssStartSpeed;
            }
            set
            {
                this.ssStartSpeed = value;
            }
        }

        /// <summary>
        /// A count held as a float with format "0", a range of 0 to 50 and a default of 25. A
        /// fractional value such as 12.4 can still be stored and displays as 12.
        /// </summary>
        [TypeConverter(typeof(FloatTypeConverter)), Step(10f, 1f), Validation(typeof(float), 0f, 50f, "0", false), ReadOnly(false), Localizable(true), DefaultValue(25f), Browsable(true), Translation("RaltaLia.Instruments.RalneVan.Resources.Translation.Strings", CategorySettingsOrder, "CategorySettings", "SettingSsStepNumberName", "")]
        public float SsStepNumber
        {
            get
            {
                return this.ssStepNumber;
            }
            set
            {
                this.ssStepNumber = value;
            }
        }

        /// <summary>
        /// The range is 2 to 10 with the default of 5 in the middle. TsStepTime declares the
        /// identical range and default but keeps its own field.
        /// </summary>
        [Step(1f, 1f), Browsable(true), ReadOnly(false), TypeConverter(typeof(FloatTypeConverter)), Localizable(true), Translation("RaltaLia.Instruments.RalneVan.Resources.Translation.Strings", CategorySettingsOrder, "CategorySettings", "SettingSsStepTimeName", ""), DefaultValue(5f), Validation(typeof(float), 2f, 10f, "0", false)]
        public float SsStepTime
        {
            get
            {
                return this.ssStepTime;
            }
            set
            {
                this.ssStepTime = value;
            }
        }

        /// <summary>
        /// The range is -3 to 0 with format "0.00", mirroring TqCTPrimeMoverCW's 0 to 3 in the same
        /// way the Sp pair mirrors 2500. Both properties show the label keyed SettingTqTorqueName.
        /// </summary>
        [DefaultValue(0f), Validation(typeof(float), -3f, 0f, "0.00", false), Browsable(true), TypeConverter(typeof(FloatTypeConverter)), ReadOnly(false), Localizable(true), Step(1f, 0.1f), Translation("RaltaLia.Instruments.RalneVan.Resources.Translation.Strings", CategorySettingsOrder, "CategorySettings", "SettingTqTorqueName", "")]
        public float TqCTPrimeMoverCCW
        {
            get
            {
                return this.tqCTPrimeMoverCCW;
            }
            set
            {
                this.tqCTPrimeMoverCCW = value;
            }
        }

        /// <summary>
        /// The default of 0 is the bound shared by this range and TqCTPrimeMoverCCW's range, so
        /// both properties default to zero.
        /// </summary>
        [ReadOnly(false), Browsable(true), TypeConverter(typeof(FloatTypeConverter)), Step(1f, 0.1f), Validation(typeof(float), 0f, 3f, "0.00", false), Localizable(true), DefaultValue(0f), Translation("RaltaLia.Instruments.RalneVan.Resources.Translation.Strings", CategorySettingsOrder, "CategorySettings", "SettingTqTorqueName", "")]
        public float TqCTPrimeMoverCW
        {
            get
            {
                return this.tqCTPrimeMoverCW;
            }
            set
            {
                this.tqCTPrimeMoverCW = value;
            }
        }

        /// <summary>
        /// The range of -3 to 3 covers both signs in one property, unlike the split Tq pair. The
        /// default is 0.
        /// </summary>
        [DefaultValue(0f), Validation(typeof(float), -3f, 3f, "0.00", false), Translation("RaltaLia.Instruments.RalneVan.Resources.Translation.Strings", CategorySettingsOrder, "CategorySettings", "SettingTsStartTorqueName", ""), Browsable(true), TypeConverter(typeof(FloatTypeConverter)), ReadOnly(false), Localizable(true), Step(0.1f, 0.01f)]
        public float TsStartTorque
        {
            get
            {
                return this.tsStartTorque;
            }
            set
            {
                this.tsStartTorque = value;
            }
        }

        /// <summary>
        /// The default of 3 equals the upper bound of -3 to 3. With TsStartTorque at its default of
        /// 0, the two defaults span the whole positive half of the range.
        /// </summary>
        [ReadOnly(false), Localizable(true), TypeConverter(typeof(FloatTypeConverter)), Step(0.1f, 0.01f), Validation(typeof(float), -3f, 3f, "0.00", false), Browsable(true), DefaultValue(3f), Translation("RaltaLia.Instruments.RalneVan.Resources.Translation.Strings", CategorySettingsOrder, "CategorySettings", "SettingTsFinishTorqueName", "")]
        public float TsFinishTorque
        {
            get
            {
                return this.tsFinishTorque;
            }
            set
            {
                this.tsFinishTorque = value;
            }
        }

        /// <summary>
        /// Another float-held count, like SsStepNumber: range 0 to 50, format "0", default 25. The
        /// two are separate fields, so changing one leaves the other unchanged.
        /// </summary>
        [Step(10f, 1f), ReadOnly(false), TypeConverter(typeof(FloatTypeConverter)), DefaultValue(25f), Validation(typeof(float), 0f, 50f, "0", false), Translation("RaltaLia.Instruments.RalneVan.Resources.Translation.Strings", CategorySettingsOrder, "CategorySettings", "SettingTsStepNumberName", ""), Localizable(true), Browsable(true)]
        public float TsStepNumber
        {
            get
            {
                return this.tsStepNumber;
            }
            set
            {
                this.tsStepNumber = value;
            }
        }

        /// <summary>
        /// The range is 2 to 10 with a default of 5. The attributes appear in a different order
        /// than on SsStepTime, but C# attribute order does not change what they declare.
        /// </summary>
        [Browsable(true), Localizable(true), ReadOnly(false), TypeConverter(typeof(FloatTypeConverter)), Validation(typeof(float), 2f, 10f, "0", false), Step(1f, 1f), Translation("RaltaLia.Instruments.RalneVan.Resources.Translation.Strings", CategorySettingsOrder, "CategorySettings", "SettingTsStepTimeName", ""), DefaultValue(5f)]
        public float TsStepTime
        {
            get
            {
                return this.tsStepTime;
            }
            set
            {
                this.tsStepTime = value;
            }
        }

        /// <summary>
        /// The default of 12 is the top of the 3 to 12 range. Format "0.0" shows a stored 7.26 as
        /// 7.3.
        /// </summary>
        [DefaultValue(12f), Localizable(true), Step(1f, 0.1f), Translation("RaltaLia.Instruments.RalneVan.Resources.Translation.Strings", CategorySettingsOrder, "CategorySettings", "SettingWtWindSpeedName", ""), Validation(typeof(float), 3f, 12f, "0.0", false), Browsable(true), TypeConverter(typeof(FloatTypeConverter)), ReadOnly(false)]
        public float WtWindSpeed
        {
            get
            {
                return this.wtWindSpeed;
            }
            set
            {
                this.wtWindSpeed = value;
            }
        }

        /// <summary>
        /// The range is 1.1 to 1.5 with a default of 1.225. BiAirDensity keeps its own field with a
        /// narrower 1.12 to 1.44 range, so 1.45 is in range here but not there.
        /// </summary>
        [Localizable(true), Browsable(true), ReadOnly(false), TypeConverter(typeof(FloatTypeConverter)), Step(0.1f, 0.01f), Validation(typeof(float), 1.1f, 1.5f, "0.000", false), DefaultValue(1.225f), Translation("RaltaLia.Instruments.RalneVan.Resources.Translation.Strings", CategorySettingsOrder, "CategorySettings", "SettingWtAirDensityName", "")]
        public float WtAirDensity
        {
            get
            {
                return this.wtAirDensity;
            }
            set
            {
                this.wtAirDensity = value;
            }
        }

        /// <summary>
        /// The default is the zero-valued WindTurbineType member. Like the other enum properties,
        /// it goes through EnumerationConverter rather than FloatTypeConverter.
        /// </summary>
        [Localizable(true), Browsable(true), ReadOnly(false), TypeConverter(typeof(EnumerationConverter)), DefaultValue(default(WindTurbineType)), Translation("RaltaLia.Instruments.RalneVan.Resources.Translation.Strings", CategorySettingsOrder, "CategorySettings", "SettingWtTypeName", "")]
        public WindTurbineType WtType
        {
            get
            {
                return this.wtType;
            }
            set
            {
                this.wtType = value;
            }
        }

        /// <summary>
        /// The default of 0.02831 has more digits than the "0.000" format, which shows it as 0.028
        /// while the field keeps 0.02831. The value lies within the 0.02 to 0.4 range.
        /// </summary>
        [Translation("RaltaLia.Instruments.RalneVan.Resources.Translation.Strings", CategorySettingsOrder, "CategorySettings", "SettingWtInertiaName", ""), Localizable(true), Step(0.01f, 0.001f), ReadOnly(false), Browsable(true), DefaultValue(0.02831f), Validation(typeof(float), 0.02f, 0.4f, "0.000", false), TypeConverter(typeof(FloatTypeConverter))]
        public float WtInertia
        {
            get
            {
                return this.wtInertia;
            }
            set
            {
                this.wtInertia = value;
            }
        }

        /// <summary>
        /// The range is 0.5 to 2 around a default of 1. Format "0.0" shows a stored 1.23 as 1.2.
        /// </summary>
        [DefaultValue(1f), Validation(typeof(float), 0.5f, 2f, "0.0", false), Translation("RaltaLia.Instruments.RalneVan.Resources.Translation.Strings", CategorySettingsOrder, "CategorySettings", "SettingWtGearRatioName", ""), ReadOnly(false), Step(0.1f, 0.01f), Browsable(true), TypeConverter(typeof(FloatTypeConverter)), Localizable(true)]
        public float WtGearRatio
        {
            get
            {
                return this.wtGearRatio;
            }
            set
            {
                this.wtGearRatio = value;
            }
        }

        /// <summary>
        /// The translation key SettingHtVaneControlName ties this label to the Ht group, even
        /// though the property name has no Ht prefix. The default is the zero-valued SliderControl
        /// member.
        /// </summary>
        [ReadOnly(false), DefaultValue(default(SliderControl)), Browsable(true), Localizable(true), TypeConverter(typeof(EnumerationConverter)), Translation("RaltaLia.Instruments.RalneVan.Resources.Translation.Strings", CategorySettingsOrder, "CategorySettings", "SettingHtVaneControlName", "")]
        public SliderControl VaneCtrl
        {
            get
            {
                return this.vaneCtrl;
            }
            set
            {
                this.vaneCtrl = value;
            }
        }

        /// <summary>
        /// The default is the zero-valued HydraulicTurbineType member, set through default(...)
        /// like the other enum properties except PRatio.
        /// </summary>
        [Localizable(true), TypeConverter(typeof(EnumerationConverter)), ReadOnly(false), Browsable(true), DefaultValue(default(HydraulicTurbineType)), Translation("RaltaLia.Instruments.RalneVan.Resources.Translation.Strings", CategorySettingsOrder, "CategorySettings", "SettingHtTurbineTypeName", "")]
        public HydraulicTurbineType HtType
        {
            get
            {
                return this.htType;
            }
            set
            {
                this.htType = value;
            }
        }

        /// <summary>
        /// The range is 0 to 100 with a default of 10, and the lower bound admits 0.
        /// </summary>
        [Translation("RaltaLia.Instruments.RalneVan.Resources.Translation.Strings", CategorySettingsOrder, "CategorySettings", "SettingHtVaneSpeedMaxName", ""), DefaultValue(10f), Validation(typeof(float), 0f, 100f, "0.0", false), Browsable(true), ReadOnly(false), Localizable(true), TypeConverter(typeof(FloatTypeConverter)), Step(1f, 0.1f)]
        public float HtVaneSpeedMax
        {
            get
            {
                return this.htVaneSpeedMax;
            }
            set
            {
                this.htVaneSpeedMax = value;
            }
        }

        /// <summary>
        /// Shares MlInertia's 0.005 to 1 range and "0.000" format but has its own default of 0.3
        /// and its own field, htInertia. The two inertias are therefore set independently.
        /// </summary>
        [Browsable(true), Step(0.005f, 0.01f), Localizable(true), ReadOnly(false), Translation("RaltaLia.Instruments.RalneVan.Resources.Translation.Strings", CategorySettingsOrder, "CategorySettings", "SettingHtInertiaName", ""), Validation(typeof(float), 0.005f, 1f, "0.000", false), TypeConverter(typeof(FloatTypeConverter)), DefaultValue(0.3f)]
        public float HtInertia
        {
            get
            {
                return this.htInertia;
            }
            set
            {
                this.htInertia = value;
            }
        }

        /// <summary>
        /// The range is 20 to 150 with format "0" and a default of 90.
        /// </summary>
        [ReadOnly(false), TypeConverter(typeof(FloatTypeConverter)), Translation("RaltaLia.Instruments.RalneVan.Resources.Translation.Strings", CategorySettingsOrder, "CategorySettings", "SettingBiMassName", ""), Browsable(true), Step(1f, 5f), Localizable(true), Validation(typeof(float), 20f, 150f, "0", false), DefaultValue(90f)]
        public float BiMass
        {
            get
            {
                return this.biMass;
            }
            set
            {
                this.biMass = value;
            }
        }

        /// <summary>
        /// The range is 100 to 1000 with a default of 700. Format "0" displays whole numbers only,
        /// so 712.6 shows as 713.
        /// </summary>
        [DefaultValue(700f), Step(1f, 10f), Validation(typeof(float), 100f, 1000f, "0", false), TypeConverter(typeof(FloatTypeConverter)), Translation("RaltaLia.Instruments.RalneVan.Resources.Translation.Strings", CategorySettingsOrder, "CategorySettings", "SettingBiWheelDiamName", ""), Localizable(true), ReadOnly(false), Browsable(true)]
        public float BiWheelDiam
        {
            get
            {
                return this.biWheelDiam;
            }
            set
            {
                this.biWheelDiam = value;
            }
        }

        /// <summary>
        /// The range is 0.001 to 0.05 with a default of 0.01. The "0.000" format has exactly enough
        /// places for the lower bound, and a stored 0.0123 displays as 0.012.
        /// </summary>
        [Localizable(true), Browsable(true), Step(0.001f, 0.002f), Validation(typeof(float), 0.001f, 0.05f, "0.000", false), DefaultValue(0.01f), Translation("RaltaLia.Instruments.RalneVan.Resources.Translation.Strings", CategorySettingsOrder, "CategorySettings", "SettingBiCoeffRollName", ""), ReadOnly(false), TypeConverter(typeof(FloatTypeConverter))]
        public float BiCoeffRoll
        {
            get
            {
                return this.biCoeffRoll;
            }
            set
            {
                this.biCoeffRoll = value;
            }
        }

        /// <summary>
        /// The range is 1 to 100 with a default of 18, far wider than WtGearRatio's 0.5 to 2. Each
        /// group keeps its own field, so the two ratios never affect each other here.
        /// </summary>
        [Browsable(true), Localizable(true), Step(1f, 5f), ReadOnly(false), DefaultValue(18f), Validation(typeof(float), 1f, 100f, "0", false), TypeConverter(typeof(FloatTypeConverter)), Translation("RaltaLia.Instruments.RalneVan.Resources.Translation.Strings", CategorySettingsOrder, "CategorySettings", "SettingBiGearRatioName", "")]
        public float BiGearRatio
        {
            get
            {
                return this.biGearRatio;
            }
            set
            {
                this.biGearRatio = value;
            }
        }

        /// <summary>
        /// The range is 0.1 to 2 with format "0.00" and a default of 0.5. BiDrag declares the same
        /// range and format.
        /// </summary>
        [ReadOnly(false), Localizable(true), Browsable(true), Step(0.01f, 0.1f), DefaultValue(0.5f), Translation("RaltaLia.Instruments.RalneVan.Resources.Translation.Strings", CategorySettingsOrder, "CategorySettings", "SettingBiAreaName", ""), TypeConverter(typeof(FloatTypeConverter)), Validation(typeof(float), 0.1f, 2f, "0.00", false)]
        public float BiArea
        {
            get
            {
                return this.biArea;
            }
            set
            {
                this.biArea = value;
            }
        }

        /// <summary>
        /// The default of 0.88 lies within the 0.1 to 2 range shared with BiArea.
        /// </summary>
        [Localizable(true), Browsable(true), ReadOnly(false), Step(0.01f, 0.1f), Translation("RaltaLia.Instruments.RalneVan.Resources.Translation.Strings", CategorySettingsOrder, "CategorySettings", "SettingBiDragName", ""), TypeConverter(typeof(FloatTypeConverter)), Validation(typeof(float), 0.1f, 2f, "0.00", false), DefaultValue(0.88f)]
        public float BiDrag
        {
            get
            {
                return this.biDrag;
            }
            set
            {
                this.biDrag = value;
            }
        }

        /// <summary>
        /// The default of 1.225 matches WtAirDensity's default, but the range is narrower, 1.12 to
        /// 1.44, and the value lives in the separate field biAirDensity.
        /// </summary>
        [Localizable(true), Browsable(true), ReadOnly(false), Translation("RaltaLia.Instruments.RalneVan.Resources.Translation.Strings", CategorySettingsOrder, "CategorySettings", "SettingBiAirDensityName", ""), TypeConverter(typeof(FloatTypeConverter)), Step(0.001f, 0.01f), Validation(typeof(float), 1.12f, 1.44f, "0.000", false), DefaultValue(1.225f)]
        public float BiAirDensity
        {
            get
            {
                return this.biAirDensity;
            }
            set
            {
                this.biAirDensity = value;
            }
        }

        /// <summary>
        /// The range is signed, -30 to 30, with a default of 0, so negative entries are valid. The
        /// format is "0.0".
        /// </summary>
        [Step(0.1f, 0.1f), DefaultValue(0f), Localizable(true), Browsable(true), ReadOnly(false), Translation("RaltaLia.Instruments.RalneVan.Resources.Translation.Strings", CategorySettingsOrder, "CategorySettings", "SettingBiWindSpeedName", ""), Validation(typeof(float), -30f, 30f, "0.0", false), TypeConverter(typeof(FloatTypeConverter))]
        public float BiWindSpeed
        {
            get
            {
                return this.biWindSpeed;
            }
            set
            {
                this.biWindSpeed = value;
            }
        }

        /// <summary>
        /// Also signed at -30 to 30, but with format "0", so a grade of 2.4 displays as 2 while the
        /// field keeps 2.4.
        /// </summary>
        [Browsable(true), Localizable(true), Step(1f, 5f), DefaultValue(0f), Translation("RaltaLia.Instruments.RalneVan.Resources.Translation.Strings", CategorySettingsOrder, "CategorySettings", "SettingBiRoadGradeName", ""), Validation(typeof(float), -30f, 30f, "0", false), ReadOnly(false), TypeConverter(typeof(FloatTypeConverter))]
        public float BiRoadGrade
        {
            get
            {
                return this.biRoadGrade;
            }
            set
            {
                this.biRoadGrade = value;
            }
        }

        /// <summary>
        /// The range is 0 to 1000 with a default of 150, and the declared range accepts 0.
        /// </summary>
        [TypeConverter(typeof(FloatTypeConverter)), DefaultValue(150f), Browsable(true), ReadOnly(false), Translation("RaltaLia.Instruments.RalneVan.Resources.Translation.Strings", CategorySettingsOrder, "CategorySettings", "SettingBiPowerRiderName", ""), Localizable(true), Validation(typeof(float), 0f, 1000f, "0", false), Step(1f, 10f)]
        public float BiPowerRider
        {
            get
            {
                return this.biPowerRider;
            }
            set
            {
                this.biPowerRider = value;
            }
        }

        /// <summary>
        /// Recording uses the shared YesNo enum from RaltaLia.Settings, and its default is the
        /// member with value zero.
        /// </summary>
        [Browsable(true), TypeConverter(typeof(EnumerationConverter)), Translation("RaltaLia.Instruments.RalneVan.Resources.Translation.Strings", CategorySettingsOrder, "CategorySettings", "SettingRecordDataName", ""), ReadOnly(false), Localizable(true), DefaultValue(default(RaltaLia.Settings.YesNo))]
        public RaltaLia.Settings.YesNo RecordData
        {
            get
            {
                return this.recordData;
            }
            // Stores any YesNo value, including an integer cast to YesNo that names no declared
            // member, because no check is made.
            set
            {
                this.recordData = value;
            }
        }

        /// <summary>
        /// The only property here with Localizable(false). Its default names a specific member,
        /// Ratio5to11, instead of the zero-valued default used by the other enum properties.
        /// </summary>
        [ReadOnly(false), DefaultValue(PulleyRatio.Ratio5to11), Localizable(false), TypeConverter(typeof(EnumerationConverter)), Browsable(true), Translation("RaltaLia.Instruments.RalneVan.Resources.Translation.Strings", CategorySettingsOrder, "CategorySettings", "SettingPulleyRatioName", "")]
        public PulleyRatio PRatio
        {
            get
            {
                return this.pRatio;
            }
            // As with the other setters, the assigned value is stored without validation or change
            // notification.
            set
            {
                this.pRatio = value;
            }
        }
    }
}
