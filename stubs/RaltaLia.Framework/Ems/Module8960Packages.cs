// Stand-in for the maker's framework (RaltaLia.LVDacEms.LVEmsCommon): the optional function packages of
// an 8960 and the power-supply / load functions each one brings.
using System;
using static RaltaLia.LVDacEms.LVEmsCommon.LVEms8960;

namespace RaltaLia.LVDacEms.LVEmsCommon
{
    public class Module8960Packages
    {
        [Flags]
        public enum Package
        {
            None = 0, BasePack = 1, FastLead = 2, NiMH = 4, Discharger = 8, SolarPanel = 16, Turbines = 32, Bicycle = 64
        }

        public static PowerSupplyType[] BasePackPowerSupply =
        {
            PowerSupplyType.DCPSVariable, PowerSupplyType.DCPSPositive, PowerSupplyType.DCPSNegative,
            PowerSupplyType.DCPSCurrent, PowerSupplyType.DCPSCurrentPositive, PowerSupplyType.DCPSCurrentNegative,
            PowerSupplyType.ACPSVariable, PowerSupplyType.ACPSFixed, PowerSupplyType.ACPSSixtyHz
        };
        public static PowerSupplyType[] FastLeadPack = { PowerSupplyType.FloatingVoltageCharger, PowerSupplyType.FlaBatteryCharger };
        public static PowerSupplyType[] NiMhPack =
        {
            PowerSupplyType.CvBatteryCharger, PowerSupplyType.TcBatteryCharger, PowerSupplyType.DvBatteryCharger,
            PowerSupplyType.DTBatteryCharger, PowerSupplyType.TscBatteryCharger
        };
        public static PowerSupplyType[] DischargerPack = { PowerSupplyType.DischargeOnlyBatteryCharger };
        public static PowerSupplyType[] SolarPanelPack = { PowerSupplyType.SolarPowerEmulator };
        public static LoadType[] BasePackDynamometer =
        {
            LoadType.Quad, LoadType.PMCW, LoadType.PMCCW, LoadType.CSPMCW, LoadType.CSPMCCW, LoadType.QuadSpeed,
            LoadType.CTPMCW, LoadType.CTPMCCW, LoadType.MechanicalLoad, LoadType.SpeedStep, LoadType.TorqueStep
        };
        public static LoadType[] TurbinesPack = { LoadType.WindTurbine, LoadType.HountingTopHorizontal };
        public static LoadType[] BicyclePack = { LoadType.Bicycle };

        public Module8960Packages(Package packages) { ActivePackages = (int)packages; }

        public bool BasePackActive { get; private set; }
        public bool FastLeadActive { get; private set; }
        public bool NiMHActive { get; private set; }
        public bool DischargerActive { get; private set; }
        public bool SolarPanelActive { get; private set; }
        public bool TurbinesActive { get; private set; }
        public bool BicycleActive { get; private set; }

        // Bit set of Package values.
        public int ActivePackages
        {
            set
            {
                Package p = (Package)value;
                BasePackActive = (p & Package.BasePack) != 0;
                FastLeadActive = (p & Package.FastLead) != 0;
                NiMHActive = (p & Package.NiMH) != 0;
                DischargerActive = (p & Package.Discharger) != 0;
                SolarPanelActive = (p & Package.SolarPanel) != 0;
                TurbinesActive = (p & Package.Turbines) != 0;
                BicycleActive = (p & Package.Bicycle) != 0;
            }
        }
    }
}
