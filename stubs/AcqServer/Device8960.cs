// Stand-in for the 8960 four-quadrant power supply / dynamometer behind the acquisition server
// (IEmsDaiController). It keeps every value it is sent, answers the getters from that state, logs
// each call that sets something, and pushes LV8960Data frames (computed in Model8960.cs) to the
// providers it handed out: when asked (Refresh8960, Poll8960) and after a change of its state.
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using RaltaLia.Acq;
using RaltaLia.LVDacEms.LVEmsCommon;
using RaltaLia.Settings;
using static RaltaLia.LVDacEms.LVEmsCommon.LVEms8960;

namespace RaltaLia.AcqServer {
    public partial class Device8960 : MarshalByRefObject, IEmsDaiController {
        readonly List<LVBasicAcqDataProvider> providers = new List<LVBasicAcqDataProvider>();
        readonly Dictionary<string, float> values = new Dictionary<string, float>();   // "Set8960Voltage" -> 12.5
        readonly string serialNumber;
        bool loadSwitch, running, selfStopped, calibrating;
        int psType, ldType, opStatus, fault = 0, thermRaw = -1;
        int controlMode, pulleyRatio, acFrequency, acOffset, nbrInSeries = 1, nbrInParallel = 1, irradiance;
        byte language, units, analogOut;
        object thermistorType, windTurbineType, hydraulicTurbineType, recordData, errorType;
        float[,] tnCurve;
        int[] frictionTable, defaultFrictionTable;

        public Device8960(string serialNumber) { this.serialNumber = serialNumber; }

        public override object InitializeLifetimeService() => null;

        public void AddProvider(LVBasicAcqDataProvider provider) { lock (this) providers.Add(provider); }

        // Logs the call by its name and keeps the value under that name.
        void Set(float v, [CallerMemberName] string name = null) {
            lock (this) { Advance(); values[name] = v; }
            Log(name, v);
        }

        static void Log(string name, object v = null) => Console.WriteLine("device: " + name + (v == null ? "" : " " + v));

        float Value(string name, float fallback = 0) => values.TryGetValue("Set8960" + name, out float v) ? v : fallback;

        // Computes the state up to now and sends a frame to every provider whose data type is known.
        void PushFrame() {
            lock (this) {
                Advance();
                float[] data = Frame();
                foreach (var p in providers) {
                    if (p.DataType == null) continue;
                    var frame = (LVAcqData)Activator.CreateInstance(p.DataType);
                    Buffer.BlockCopy(data, 0, frame.RawData, 0, data.Length * sizeof(float));
                    p.Push(frame);
                }
            }
        }

        // Starts or stops the output; a change is pushed at once so the program sees it.
        void Run(bool on, string by) {
            bool changed;
            lock (this) {
                Advance();
                changed = on != running;
                if (on && fault != 0) { Log(by + " refused: fault " + fault); on = false; changed = false; }
                if (changed) { running = on; if (on) { selfStopped = false; Begin(); } }
                if (!on) selfStopped = false;   // the program acknowledged or ordered the stop
            }
            if (changed) PushFrame();
        }

        // Device-side commands (typed on the server's standard input).
        public void SetMode(bool dynamometer) {
            lock (this) { Advance(); loadSwitch = dynamometer; if (running) StopBySelf(); }
            Log("load switch " + (dynamometer ? "dynamometer" : "power supply"));
            PushFrame();
        }
        public void SetFault(int code) {
            lock (this) { Advance(); fault = code; if (code != 0 && running) StopBySelf(); }
            Log("fault " + code);
            PushFrame();
        }
        public void SetThermistorReading(int raw) { lock (this) thermRaw = raw; Log("thermistor reading " + (raw < 0 ? "computed" : raw.ToString())); PushFrame(); }

        void StopBySelf() { running = false; selfStopped = true; }

        // IEmsDaiController: commands.
        public void Init8960() { Log("Init8960"); }
        public void Start8960() { Log("Start8960"); }
        public void Close8960() { Log("Close8960"); Run(false, "Close8960"); }
        public void Refresh8960() => PushFrame();
        public void Poll8960() => PushFrame();
        public string GetModule8960SerialNumber() => serialNumber;
        public void Set8960LanguageAndUnits(byte language, byte units, byte analogOut) {
            lock (this) { this.language = language; this.units = units; this.analogOut = analogOut; }
            Log("Set8960LanguageAndUnits", language + " " + units + " " + analogOut);
        }
        public void Get8960LangAndUnits(ref byte language, ref byte units, ref byte analogOut) {
            lock (this) { language = this.language; units = this.units; analogOut = this.analogOut; }
        }
        public void Set8960ControlMode(int mode) { controlMode = mode; Log("Set8960ControlMode", mode); }
        public void Set8960LoadSwitch(bool load) {
            bool changed;
            lock (this) { Advance(); changed = load != loadSwitch; loadSwitch = load; if (changed && running) running = false; }
            Log("Set8960LoadSwitch", load);
            if (changed) PushFrame();
        }
        public void StartInFirmware(Power power) { Log("StartInFirmware", power); Run(power == Power.ON, "StartInFirmware"); }
        public void Set8960OpStatus(int status) {
            opStatus = status;
            Log("Set8960OpStatus", (StartStopStatus)status);
            Run((StartStopStatus)status == StartStopStatus.Start, "Set8960OpStatus");
        }
        public void SetErrorType8960(LVEmsGlobal.ErrorType error) { errorType = error; Log("SetErrorType8960", error); Run(false, "SetErrorType8960"); }
        public void SetThermistorType(ThermistorType type) { thermistorType = type; Log("SetThermistorType", type); }
        public void Set8960PulleyRatio(int ratio) { pulleyRatio = ratio; Log("Set8960PulleyRatio", ratio); }
        public void Set8960PowerSupplyType(int type) { lock (this) { Advance(); psType = type; } Log("Set8960PowerSupplyType", type + " (" + Enum.ToObject(typeof(PowerSupplyType), type) + ")"); }
        public void Set8960LoadType(int type) { lock (this) { Advance(); ldType = type; } Log("Set8960LoadType", type + " (" + Enum.ToObject(typeof(LoadType), type) + ")"); }
        public void Set8960RecordData(YesNo record) { recordData = record; Log("Set8960RecordData", record); }
        public void Set8960ACSourceFrequency(int value) { acFrequency = value; Log("Set8960ACSourceFrequency", value); }
        public void Set8960ACSourceOffset(int value) { acOffset = value; Log("Set8960ACSourceOffset", value); }
        public void Set8960SpeNbrInSeries(int value) { nbrInSeries = value; Log("Set8960SpeNbrInSeries", value); }
        public void Set8960SpeNbrInParallel(int value) { nbrInParallel = value; Log("Set8960SpeNbrInParallel", value); }
        public void Set8960SpeIrradiance(int value) { irradiance = value; Log("Set8960SpeIrradiance", value); }
        public void Set8960WtType(WindTurbineType type) { windTurbineType = type; Log("Set8960WtType", type); }
        public void Set8960HtType(HydraulicTurbineType type) { hydraulicTurbineType = type; Log("Set8960HtType", type); }
        public void Set8960MlTNCurve(float[,] curve) { lock (this) tnCurve = curve; Log("Set8960MlTNCurve", curve.GetLength(0) + " points"); }
        // The table the program sends at the end of a calibration also ends the calibration mode.
        public void Set8960FrictionLookup(int[] table) { lock (this) { frictionTable = table; calibrating = false; } Log("Set8960FrictionLookup", table.Length + " entries"); }
        public void Set8960FrictionCalibrationMode() { calibrating = true; Log("Set8960FrictionCalibrationMode"); }
        public void Set8960CancelFrictionCalibrationMode() { calibrating = false; Log("Set8960CancelFrictionCalibrationMode"); }
        public void Set8960CopyDefaultFriction() { lock (this) frictionTable = defaultFrictionTable; Log("Set8960CopyDefaultFriction", defaultFrictionTable == null ? "(no default table)" : null); }
        public void Set8960OverwriteFrictionLUT() { lock (this) defaultFrictionTable = frictionTable; calibrating = false; Log("Set8960OverwriteFrictionLUT"); }

        // IEmsDaiController: getters answered from the state.
        public DischargeStep Get8960DischargerStep() { lock (this) { Advance(); return dischargeStep; } }
        public float Get8960DischargerDuration() { lock (this) { Advance(); return (float)dischargedSeconds; } }
        public ChargeStep Get8960ChargerStep() { lock (this) { Advance(); return chargeStep; } }
        public StopParameter Get8960StopParameter() { lock (this) { Advance(); return stopParameter; } }
        public double Get8960VanePosition() { lock (this) { Advance(); return vanePosition; } }

        // IEmsDaiController: setpoints, kept by name.
        public void Set8960Voltage(float v) => Set(v);
        public void Set8960VoltagePlus(float v) => Set(v);
        public void Set8960VoltageNeg(float v) => Set(v);
        public void Set8960Current(float v) => Set(v);
        public void Set8960CurrentPlus(float v) => Set(v);
        public void Set8960CurrentNeg(float v) => Set(v);
        public void Set8960ACSourceVoltage(float v) => Set(v);
        public void Set8960AC50Voltage(float v) => Set(v);
        public void Set8960AC60Voltage(float v) => Set(v);
        public void Set8960FloFloatVoltage(float v) => Set(v);
        public void Set8960FlaMaxCurrent(float v) => Set(v);
        public void Set8960FlaGassingVoltage(float v) => Set(v);
        public void Set8960FlaCCurrent(float v) => Set(v);
        public void Set8960FlaFloatVoltage(float v) => Set(v);
        public void Set8960CvCurrent(float v) => Set(v);
        public void Set8960CvCutoffVoltage(float v) => Set(v);
        public void Set8960CvTCO(float v) => Set(v);
        public void Set8960TcCurrent(float v) => Set(v);
        public void Set8960TcTimeLimit(float v) => Set(v);
        public void Set8960TcTCO(float v) => Set(v);
        public void Set8960DVCurrent(float v) => Set(v);
        public void Set8960DVdV(float v) => Set(v);
        public void Set8960DVTCO(float v) => Set(v);
        public void Set8960DTCurrent(float v) => Set(v);
        public void Set8960DTdT(float v) => Set(v);
        public void Set8960DTTCO(float v) => Set(v);
        public void Set8960TscTCO(float v) => Set(v);
        public void Set8960TscCurrent1(float v) => Set(v);
        public void Set8960TscdT1(float v) => Set(v);
        public void Set8960TscCurrent2(float v) => Set(v);
        public void Set8960TscDuration2(float v) => Set(v);
        public void Set8960TscCurrent3(float v) => Set(v);
        public void Set8960DisCurrent(float v) => Set(v);
        public void Set8960DisDuration(float v) => Set(v);
        public void Set8960DisCutoffVoltage(float v) => Set(v);
        public void Set8960TqTorque2Quad(float v) => Set(v);
        public void Set8960SpPrimeMoverCW(float v) => Set(v);
        public void Set8960SpPrimeMoverCCW(float v) => Set(v);
        public void Set8960SpCSPrimeMoverCW(float v) => Set(v);
        public void Set8960SpCSPrimeMoverCCW(float v) => Set(v);
        public void Set8960SpSpeed4Quad(float v) => Set(v);
        public void Set8960TqCTPrimeMoverCW(float v) => Set(v);
        public void Set8960TqCTPrimeMoverCCW(float v) => Set(v);
        public void Set8960MlInertia(float v) => Set(v);
        public void Set8960SsStartSpeed(float v) => Set(v);
        public void Set8960SsFinishSpeed(float v) => Set(v);
        public void Set8960SsStepNumber(float v) => Set(v);
        public void Set8960SsStepTime(float v) => Set(v);
        public void Set8960TsStartTorque(float v) => Set(v);
        public void Set8960TsFinishTorque(float v) => Set(v);
        public void Set8960TsStepNumber(float v) => Set(v);
        public void Set8960TsStepTime(float v) => Set(v);
        public void Set8960WtWindSpeed(float v) => Set(v);
        public void Set8960WtAirDensity(float v) => Set(v);
        public void Set8960WtInertia(float v) => Set(v);
        public void Set8960WtGearRatio(float v) => Set(v);
        public void Set8960HtVaneSpeedMax(float v) => Set(v);
        public void Set8960HtVaneSpeed(float v) => Set(v);
        public void Set8960HtInertia(float v) => Set(v);
        public void Set8960BiMass(float v) => Set(v);
        public void Set8960BiWheelDiam(float v) => Set(v);
        public void Set8960BiCoeffRoll(float v) => Set(v);
        public void Set8960BiGearRatio(float v) => Set(v);
        public void Set8960BiArea(float v) => Set(v);
        public void Set8960BiDrag(float v) => Set(v);
        public void Set8960BiAirDensity(float v) => Set(v);
        public void Set8960BiWindSpeed(float v) => Set(v);
        public void Set8960BiRoadGrade(float v) => Set(v);
        public void Set8960BiPowerRider(float v) => Set(v);
    }
}
