// Stand-in for the 8960's measurements: what its output or shaft would read, computed from the kept
// setpoints while it runs. Power supply: a 10 ohm load resistor, a 12 V battery (chargers,
// discharger) or a solar-panel emulation on that resistor. Dynamometer: a shaft of inertia J with
// viscous and dry friction, coupled to a machine under test (a motor of 3 N.m stall torque and
// 1800 r/min no-load speed, powered for the mechanical load and the sweeps), the 8960's own
// friction and the friction table it was sent. Functions are recognised by the names of the
// PowerSupplyType/LoadType value the program sends, in any of the spellings src uses.
using System;
using System.Linq;
using RaltaLia.LVDacEms.LVEmsCommon;
using static RaltaLia.LVDacEms.LVEmsCommon.LVEms8960;

namespace RaltaLia.AcqServer {
    public partial class Device8960 {
        const double LoadOhms = 10, MaxAmps = 7.5, MaxAcAmps = 10, MaxVolts = 180, Rint = 0.2, BatteryAh = 1;
        const double J0 = 0.002, Viscous = 0.004, Dry = 0.05, MaxTorque = 3, MaxRpm = 5000, FullScaleRpm = 3000;
        const double MotorStall = 3, MotorNoLoadRpm = 1800, Tau = 0.3, Step = 0.005;
        static readonly double RadPerRpm = 2 * Math.PI / 60;

        static readonly string[][] PsKinds = {
            new[] { "V", "Voltage", "DCPSVariable", "_180VDC_7_5A" }, new[] { "V+", "VoltagePlus", "DCPSPositive", "Pos180VDC_0_3_7_5A" },
            new[] { "V-", "VoltageNeg", "DCPSNegative", "Neg180VDC_0_3_7_5A" }, new[] { "I", "Current", "DCPSCurrent", "UpTo2_5ADC" },
            new[] { "I+", "CurrentPlus", "DCPSCurrentPositive", "PosUpTo2_5ADC" }, new[] { "I-", "CurrentNeg", "DCPSCurrentNegative", "NegUpTo2_5ADC" },
            new[] { "AC", "AC", "ACPSVariable", "UpTo10ARMS_60Hz" }, new[] { "AC50", "AC_50", "ACPSFixed", "UpTo10ARMS_50Hz" },
            new[] { "AC60", "AC_60", "ACPSSixtyHz", "UpTo10ARMS_60HZ" }, new[] { "Flo", "Float", "FloatingVoltageCharger", "FloatingChargeOfLeadAcidBattery" },
            new[] { "Fla", "Flooded", "FlaBatteryCharger", "FastChargeOfNickelCaderniumBattery" }, new[] { "Cv", "Constant_Voltage", "CvBatteryCharger", "ConstantVoltage" },
            new[] { "Tc", "Taper_Current", "TcBatteryCharger", "TimedCharge" }, new[] { "DV", "DeltaV", "DvBatteryCharger", "DVShutDown" },
            new[] { "DT", "DeltaT_DeltaTdT", "DTBatteryCharger", "DTShutDown" }, new[] { "Tsc", "Trickle_Step_Current", "TscBatteryCharger", "TemperatureSimulationControlOfCharging" },
            new[] { "Dis", "Discharge", "DischargeOnlyBatteryCharger" }, new[] { "Spe", "Solar", "SolarPowerEmulator", "Spe", "La_Verde" } };
        static readonly string[][] LdKinds = {
            new[] { "Tq2", "Torque_2_Quadrant", "Quad", "MagneticBrakeTorqueDecrease" }, new[] { "SpCW", "Speed_Prime_Mover_CW", "PMCW", "MagneticBrakeSpeedIncrease" },
            new[] { "SpCCW", "Speed_Prime_Mover_CCW", "PMCCW", "MagneticBrakeSpeedDecrease" }, new[] { "CsCW", "Speed_CS_Prime_Mover_CW", "CSPMCW", "ConstantSpeedCW", "FixedResistance" },
            new[] { "CsCCW", "Speed_CS_Prime_Mover_CCW", "CSPMCCW", "ConstantSpeedCCW" }, new[] { "Sp4", "Speed_4_Quadrant", "QuadSpeed", "SpeedDecrease2Quad", "Four_Quadrant" },
            new[] { "CtCW", "Torque_CT_Prime_Mover_CW", "CTPMCW", "ConstantTorqueCW" }, new[] { "CtCCW", "Torque_CT_Prime_Mover_CCW", "CTPMCCW", "ConstantTorqueCCW" },
            new[] { "Ml", "MachineSimulator", "MechanicalLoad", "Mechanical_Load" }, new[] { "Ss", "SpeedStep", "SpeedStaircase", "Speed_Step" },
            new[] { "Ts", "TorqueStep", "TorqueStaircase", "Torque_Step" }, new[] { "Wt", "Wind_Turbine", "WindTurbine" },
            new[] { "Ht", "Hydraulic", "HountingTopHorizontal", "HelicalTurbine", "Hydraulic_Turbine", "HydraulicTurbine", "LOAD_VANE" },
            new[] { "Bi", "Bicycle", "BicycleVehicule" } };

        DateTime last = DateTime.Now;
        double elapsed, dischargedSeconds, soc, chargeStageStart, peakVolts, omega, bikeSpeed, vanePosition, tempC = 25;
        double volts, amps, torque;
        int chargeStage;
        bool overload;
        DischargeStep dischargeStep;
        ChargeStep chargeStep;
        StopParameter stopParameter;

        static string Kind(Type enumType, int value, string[][] kinds) =>
            kinds.FirstOrDefault(k => k.Skip(1).Any(n => Enum.IsDefined(enumType, n) && Convert.ToInt32(Enum.Parse(enumType, n)) == value))?[0];

        static bool Named(object value, string name) => value != null && Enum.IsDefined(value.GetType(), name) && Enum.Parse(value.GetType(), name).Equals(value);

        string Function => loadSwitch ? Kind(typeof(LoadType), ldType, LdKinds) : Kind(typeof(PowerSupplyType), psType, PsKinds);

        // Called when the output starts: the run's clocks and the battery start anew.
        void Begin() {
            elapsed = dischargedSeconds = chargeStageStart = peakVolts = 0;
            chargeStage = 0;
            string f = Function;
            soc = f == "Dis" ? 1 : 0.2;
            dischargeStep = f == "Dis" ? DischargeStep.DISC_CHARGING : DischargeStep.Idle;
            chargeStep = ChargeStep.Idle;
            stopParameter = StopParameter.None;
            bikeSpeed = 0;
        }

        // Brings the state up to now in small time steps.
        void Advance() {
            var now = DateTime.Now;
            double dt = Math.Min((now - last).TotalSeconds, 2);
            last = now;
            if (!running) { volts = amps = torque = omega = 0; overload = false; }
            for (int n = running ? Math.Max(1, (int)(dt / Step)) : 0; n > 0 && running; n--) {
                elapsed += Step;
                if (loadSwitch) StepShaft(Step); else StepOutput(Step);
            }
            double power = loadSwitch ? torque * omega : volts * amps;
            tempC += (25 + 0.1 * Math.Abs(power) - tempC) * Math.Min(dt / 60, 1);
        }

        void StepOutput(double h) {
            string f = Function;
            overload = false;
            switch (f) {
                case "V": case "V+": case "V-": {
                    double v = f == "V" ? Value("Voltage") : f == "V+" ? Math.Abs(Value("VoltagePlus")) : -Math.Abs(Value("VoltageNeg"));
                    Resistor(v / LoadOhms, MaxAmps); break;
                }
                case "I": case "I+": case "I-": {
                    double i = f == "I" ? Value("Current") : f == "I+" ? Math.Abs(Value("CurrentPlus")) : -Math.Abs(Value("CurrentNeg"));
                    Resistor(Math.Abs(i * LoadOhms) > MaxVolts ? Math.Sign(i) * MaxVolts / LoadOhms : i, double.MaxValue);
                    overload = Math.Abs(i * LoadOhms) > MaxVolts; break;
                }
                case "AC": Resistor(Value("ACSourceVoltage") / LoadOhms, MaxAcAmps); break;
                case "AC50": Resistor(Value("AC50Voltage") / LoadOhms, MaxAcAmps); break;
                case "AC60": Resistor(Value("AC60Voltage") / LoadOhms, MaxAcAmps); break;
                case "Spe": {
                    double isc = Math.Max(nbrInParallel, 1) * 3.0 * irradiance / 1000, voc = Math.Max(nbrInSeries, 1) * 0.6;
                    volts = isc * LoadOhms / (1 + isc * LoadOhms / voc); amps = volts / LoadOhms; break;
                }
                case "Dis": {
                    if (dischargeStep == DischargeStep.CutOff) break;
                    Battery(-Math.Abs(Value("DisCurrent")), double.MaxValue, h);
                    dischargedSeconds += h;
                    stopParameter = volts <= Value("DisCutoffVoltage") + 0.5 ? StopParameter.Voltage : StopParameter.Time;
                    if (dischargedSeconds >= Value("DisDuration") * 60 || volts <= Value("DisCutoffVoltage")) {
                        dischargeStep = DischargeStep.CutOff;
                        StopBySelf();
                    }
                    break;
                }
                case null: volts = amps = 0; break;
                default: Charger(f, h); break;
            }
        }

        // Output driving the load resistor with current i, limited to maxAmps.
        void Resistor(double i, double maxAmps) {
            overload = Math.Abs(i) > maxAmps;
            amps = Math.Max(-maxAmps, Math.Min(maxAmps, i));
            volts = amps * LoadOhms;
        }

        // 12 V battery: emf 10.5 V empty .. 13.5 V full, rising 1.5 V/charge past full.
        void Battery(double maxAmps, double maxVolts, double h) {
            double emf = 10.5 + 3 * Math.Min(soc, 1) + 1.5 * Math.Max(soc - 1, 0);
            amps = Math.Min(maxAmps, (maxVolts - emf) / Rint);
            volts = emf + amps * Rint;
            soc = Math.Max(0, soc + amps * h / 3600 / BatteryAh);
        }

        // Chargers: constant current up to a voltage limit, then held at that voltage; some stop by
        // themselves (time, -dV, temperature rise, full charge).
        void Charger(string f, double h) {
            double current = 0, limit = double.MaxValue, stageTime = elapsed - chargeStageStart;
            bool done = false;
            switch (f) {
                case "Flo": current = 2; limit = Value("FloFloatVoltage"); break;
                case "Fla": current = Math.Min(Value("FlaCCurrent"), Value("FlaMaxCurrent", float.MaxValue)); limit = chargeStage == 0 ? Value("FlaGassingVoltage") : Value("FlaFloatVoltage"); break;
                case "Cv": current = Value("CvCurrent"); limit = Value("CvCutoffVoltage"); break;
                case "Tc": current = Value("TcCurrent"); done = elapsed >= Value("TcTimeLimit") * 60; break;
                case "DV": current = Value("DVCurrent"); done = peakVolts - volts >= Value("DVdV") / 1000 && soc > 1; break;
                case "DT": current = Value("DTCurrent"); done = soc > 1 && tempC - 25 >= Value("DTdT"); break;
                case "Tsc": current = chargeStage == 0 ? Value("TscCurrent1") : chargeStage == 1 ? Value("TscCurrent2") : Value("TscCurrent3"); break;
            }
            Battery(Math.Abs(current), limit, h);
            if (f == "DV" && soc > 1) volts -= 0.5 * (soc - 1);   // the -dV of a full cell
            peakVolts = Math.Max(peakVolts, volts);
            bool limited = amps < Math.Abs(current) - 1e-6;
            if ((f == "Fla" && limited || f == "Tsc" && chargeStage == 0 && soc >= 1 || f == "Tsc" && chargeStage == 1 && stageTime >= Value("TscDuration2") * 60) && chargeStage < 2) {
                chargeStage++; chargeStageStart = elapsed;
            }
            chargeStep = done ? ChargeStep.Charged : !(limited || chargeStage > 0) ? ChargeStep.CHARGING : f == "Flo" ? ChargeStep.Floating : ChargeStep.CHARGING_BATTERY;
            stopParameter = f == "Tc" || f == "Tsc" ? StopParameter.Time : f == "DV" ? StopParameter.DeltaV : f == "DT" ? StopParameter.DeltaT : StopParameter.Voltage;
            if (done) StopBySelf();
        }

        // Dynamometer: the 8960 imposes either the shaft speed or its torque.
        void StepShaft(double h) {
            string f = Function;
            double stairs(string prefix) {
                double n = Math.Max(1, Math.Round(Value(prefix + "StepNumber"))), stepTime = Math.Max(Value(prefix + "StepTime"), 0.1);
                if (elapsed >= n * stepTime) StopBySelf();
                double k = Math.Min(Math.Floor(elapsed / stepTime), n - 1);
                string q = prefix == "Ss" ? "Speed" : "Torque";
                return Lerp(Value(prefix + "Start" + q), Value(prefix + "Finish" + q), n > 1 ? k / (n - 1) : 1);
            }
            double j = J0, gear = Math.Max(Value("WtGearRatio", 1), 0.1);
            bool motor = f == "Ml" || f == "Ss" || f == "Ts";
            double? rpmRef = null, drive = null;
            switch (f) {
                case "Tq2": drive = Value("TqTorque2Quad"); break;
                case "CtCW": drive = Math.Abs(Value("TqCTPrimeMoverCW")); break;
                case "CtCCW": drive = -Math.Abs(Value("TqCTPrimeMoverCCW")); break;
                case "SpCW": rpmRef = Math.Abs(Value("SpPrimeMoverCW")); break;
                case "SpCCW": rpmRef = -Math.Abs(Value("SpPrimeMoverCCW")); break;
                case "CsCW": rpmRef = Math.Abs(Value("SpCSPrimeMoverCW")); break;
                case "CsCCW": rpmRef = -Math.Abs(Value("SpCSPrimeMoverCCW")); break;
                case "Sp4": rpmRef = Value("SpSpeed4Quad"); break;
                case "Ss": rpmRef = stairs("Ss"); break;
                case "Ts": drive = -stairs("Ts"); break;
                case "Ml": j += Value("MlInertia"); drive = -Math.Sign(omega) * CurveTorque(omega / RadPerRpm); break;
                case "Wt": {
                    // Rotor of 0.8 m radius; torque coefficient falling linearly with the tip-speed ratio.
                    double v = Math.Max(Value("WtWindSpeed"), 0), r = 0.8, lambda = v > 0 ? Math.Abs(omega) / gear * r / v : 0;
                    j += Value("WtInertia") / (gear * gear);
                    drive = 0.5 * Value("WtAirDensity", 1.225f) * Math.PI * r * r * r * v * v * Math.Max(0, 0.1 * (1 - lambda / 10)) / gear;
                    break;
                }
                case "Ht":
                    vanePosition = Math.Max(0, Math.Min(100, vanePosition + Value("HtVaneSpeed") * h));
                    j += Value("HtInertia");
                    drive = MaxTorque * vanePosition / 100 * (1 - omega / RadPerRpm / FullScaleRpm);
                    break;
                case "Bi": {
                    double m = Math.Max(Value("BiMass", 75), 1), radius = Math.Max(Value("BiWheelDiam", 660), 1) / 2000, air = bikeSpeed + Value("BiWindSpeed");
                    double road = m * 9.81 * (Value("BiCoeffRoll") + Value("BiRoadGrade") / 100) + 0.5 * Value("BiAirDensity", 1.225f) * Value("BiDrag") * Value("BiArea") * air * Math.Abs(air);
                    bikeSpeed = Math.Max(0, bikeSpeed + (Value("BiPowerRider") / Math.Max(bikeSpeed, 1) - road) / m * h);
                    rpmRef = bikeSpeed / radius * Math.Max(Value("BiGearRatio", 1), 0.1) / RadPerRpm;
                    break;
                }
                case null: break;
            }
            double friction = Math.Sign(omega) * (Dry + Viscous * Math.Abs(omega));
            double motorTorque = motor ? MotorStall * (1 - omega / (MotorNoLoadRpm * RadPerRpm)) : 0;
            if (rpmRef.HasValue) {
                double accel = (rpmRef.Value * RadPerRpm - omega) / Tau;
                torque = j * accel + friction - motorTorque;
                omega += accel * h;
            } else if (drive.HasValue) {
                torque = drive.Value;
                double net = torque + motorTorque - friction;
                omega = omega == 0 && Math.Abs(torque + motorTorque) <= Dry ? 0 : omega + net / j * h;
            } else torque = 0;
            overload = Math.Abs(torque) > MaxTorque || Math.Abs(omega / RadPerRpm) > MaxRpm;
            omega = Math.Max(-MaxRpm, Math.Min(MaxRpm, omega / RadPerRpm)) * RadPerRpm;
        }

        static double Lerp(double a, double b, double x) => a + (b - a) * x;

        // Load torque of the T-N curve (rows of speed %, torque % of 3000 r/min and 3 N.m).
        double CurveTorque(double rpm) {
            if (tnCurve == null || tnCurve.GetLength(0) == 0) return 0;
            double x = Math.Max(-100, Math.Min(100, rpm / FullScaleRpm * 100));
            int n = tnCurve.GetLength(0);
            for (int i = 1; i < n; i++)
                if (x <= tnCurve[i, 0] || i == n - 1) {
                    double x0 = tnCurve[i - 1, 0], x1 = tnCurve[i, 0];
                    return Math.Abs(x1 == x0 ? tnCurve[i, 1] : Lerp(tnCurve[i - 1, 1], tnCurve[i, 1], (x - x0) / (x1 - x0))) * MaxTorque / 100;
                }
            return Math.Abs(tnCurve[0, 1]) * MaxTorque / 100;
        }

        // Torque the 8960 reads: what it applies plus its own friction, less the friction table's
        // compensation (1024 entries over 0..2500 r/min, in 1/10000 N.m) unless it is calibrating.
        double MeasuredTorque() {
            double rpm = omega / RadPerRpm, own = Math.Sign(rpm) * (0.03 + 0.00001 * Math.Abs(rpm));
            double comp = 0;
            if (frictionTable != null && frictionTable.Length > 0 && !calibrating && rpm != 0)
                comp = Math.Sign(rpm) * frictionTable[(int)Math.Min(frictionTable.Length - 1, Math.Abs(rpm) / 2500 * (frictionTable.Length - 1))] / 10000.0;
            return torque + own + comp;
        }

        // Raw thermistor reading: the index (x16) of the lookup table entry nearest the machine
        // temperature; a PTC reads the temperature itself (the program trips above 100).
        float Thermistor() {
            if (thermRaw >= 0) return thermRaw;
            if (thermistorType == null || Named(thermistorType, "Disable")) return 0;
            if (Named(thermistorType, "PTC")) return (float)tempC;
            Array lut = Named(thermistorType, "NTC_49") ? (Array)lutT1 : lutT2;
            int best = 0;
            for (int i = 1; i < lut.Length; i++)
                if (Math.Abs(Convert.ToDouble(lut.GetValue(i)) / 16 - tempC) < Math.Abs(Convert.ToDouble(lut.GetValue(best)) / 16 - tempC)) best = i;
            return best * 16 + 8;
        }

        float[] Frame() => new float[] {
            (loadSwitch ? 0 : 1) | (selfStopped ? 4 : 0),
            (float)(loadSwitch ? omega / RadPerRpm : volts),
            (float)(loadSwitch ? (running ? MeasuredTorque() : 0) : amps),
            Thermistor(), (float)vanePosition, fault, overload ? 1 : 0 };
    }
}
