// Stand-in for the maker's framework (RaltaLia.LVDacEms.LVEmsCommon): the 8960 function and option enums
// and the thermistor lookup tables. Each enum has one value per function, numbered from 0 without gaps;
// the other names the program uses for the same function are aliases carrying the same value.
using System;

namespace RaltaLia.LVDacEms.LVEmsCommon
{
    public class LVEms8960
    {
        // Within a group the names are ordered so that Mono's Enum.ToString (a binary search over the
        // value-sorted names) returns the readable one (checked under Mono 6.8).
        public enum PowerSupplyType
        {
            PSOff = 0,
            _180VDC_7_5A = 1, AC_DC = 1, DCPSVariable = 1, Voltage = 1,
            Pos180VDC_0_3_7_5A = 2, VoltagePlus = 2, DCPSPositive = 2,
            Neg180VDC_0_3_7_5A = 3, DCPSNegative = 3, VoltageNeg = 3,
            DCPSCurrent = 4, UpTo2_5ADC = 4, DC_AC = 4, Current = 4,
            PosUpTo2_5ADC = 5, DCPSCurrentPositive = 5, CurrentPlus = 5,
            NegUpTo2_5ADC = 6, CurrentNeg = 6, DCPSCurrentNegative = 6,
            UpTo10ARMS_60Hz = 7, ACPSVariable = 7, DC_Only = 7, AC = 7,
            ACPSFixed = 8, UpTo10ARMS_50Hz = 8, AC_Source_50_60 = 8, AC_50 = 8,
            ACPSSixtyHz = 9, UpTo10ARMS_60HZ = 9, AC_Power_Network = 9, AC_60 = 9,
            // Battery chargers (10-16) and discharger (17): LoadType repeats these values (see there).
            FloatingChargeOfLeadAcidBattery = 10, FloatingVoltageCharger = 10, Float = 10,
            FastChargeOfNickelCaderniumBattery = 11, Flooded = 11, FlaBatteryCharger = 11,
            ConstantVoltage = 12, CvBatteryCharger = 12, Constant_Voltage = 12,
            TimedCharge = 13, TcBatteryCharger = 13, Taper_Current = 13,
            DVShutDown = 14, DeltaV = 14, DvBatteryCharger = 14,
            DTShutDown = 15, DTBatteryCharger = 15, DeltaT_DeltaTdT = 15,
            TemperatureSimulationControlOfCharging = 16, TscBatteryCharger = 16, Trickle_Step_Current = 16,
            DischargeOnlyBatteryCharger = 17, Discharge = 17,
            SolarPowerEmulator = 18, Spe = 18, La_Verde = 18, Solar = 18,
            DCSource1 = 19, DCSource2, DCSource3, BatteryBank1, BatteryBank2, BatteryBank3,
            FuelCellStack1, FuelCellStack2, FuelCellStack3, DC_6_to_12_V
        }

        public enum LoadType
        {
            OpenCct = 0,
            Quad = 1, MagneticBrakeTorqueDecrease = 1, Torque_2_Quadrant = 1,
            PMCW = 2, Speed_Prime_Mover_CW = 2, MagneticBrakeSpeedIncrease = 2,
            PMCCW = 3, Speed_Prime_Mover_CCW = 3, MagneticBrakeSpeedDecrease = 3,
            CSPMCW = 4, ConstantSpeedCW = 4, Speed_CS_Prime_Mover_CW = 4, FixedResistance = 4,
            Speed_CS_Prime_Mover_CCW = 5, CSPMCCW = 5, ConstantSpeedCCW = 5,
            Speed_4_Quadrant = 6, QuadSpeed = 6, SpeedDecrease2Quad = 6, Four_Quadrant = 6,
            Torque_CT_Prime_Mover_CW = 7, CTPMCW = 7, ConstantTorqueCW = 7,
            CTPMCCW = 8, ConstantTorqueCCW = 8, Torque_CT_Prime_Mover_CCW = 8,
            MechanicalLoad = 9, Mechanical_Load = 9, MachineSimulator = 9,
            // PSType values read as LoadType (status bar): the charger functions 10-16 of PowerSupplyType
            // (10 float charge: step only; 11-16 chargers with a stop criterion) and the discharger 17.
            BatteryCell = 10, SLA12 = 11, LiPo36 = 12, NiCd48 = 13, NiCd15 = 14, NiMH15 = 15, NiMH48 = 16,
            DischargerOption = 17,
            SpeedStep = 18, Speed_Step = 18, SpeedStaircase = 18,
            Torque_Step = 19, TorqueStep = 19, TorqueStaircase = 19,
            Wind_Turbine = 20, WindTurbine = 20,
            HountingTopHorizontal = 21, HelicalTurbine = 21, Hydraulic_Turbine = 21, Hydraulic = 21,
            HydraulicTurbine = 21, LOAD_VANE = 21,
            BicycleVehicule = 22, Bicycle = 22,
            MachinePMDCSeparated = 23, MachinePMDCShunt, MachineDCShunt, MachineDCSeparated, MachineDCSeries,
            MachinePMDCAccCharging, MachineDCSeparatedAccCharging, Accumulator, DriverPMAC_ALT,
            DriverStepperMotorAC_ALT, DriverBrushlessDCPMMotorSM_ALT, Battery,
            SynchronousGenerator, InductionMotor, DCMotor, Transformer, DCSeriesMotor, Photovoltaic
        }

        // Setpoint source: the 8960's own knob, the PC (grid row or on-screen knob), the rear input.
        public enum KnobControl { Local = 0, Front = 0, Panel = 0, PC = 1, Virtual = 1, Knob = 1, Rear = 2 }

        // Slider source: the 8960's own slider, the PC, the external command input.
        public enum SliderControl { Local = 0, EMS = 0, Panel = 0, PC = 1, Virtual = 1, Slider = 1, SLIDER_GCI = 2 }

        public enum MechanicalLoadType
        {
            MachLoad = 0, _3Sphere = 0, FlyWheel = 0, MachineType = 0,
            UserDefined = 1, Fan = 2, Grinder = 3,
            _4Sphere = 4, Conveyor = 4, VistLongType = 4,
            Calander = 5,
            _6Sphere = 6, Crane = 6, CurveType = 6
        }

        // Motor pulley : load pulley. 0 = 24:12 (2:1), 1 = 24:36 (the default), 2 = 24:24, 3 = 24:32, 4 = 44:16.
        public enum PulleyRatio
        {
            PR_24_12 = 0, _36_18 = 0, P0_5to1 = 0,
            Ratio5to11 = 1, _24_36 = 1,
            PR_24_24 = 2, P1to1 = 2,
            PR_24_32 = 3, P1_33to1 = 3,
            _44_16 = 4
        }

        public enum ThermistorType { Disable, PTC, NTC_49, PT100, TK, TypeA, EIA_RS_511 = TypeA }

        public enum WindTurbineType { None, Axial, Hurricane, ProfileAtControlTab }

        public enum HydraulicTurbineType { None }

        // Temperature (°C × 16) for each 8-bit thermistor reading (the 12-bit ADC value / 16).
        // lutT1 (NTC_49): Beta-model NTC, 10 kΩ at 25 °C, B = 3950 K, between the reference and the ADC
        // input, with 10 kΩ from the input to ground; reading n is the input at (n + 0.5)/256 of the reference.
        public static int[] lutT1 = Table(x => 1.0 / (1.0 / 298.15 + Math.Log((1 - x) / x) / 3950.0) - 273.15);
        // lutT2 (other sensors): PT100 (IEC 60751 coefficients) through a conditioning amplifier that maps
        // 100 Ω..R(200 °C) to the ADC span; temperature by inverting R = R0 (1 + A t + B t²).
        public static int[] lutT2 = Table(x =>
        {
            const double A = 3.9083e-3, B = -5.775e-7;
            double r = 1 + x * (A * 200 + B * 200 * 200);
            return (-A + Math.Sqrt(A * A - 4 * B * (1 - r))) / (2 * B);
        });

        private static int[] Table(Func<double, double> celsius)
        {
            int[] t = new int[256];
            for (int n = 0; n < 256; n++)
                t[n] = (int)Math.Round(celsius((n + 0.5) / 256) * 16);
            return t;
        }
    }
}
