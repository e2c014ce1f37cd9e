/*
 * Holds every instrument setting as a plain property so the host can store the state and give it
 * back later. The Serializable attribute lets the runtime serializer write all fields, including
 * the property backing fields and the private table. Function selections are kept either as their
 * enum or as an int, parameters are mostly floats, and a few counts are ints. The user-defined
 * torque-speed table can be reached only through PtUserLength and the get and set methods, so a
 * writer must set the length before filling the rows.
 */
using System;
using System.Drawing;
using RaltaLia.LVDacEms.LVEmsCommon;
using RaltaLia.Settings;

namespace RaltaLia.Instruments.RalneVan
{
    /// <summary>
    /// Snapshot of the instrument's state handed to the host (save/restore of the state):
    /// filled and read back by RalneVanSerializableHelper.
    /// </summary>
    [Serializable]
    public class RalneVanSerializable : IEmsSerializable
    {
        /// <summary>
        /// User-defined torque-speed table: one row per point, {speed %, torque %}.
        /// </summary>
        private float[,] mlUserDefined = new float[0, 2];

        /// <summary>
        /// Leaves every property at its type's default (0, the enum value 0, an empty Point and
        /// Size) and leaves the table with zero rows.
        /// </summary>
        public RalneVanSerializable() { }

        // Function types and settings stored as their enum
        public YesNo RecordData { get; set; }
        /// <summary>
        /// Enum-typed properties are written and read back with their enum type and need no cast.
        /// </summary>
        public LVEms8960.PulleyRatio PRatio { get; set; }
        public LVEms8960.PowerSupplyType PSType { get; set; }
        public LVEms8960.LoadType LdType { get; set; }
        public LVEms8960.MechanicalLoadType MlType { get; set; }
        public LVEms8960.WindTurbineType WtType { get; set; }
        public LVEms8960.HydraulicTurbineType HtType { get; set; }

        // Enums stored as int
        public int ThermistorType { get; set; }
        /// <summary>
        /// These keep only the number, so a reader must cast each one back to its enum itself; a
        /// value that is not defined in the enum is kept unchanged.
        /// </summary>
        public int OpStatus { get; set; }
        public int VoltageCtrl { get; set; }
        public int CurrentCtrl { get; set; }
        public int SolarIrradianceCtrl { get; set; }
        public int TorqueCtrl { get; set; }
        public int SpeedCtrl { get; set; }
        public int WindCtrl { get; set; }
        public int VaneCtrl { get; set; }

        // Integer parameters
        public int ACSourceFrequency { get; set; }
        /// <summary>
        /// Counts of panels in series and in parallel, kept as whole numbers.
        /// </summary>
        public int SpeNbrInSeries { get; set; }
        public int SpeNbrInParallel { get; set; }
        public int SpeIrradiance { get; set; }

        // Power supply parameters
        public float Voltage { get; set; }
        public float VoltagePlus { get; set; }
        public float VoltageNeg { get; set; }
        public float Current { get; set; }
        public float CurrentPlus { get; set; }
        public float CurrentNeg { get; set; }
        public float ACSourceVoltage { get; set; }
        public float ACSource50HzVoltage { get; set; }
        public float ACSource60HzVoltage { get; set; }
        public float FloFloatVoltage { get; set; }
        public float FlaMaxCurrent { get; set; }
        public float FlaGassingVoltage { get; set; }
        public float FlaCCurrent { get; set; }
        public float FlaFloatVoltage { get; set; }
        public float CvCurrent { get; set; }
        public float CvCutOffVoltage { get; set; }
        public float CvTco { get; set; }
        public float TcCurrent { get; set; }
        public float TcTimeLimit { get; set; }
        public float TcTco { get; set; }
        public float DVCurrent { get; set; }
        public float DVDV { get; set; }
        public float DVTco { get; set; }
        public float DTCurrent { get; set; }
        public float DTdTdt { get; set; }
        public float DTTco { get; set; }
        public float TscTco { get; set; }
        public float TscStep1Current { get; set; }
        public float TscStep1dTdt { get; set; }
        public float TscStep2Current { get; set; }
        public float TscStep2Duration { get; set; }
        public float TscStep3Current { get; set; }
        public float DisCurrent { get; set; }
        public float DisDuration { get; set; }
        public float DisCutOffVoltage { get; set; }

        // Dynamometer parameters
        public float TqTorque2Quad { get; set; }
        public float SpPrimeMoverCW { get; set; }
        public float SpPrimeMoverCCW { get; set; }
        public float SpCSPrimeMoverCW { get; set; }
        public float SpCSPrimeMoverCCW { get; set; }
        public float SpSpeed4Quad { get; set; }
        public float TqCTPrimeMoverCW { get; set; }
        public float TqCTPrimeMoverCCW { get; set; }
        public float MlInertia { get; set; }
        public float MlFrictionTorque { get; set; }
        public float SsStartSpeed { get; set; }
        public float SsFinishSpeed { get; set; }
        /// <summary>
        /// The step count is kept as a float, like the other dynamometer parameters, so a reader
        /// must round it if a whole number is needed.
        /// </summary>
        public float SsStepNumber { get; set; }
        public float SsStepTime { get; set; }
        public float TsStartTorque { get; set; }
        public float TsFinishTorque { get; set; }
        public float TsStepNumber { get; set; }
        public float TsStepTime { get; set; }
        public float WtWindSpeed { get; set; }
        public float WtAirDensity { get; set; }
        public float WtInertia { get; set; }
        public float WtGearRatio { get; set; }
        public float HtVaneSpeedMax { get; set; }
        public float HtInertia { get; set; }
        public float BiMass { get; set; }
        public float BiWheelDiam { get; set; }
        public float BiCoeffRoll { get; set; }
        public float BiGearRatio { get; set; }
        public float BiArea { get; set; }
        public float BiDrag { get; set; }
        public float BiAirDensity { get; set; }
        public float BiWindSpeed { get; set; }
        public float BiRoadGrade { get; set; }
        public float BiPowerRider { get; set; }

        /// <summary>
        /// Number of rows of the user-defined table; setting it starts a new, zeroed table.
        /// </summary>
        public int PtUserLength
        {
            // Rows are dimension 0; a table of 5 points gives 5.
            get { return mlUserDefined.GetLength(0); }
            // Replaces the array rather than resizing it, so every earlier row is lost. Length 0
            // gives an empty table, and a negative length throws OverflowException.
            set { mlUserDefined = new float[value, 2]; }
        }

        /// <summary>
        /// row must be from 0 to PtUserLength − 1 and col must be 0 for speed or 1 for torque;
        /// anything else throws IndexOutOfRangeException.
        /// </summary>
        public float GetMLUserDefined(int row, int col)
        {
            return mlUserDefined[row, col];
        }

        public void SetMLUserDefined(int row, int col, float value)
        {
            // SetMLUserDefined(2, 1, 50f) sets the torque of the third point to 50 %. Call it only
            // after PtUserLength, because setting the length afterwards discards the value.
            mlUserDefined[row, col] = value;
        }

        // Main form location and size
        public Point WindowLocation { get; set; }
        /// <summary>
        /// Kept together with WindowLocation so the main form can be given back both its place and
        /// its size.
        /// </summary>
        public Size WindowSize { get; set; }
    }
}
