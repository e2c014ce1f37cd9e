// Stand-in for the maker's framework (RaltaLia.LVDacEms.LVEmsCommon): global EMS enums and the
// charger/discharger state enums the 8960 controller reports.
namespace RaltaLia.LVDacEms.LVEmsCommon
{
    public class LVEmsGlobal
    {
        // Unit codes 0..3 (names ordered so that Mono's ToString gives the UNITS_ name): torque etc. in SI for 0 and 1, power in W for 0 and 2, hp otherwise.
        public enum UnitsEnum
        {
            Metric = 0, Europe = 0, UNITS_SI = 0,
            SI = 1, NorthAmerica = 1, UNITS_SI_PmHP = 1,
            MC = 2, Others = 2, UNITS_IMPERIAL_PmW = 2,
            English = 3, UNITS_IMPERIAL = 3, Imperial = 3
        }

        public enum ConnectionState { CONNECTED, DISCONNECTED }

        // The program picks the 60 Hz grinder curve for the two 60 Hz networks and the 50 Hz one otherwise.
        public enum ACNetwork { AC120v60hz, AC220v60hz, AC220v50hz }

        public enum ErrorType { None, Thermistor }
    }

    // Discharger: idle, discharging at DisCurrent, stopped by the cut-off voltage or the duration.
    public enum DischargeStep { Idle, DISC_CHARGING, CutOff }

    // Charger: idle, main (bulk) charge, later charge step(s), float/maintenance, charge finished.
    public enum ChargeStep { Idle, CHARGING, CHARGING_BATTERY, Floating, Charged }

    // The criterion that will end the current charge or discharge step.
    public enum StopParameter { None, Voltage, Time, DeltaV, DeltaT, Temperature, Current }

    public enum Power { OFF, ON }
}
