/*
 * Copies the instrument's settings to and from a RalneVanSerializable snapshot. Saving reads each
 * settings entry, the user-defined table in the main form's MeterPanel and the window position and
 * size into the snapshot. Loading writes them back: the window bounds first, then the settings and
 * the table while holding a lock on the settings object. Loading is always carried out on the main
 * form's thread; a call from another thread is re-posted there and returns at once. The helper
 * keeps no state of its own, so each copy is done entirely inside the constructor that starts it.
 */
using System;
using RaltaLia;
using RaltaLia.LVDacEms.LVEmsCommon;
using RaltaLia.Settings;

namespace RaltaLia.Instruments.RalneVan
{
    /// <summary>
    /// Helper class for Serialization of the RalneVanSettings
    /// </summary>
    public class RalneVanSerializableHelper
    {
        /// <summary>
        /// Save direction: fills the caller's snapshot from the current settings, form and meter
        /// panel. The snapshot is passed by ref so the writes reach the caller's own variable even
        /// if RalneVanSerializable is a value type.
        /// </summary>
        public RalneVanSerializableHelper(ref RalneVanSerializable ralneVanSerialize,
                                            RalneVanSettings settings)
        {
            AssignSettingsToValues(settings, ref ralneVanSerialize);
        }
        /// <summary>
        /// Load direction: applies a snapshot to the settings and the form. When constructed off
        /// the UI thread, the constructor can return before anything has been applied, because
        /// AssignValuesToSettings then only queues itself with BeginInvoke.
        /// </summary>
        public RalneVanSerializableHelper(RalneVanSerializable ralneVanDeserialize,
                                            RalneVanSettings settings)
        {
            AssignValuesToSettings(ralneVanDeserialize, settings);
        }

        /// <summary>
        /// Has the same signature as AssignValuesToSettings, so the method can be wrapped and
        /// handed to BeginInvoke together with its two arguments.
        /// </summary>
        private delegate void MethodInvoker_AssignValuesToSettings(RalneVanSerializable ralneVanDeserialize,
                                                                  RalneVanSettings settings);
        /// <summary>
        /// Assign the value of the serializable object to the Settings object
        /// </summary>
        /// <param name="ralneVanDeserialize">Serialized Object</param>
        /// <param name="settings">Setting Object</param>
        public void AssignValuesToSettings(RalneVanSerializable ralneVanDeserialize,
                                            RalneVanSettings settings)
        {
            // Window properties and the meter panel belong to the main form's thread. A call from
            // any other thread re-posts this same method there and stops, so everything below runs
            // only on the UI thread.
            if (RalneVan.GetApp().MainForm.InvokeRequired)
            {
                RalneVanModuleForm mainForm = (RalneVanModuleForm)RalneVan.GetApp().MainForm;
                MethodInvoker_AssignValuesToSettings fInvoke = 
                        new MethodInvoker_AssignValuesToSettings(AssignValuesToSettings);
                // BeginInvoke is asynchronous. The queued call receives the same two object
                // references, so any changes the caller makes to them before the UI thread runs
                // will be the ones applied.
                mainForm.BeginInvoke(fInvoke,
                                        new object[] {
                                            ralneVanDeserialize,
                                            settings
                                        });
                // Without this return the body would run twice: once on the wrong thread and again
                // when the queued call executes.
                return;
            }

            // The cast throws InvalidCastException if the application's main form is not a
            // RalneVanModuleForm. The same cast is used on the save side.
            RalneVanModuleForm moduleForm = (RalneVanModuleForm)RalneVan.GetApp().MainForm;

            //Main Form Location and Size Settings
            moduleForm.Location = ralneVanDeserialize.WindowLocation;
            // The window bounds are restored before the lock is taken. They touch only the form,
            // not the shared settings.
            moduleForm.Size = ralneVanDeserialize.WindowSize;

            //These lines are not thread-safe,
            //So we lock the settings
            lock (settings)
            {
                // LoadSwitch is read from the current settings, not from the snapshot, and its
                // unboxing cast needs a boxed bool. It decides which group is written first. When
                // it is true, the supply type and the voltage, current and irradiance controls go
                // first and the four load controls follow. Otherwise the load controls go first
                // and the supply controls follow. Either way the same entries end up assigned.
                if ((bool)settings["LoadSwitch"].Value)
                {
                    settings["PSType"].Value = ralneVanDeserialize.PSType;
                    settings["LdType"].Value = ralneVanDeserialize.LdType;
                    // The snapshot holds the knob and slider controls as plain ints. They are cast
                    // back to the LVEms8960 enums so the settings store the enum type that the
                    // save side unboxes.
                    settings["VoltageCtrl"].Value =
                                (LVEms8960.KnobControl)ralneVanDeserialize.VoltageCtrl;
                    settings["CurrentCtrl"].Value =
                                (LVEms8960.KnobControl)ralneVanDeserialize.CurrentCtrl;
                    settings["SolarIrradianceCtrl"].Value =
                                (LVEms8960.SliderControl)ralneVanDeserialize.SolarIrradianceCtrl;

                    // The switch reads LdType back from settings rather than from the snapshot, so
                    // it uses whatever value the settings object holds after the assignment above.
                    switch ((LVEms8960.LoadType)settings["LdType"].Value)
                    {
                        // Every case writes the same four controls: speed, wind, vane and torque.
                        // The cases differ only in the order of those writes.
                        case LVEms8960.LoadType.SynchronousGenerator:
                        case LVEms8960.LoadType.MechanicalLoad:
                        case LVEms8960.LoadType.WindTurbine:
                            settings["SpeedCtrl"].Value =
                                        (LVEms8960.KnobControl)ralneVanDeserialize.SpeedCtrl;
                            settings["WindCtrl"].Value =
                                        (LVEms8960.SliderControl)ralneVanDeserialize.WindCtrl;
                            settings["VaneCtrl"].Value =
                                        (LVEms8960.SliderControl)ralneVanDeserialize.VaneCtrl;
                            settings["TorqueCtrl"].Value =
                                        (LVEms8960.KnobControl)ralneVanDeserialize.TorqueCtrl;
                            break;
                        case LVEms8960.LoadType.InductionMotor:
                        case LVEms8960.LoadType.DCMotor:
                        case LVEms8960.LoadType.Transformer:
                        case LVEms8960.LoadType.DCSeriesMotor:
                        case LVEms8960.LoadType.Photovoltaic:
                            settings["TorqueCtrl"].Value =
                                        (LVEms8960.KnobControl)ralneVanDeserialize.TorqueCtrl;
                            settings["WindCtrl"].Value =
                                        (LVEms8960.SliderControl)ralneVanDeserialize.WindCtrl;
                            settings["VaneCtrl"].Value =
                                        (LVEms8960.SliderControl)ralneVanDeserialize.VaneCtrl;
                            settings["SpeedCtrl"].Value =
                                        (LVEms8960.KnobControl)ralneVanDeserialize.SpeedCtrl;
                            break;
                        case LVEms8960.LoadType.HydraulicTurbine:
                            settings["TorqueCtrl"].Value =
                                        (LVEms8960.KnobControl)ralneVanDeserialize.TorqueCtrl;
                            settings["SpeedCtrl"].Value =
                                        (LVEms8960.KnobControl)ralneVanDeserialize.SpeedCtrl;
                            settings["VaneCtrl"].Value =
                                        (LVEms8960.SliderControl)ralneVanDeserialize.VaneCtrl;
                            settings["WindCtrl"].Value =
                                        (LVEms8960.SliderControl)ralneVanDeserialize.WindCtrl;
                            break;
                        case LVEms8960.LoadType.Bicycle:
                            settings["TorqueCtrl"].Value =
                                        (LVEms8960.KnobControl)ralneVanDeserialize.TorqueCtrl;
                            settings["SpeedCtrl"].Value =
                                        (LVEms8960.KnobControl)ralneVanDeserialize.SpeedCtrl;
                            settings["WindCtrl"].Value =
                                        (LVEms8960.SliderControl)ralneVanDeserialize.WindCtrl;
                            settings["VaneCtrl"].Value =
                                        (LVEms8960.SliderControl)ralneVanDeserialize.VaneCtrl;
                            break;
                        // Load types not listed above still get all four controls, so no load type
                        // leaves a control at its previous value.
                        default:
                            settings["TorqueCtrl"].Value =
                                        (LVEms8960.KnobControl)ralneVanDeserialize.TorqueCtrl;
                            settings["SpeedCtrl"].Value =
                                        (LVEms8960.KnobControl)ralneVanDeserialize.SpeedCtrl;
                            settings["WindCtrl"].Value =
                                        (LVEms8960.SliderControl)ralneVanDeserialize.WindCtrl;
                            settings["VaneCtrl"].Value =
                                        (LVEms8960.SliderControl)ralneVanDeserialize.VaneCtrl;

                            break;
                    }
                }
                else
                {
                    // The load and supply types and the four load controls are assigned before the
                    // switch, so the switch on PSType can rely on PSType already holding the
                    // snapshot's value.
                    settings["LdType"].Value = ralneVanDeserialize.LdType;
                    settings["PSType"].Value = ralneVanDeserialize.PSType;
                    settings["VaneCtrl"].Value =
                                        (LVEms8960.SliderControl)ralneVanDeserialize.VaneCtrl;
                    settings["WindCtrl"].Value =
                                        (LVEms8960.SliderControl)ralneVanDeserialize.WindCtrl;
                    settings["TorqueCtrl"].Value =
                                        (LVEms8960.KnobControl)ralneVanDeserialize.TorqueCtrl;
                    settings["SpeedCtrl"].Value =
                                        (LVEms8960.KnobControl)ralneVanDeserialize.SpeedCtrl;
                    // Each case, including the default, writes the same three supply controls:
                    // voltage, current and solar irradiance. Only their order changes with the
                    // supply type read back from settings.
                    switch ((LVEms8960.PowerSupplyType)settings["PSType"].Value)
                    {
                        case LVEms8960.PowerSupplyType.DCSource1:
                        case LVEms8960.PowerSupplyType.DCSource2:
                        case LVEms8960.PowerSupplyType.DCSource3:
                        case LVEms8960.PowerSupplyType.BatteryBank1:
                        case LVEms8960.PowerSupplyType.BatteryBank2:
                        case LVEms8960.PowerSupplyType.BatteryBank3:
                            settings["CurrentCtrl"].Value =
                                        (LVEms8960.KnobControl)ralneVanDeserialize.CurrentCtrl;
                            settings["SolarIrradianceCtrl"].Value =
                                        (LVEms8960.SliderControl)ralneVanDeserialize.SolarIrradianceCtrl;
                            settings["VoltageCtrl"].Value =
                                        (LVEms8960.KnobControl)ralneVanDeserialize.VoltageCtrl;
                            break;
                        case LVEms8960.PowerSupplyType.FuelCellStack1:
                        case LVEms8960.PowerSupplyType.FuelCellStack2:
                        case LVEms8960.PowerSupplyType.FuelCellStack3:
                            settings["VoltageCtrl"].Value =
                                        (LVEms8960.KnobControl)ralneVanDeserialize.VoltageCtrl;
                            settings["SolarIrradianceCtrl"].Value =
                                        (LVEms8960.SliderControl)ralneVanDeserialize.SolarIrradianceCtrl;
                            settings["CurrentCtrl"].Value =
                                        (LVEms8960.KnobControl)ralneVanDeserialize.CurrentCtrl;
                            break;
                        case LVEms8960.PowerSupplyType.DC_6_to_12_V:
                            settings["VoltageCtrl"].Value =
                                        (LVEms8960.KnobControl)ralneVanDeserialize.VoltageCtrl;
                            settings["CurrentCtrl"].Value =
                                        (LVEms8960.KnobControl)ralneVanDeserialize.CurrentCtrl;
                            settings["SolarIrradianceCtrl"].Value =
                                        (LVEms8960.SliderControl)ralneVanDeserialize.SolarIrradianceCtrl;
                            break;
                        default:
                            settings["VoltageCtrl"].Value =
                                        (LVEms8960.KnobControl)ralneVanDeserialize.VoltageCtrl;
                            settings["CurrentCtrl"].Value =
                                        (LVEms8960.KnobControl)ralneVanDeserialize.CurrentCtrl;
                            settings["SolarIrradianceCtrl"].Value =
                                        (LVEms8960.SliderControl)ralneVanDeserialize.SolarIrradianceCtrl;
                            break;
                    }
                }

                // ThermistorType is saved as an int and turned back into its enum here, so the
                // entry keeps the enum type.
                settings["ThermistorType"].Value =
                                    (LVEms8960.ThermistorType)ralneVanDeserialize.ThermistorType;
                // Whatever OpStatus the snapshot holds, loading always leaves the instrument
                // stopped. The saved OpStatus value is not read on this side.
                settings["OpStatus"].Value = StartStopStatus.Stop;
                // From here on, values are copied unchanged, apart from the table at the end. Each
                // entry receives the snapshot property's own type, which must match the unboxing
                // casts in AssignSettingsToValues or a later save will throw.
                settings["Voltage"].Value = ralneVanDeserialize.Voltage;
                settings["VoltagePlus"].Value = ralneVanDeserialize.VoltagePlus;
                settings["VoltageNeg"].Value = ralneVanDeserialize.VoltageNeg;
                settings["Current"].Value = ralneVanDeserialize.Current;
                settings["CurrentPlus"].Value = ralneVanDeserialize.CurrentPlus;
                settings["CurrentNeg"].Value = ralneVanDeserialize.CurrentNeg;
                settings["ACSourceVoltage"].Value = ralneVanDeserialize.ACSourceVoltage;
                settings["ACSourceFrequency"].Value = ralneVanDeserialize.ACSourceFrequency;
                settings["ACSource50HzVoltage"].Value = ralneVanDeserialize.ACSource50HzVoltage;
                settings["ACSource60HzVoltage"].Value = ralneVanDeserialize.ACSource60HzVoltage;
                settings["FloFloatVoltage"].Value = ralneVanDeserialize.FloFloatVoltage;
                settings["FlaMaxCurrent"].Value = ralneVanDeserialize.FlaMaxCurrent;
                settings["FlaGassingVoltage"].Value = ralneVanDeserialize.FlaGassingVoltage;
                settings["FlaCCurrent"].Value = ralneVanDeserialize.FlaCCurrent;
                settings["FlaFloatVoltage"].Value = ralneVanDeserialize.FlaFloatVoltage;
                settings["CvCurrent"].Value = ralneVanDeserialize.CvCurrent;
                settings["CvCutOffVoltage"].Value = ralneVanDeserialize.CvCutOffVoltage;
                settings["CvTco"].Value = ralneVanDeserialize.CvTco;
                settings["TcCurrent"].Value = ralneVanDeserialize.TcCurrent;
                settings["TcTimeLimit"].Value = ralneVanDeserialize.TcTimeLimit;
                settings["TcTco"].Value = ralneVanDeserialize.TcTco;
                settings["DVCurrent"].Value = ralneVanDeserialize.DVCurrent;
                settings["DVDV"].Value = ralneVanDeserialize.DVDV;
                settings["DVTco"].Value = ralneVanDeserialize.DVTco;
                settings["DTCurrent"].Value = ralneVanDeserialize.DTCurrent;
                settings["DTdTdt"].Value = ralneVanDeserialize.DTdTdt;
                settings["DTTco"].Value = ralneVanDeserialize.DTTco;
                settings["TscTco"].Value = ralneVanDeserialize.TscTco;
                settings["TscStep1Current"].Value = ralneVanDeserialize.TscStep1Current;
                settings["TscStep1dTdt"].Value = ralneVanDeserialize.TscStep1dTdt;
                settings["TscStep2Current"].Value = ralneVanDeserialize.TscStep2Current;
                settings["TscStep2Duration"].Value = ralneVanDeserialize.TscStep2Duration;
                settings["TscStep3Current"].Value = ralneVanDeserialize.TscStep3Current;
                settings["DisCurrent"].Value = ralneVanDeserialize.DisCurrent;
                settings["DisDuration"].Value = ralneVanDeserialize.DisDuration;
                settings["DisCutOffVoltage"].Value = ralneVanDeserialize.DisCutOffVoltage;
                settings["TqTorque2Quad"].Value = ralneVanDeserialize.TqTorque2Quad;
                settings["SpPrimeMoverCW"].Value = ralneVanDeserialize.SpPrimeMoverCW;
                settings["SpPrimeMoverCCW"].Value = ralneVanDeserialize.SpPrimeMoverCCW;
                settings["SpCSPrimeMoverCW"].Value = ralneVanDeserialize.SpCSPrimeMoverCW;
                settings["SpCSPrimeMoverCCW"].Value = ralneVanDeserialize.SpCSPrimeMoverCCW;
                settings["SpSpeed4Quad"].Value = ralneVanDeserialize.SpSpeed4Quad;
                settings["TqCTPrimeMoverCW"].Value = ralneVanDeserialize.TqCTPrimeMoverCW;
                settings["TqCTPrimeMoverCCW"].Value = ralneVanDeserialize.TqCTPrimeMoverCCW;
                // MlType, WtType and HtType are already enum-typed in the snapshot, so they need
                // no cast. The save side unboxes them to those same enum types.
                settings["MlType"].Value = ralneVanDeserialize.MlType;
                settings["MlInertia"].Value = ralneVanDeserialize.MlInertia;
                settings["MlFrictionTorque"].Value = ralneVanDeserialize.MlFrictionTorque;
                settings["SsStartSpeed"].Value = ralneVanDeserialize.SsStartSpeed;
                settings["SsFinishSpeed"].Value = ralneVanDeserialize.SsFinishSpeed;
                settings["SsStepNumber"].Value = ralneVanDeserialize.SsStepNumber;
                settings["SsStepTime"].Value = ralneVanDeserialize.SsStepTime;
                settings["TsStartTorque"].Value = ralneVanDeserialize.TsStartTorque;
                settings["TsFinishTorque"].Value = ralneVanDeserialize.TsFinishTorque;
                settings["TsStepNumber"].Value = ralneVanDeserialize.TsStepNumber;
                settings["TsStepTime"].Value = ralneVanDeserialize.TsStepTime;
                settings["WtType"].Value = ralneVanDeserialize.WtType;
                settings["WtWindSpeed"].Value = ralneVanDeserialize.WtWindSpeed;
                settings["WtAirDensity"].Value = ralneVanDeserialize.WtAirDensity;
                settings["WtInertia"].Value = ralneVanDeserialize.WtInertia;
                settings["WtGearRatio"].Value = ralneVanDeserialize.WtGearRatio;
                settings["SpeNbrInSeries"].Value = ralneVanDeserialize.SpeNbrInSeries;
                settings["SpeNbrInParallel"].Value = ralneVanDeserialize.SpeNbrInParallel;
                settings["SpeIrradiance"].Value = ralneVanDeserialize.SpeIrradiance;
                settings["HtType"].Value = ralneVanDeserialize.HtType;
                settings["HtVaneSpeedMax"].Value = ralneVanDeserialize.HtVaneSpeedMax;
                settings["HtInertia"].Value = ralneVanDeserialize.HtInertia;
                settings["BiMass"].Value = ralneVanDeserialize.BiMass;
                settings["BiWheelDiam"].Value = ralneVanDeserialize.BiWheelDiam;
                settings["BiCoeffRoll"].Value = ralneVanDeserialize.BiCoeffRoll;
                settings["BiGearRatio"].Value = ralneVanDeserialize.BiGearRatio;
                settings["BiArea"].Value = ralneVanDeserialize.BiArea;
                settings["BiDrag"].Value = ralneVanDeserialize.BiDrag;
                settings["BiAirDensity"].Value = ralneVanDeserialize.BiAirDensity;
                settings["BiWindSpeed"].Value = ralneVanDeserialize.BiWindSpeed;
                settings["BiRoadGrade"].Value = ralneVanDeserialize.BiRoadGrade;
                settings["BiPowerRider"].Value = ralneVanDeserialize.BiPowerRider;
                // RecordData and PRatio are placed last in the load but first in the save. The
                // order of these plain copies within the lock has no dependency on one another.
                settings["RecordData"].Value = ralneVanDeserialize.RecordData;
                settings["PRatio"].Value = ralneVanDeserialize.PRatio;

                // PtUserLength gives the number of rows in the user-defined table, and each row
                // has two values. A length of 0 produces an empty 0×2 table. A negative length
                // makes the array allocation throw.
                int dataLength = ralneVanDeserialize.PtUserLength;
                float[,] dataTable = new float[dataLength, 2];

                for (int i = 0; i < dataLength; i++)
                {
                    for (int j = 0; j < 2; j++)
                    {
                        // The table is rebuilt cell by cell from the snapshot's accessor. For
                        // example, a length of 3 yields six reads: (0,0), (0,1), (1,0) … (2,1).
                        dataTable[i, j] = ralneVanDeserialize.GetMLUserDefined(i, j);
                    }
                }
                // The new table replaces the panel's table while the settings lock is still held.
                // SetMLUserDefinedUpdated is then called, after the data is in place.
                moduleForm.MeterPanel.SetMLUserDefined(dataTable);
                moduleForm.MeterPanel.SetMLUserDefinedUpdated();
            }
        }

        /// <summary>
        /// Assign the value of the Settings object to the Serializable object
        /// </summary>
        /// <param name="ralneVanSerialize">Serialized Object</param>
        /// <param name="settings">Setting Object</param>
        public void AssignSettingsToValues(RalneVanSettings settings,
                                            ref RalneVanSerializable ralneVanSerialize)
        {
            // Save direction, the mirror of AssignValuesToSettings. It does not switch threads or
            // lock the settings. It copies every entry, the meter panel table and the window
            // bounds into the snapshot. The form is cast the same way as on the load side.
            RalneVanModuleForm mainForm = (RalneVanModuleForm)RalneVan.GetApp().MainForm;

            // Each cast here is an unboxing conversion, so the boxed value must be exactly the
            // target type. For example, a float entry that holds a boxed double throws
            // InvalidCastException, and a null value throws as well.
            ralneVanSerialize.RecordData = (YesNo)settings["RecordData"].Value;
            ralneVanSerialize.PRatio = (LVEms8960.PulleyRatio)settings["PRatio"].Value;
            ralneVanSerialize.PSType = (LVEms8960.PowerSupplyType)settings["PSType"].Value;
            ralneVanSerialize.LdType = (LVEms8960.LoadType)settings["LdType"].Value;
            // ThermistorType and OpStatus are stored in the settings as enums, as the load side
            // shows. Here they are unboxed straight to int, which the runtime allows for an enum
            // whose underlying type is int.
            ralneVanSerialize.ThermistorType = (int)settings["ThermistorType"].Value;
            ralneVanSerialize.OpStatus = (int)settings["OpStatus"].Value;
            // The value is unboxed to the enum first and then converted to int. This is the
            // inverse of the enum cast applied on load.
            ralneVanSerialize.VoltageCtrl = (int)(LVEms8960.KnobControl)settings["VoltageCtrl"].Value;
            ralneVanSerialize.CurrentCtrl = (int)(LVEms8960.KnobControl)settings["CurrentCtrl"].Value;
            ralneVanSerialize.SolarIrradianceCtrl =
                (int)(LVEms8960.SliderControl)settings["SolarIrradianceCtrl"].Value;
            ralneVanSerialize.TorqueCtrl = (int)(LVEms8960.KnobControl)settings["TorqueCtrl"].Value;
            ralneVanSerialize.SpeedCtrl = (int)(LVEms8960.KnobControl)settings["SpeedCtrl"].Value;
            ralneVanSerialize.WindCtrl = (int)(LVEms8960.SliderControl)settings["WindCtrl"].Value;
            ralneVanSerialize.VaneCtrl = (int)(LVEms8960.SliderControl)settings["VaneCtrl"].Value;
            ralneVanSerialize.Voltage = (float)settings["Voltage"].Value;
            ralneVanSerialize.VoltagePlus = (float)settings["VoltagePlus"].Value;
            ralneVanSerialize.VoltageNeg = (float)settings["VoltageNeg"].Value;
            ralneVanSerialize.Current = (float)settings["Current"].Value;
            ralneVanSerialize.CurrentPlus = (float)settings["CurrentPlus"].Value;
            ralneVanSerialize.CurrentNeg = (float)settings["CurrentNeg"].Value;
            ralneVanSerialize.ACSourceVoltage = (float)settings["ACSourceVoltage"].Value;
            // ACSourceFrequency is the only AC entry stored as an int. The AC voltages around it
            // are floats.
            ralneVanSerialize.ACSourceFrequency = (int)settings["ACSourceFrequency"].Value;
            ralneVanSerialize.ACSource50HzVoltage = (float)settings["ACSource50HzVoltage"].Value;
            ralneVanSerialize.ACSource60HzVoltage = (float)settings["ACSource60HzVoltage"].Value;
            ralneVanSerialize.FloFloatVoltage = (float)settings["FloFloatVoltage"].Value;
            ralneVanSerialize.FlaMaxCurrent = (float)settings["FlaMaxCurrent"].Value;
            ralneVanSerialize.FlaGassingVoltage = (float)settings["FlaGassingVoltage"].Value;
            ralneVanSerialize.FlaCCurrent = (float)settings["FlaCCurrent"].Value;
            ralneVanSerialize.FlaFloatVoltage = (float)settings["FlaFloatVoltage"].Value;
            ralneVanSerialize.CvCurrent = (float)settings["CvCurrent"].Value;
            ralneVanSerialize.CvCutOffVoltage = (float)settings["CvCutOffVoltage"].Value;
            ralneVanSerialize.CvTco = (float)settings["CvTco"].Value;
            ralneVanSerialize.TcCurrent = (float)settings["TcCurrent"].Value;
            ralneVanSerialize.TcTimeLimit = (float)settings["TcTimeLimit"].Value;
            ralneVanSerialize.TcTco = (float)settings["TcTco"].Value;
            ralneVanSerialize.DVCurrent = (float)settings["DVCurrent"].Value;
            ralneVanSerialize.DVDV = (float)settings["DVDV"].Value;
            ralneVanSerialize.DVTco = (float)settings["DVTco"].Value;
            ralneVanSerialize.DTCurrent = (float)settings["DTCurrent"].Value;
            ralneVanSerialize.DTdTdt = (float)settings["DTdTdt"].Value;
            ralneVanSerialize.DTTco = (float)settings["DTTco"].Value;
            ralneVanSerialize.TscTco = (float)settings["TscTco"].Value;
            ralneVanSerialize.TscStep1Current = (float)settings["TscStep1Current"].Value;
            ralneVanSerialize.TscStep1dTdt = (float)settings["TscStep1dTdt"].Value;
            ralneVanSerialize.TscStep2Current = (float)settings["TscStep2Current"].Value;
            ralneVanSerialize.TscStep2Duration = (float)settings["TscStep2Duration"].Value;
            ralneVanSerialize.TscStep3Current = (float)settings["TscStep3Current"].Value;
            ralneVanSerialize.DisCurrent = (float)settings["DisCurrent"].Value;
            ralneVanSerialize.DisDuration = (float)settings["DisDuration"].Value;
            ralneVanSerialize.DisCutOffVoltage = (float)settings["DisCutOffVoltage"].Value;
            ralneVanSerialize.TqTorque2Quad = (float)settings["TqTorque2Quad"].Value;
            ralneVanSerialize.SpPrimeMoverCW = (float)settings["SpPrimeMoverCW"].Value;
            ralneVanSerialize.SpPrimeMoverCCW = (float)settings["SpPrimeMoverCCW"].Value;
            ralneVanSerialize.SpCSPrimeMoverCW = (float)settings["SpCSPrimeMoverCW"].Value;
            ralneVanSerialize.SpCSPrimeMoverCCW = (float)settings["SpCSPrimeMoverCCW"].Value;
            ralneVanSerialize.SpSpeed4Quad = (float)settings["SpSpeed4Quad"].Value;
            ralneVanSerialize.TqCTPrimeMoverCW = (float)settings["TqCTPrimeMoverCW"].Value;
            ralneVanSerialize.TqCTPrimeMoverCCW = (float)settings["TqCTPrimeMoverCCW"].Value;
            // MlType, WtType and HtType stay enum-typed in the snapshot, matching how the load
            // side writes them back without a cast.
            ralneVanSerialize.MlType = (LVEms8960.MechanicalLoadType)settings["MlType"].Value;
            ralneVanSerialize.MlInertia = (float)settings["MlInertia"].Value;
            ralneVanSerialize.MlFrictionTorque = (float)settings["MlFrictionTorque"].Value;
            ralneVanSerialize.SsStartSpeed = (float)settings["SsStartSpeed"].Value;
            ralneVanSerialize.SsFinishSpeed = (float)settings["SsFinishSpeed"].Value;
            // SsStepNumber and TsStepNumber are unboxed as float, not int, so the settings must
            // hold them as floats.
            ralneVanSerialize.SsStepNumber = (float)settings["SsStepNumber"].Value;
            ralneVanSerialize.SsStepTime = (float)settings["SsStepTime"].Value;
            ralneVanSerialize.TsStartTorque = (float)settings["TsStartTorque"].Value;
            ralneVanSerialize.TsFinishTorque = (float)settings["TsFinishTorque"].Value;
            ralneVanSerialize.TsStepNumber = (float)settings["TsStepNumber"].Value;
            ralneVanSerialize.TsStepTime = (float)settings["TsStepTime"].Value;
            ralneVanSerialize.WtType = (LVEms8960.WindTurbineType)settings["WtType"].Value;
            ralneVanSerialize.WtWindSpeed = (float)settings["WtWindSpeed"].Value;
            ralneVanSerialize.WtAirDensity = (float)settings["WtAirDensity"].Value;
            ralneVanSerialize.WtInertia = (float)settings["WtInertia"].Value;
            ralneVanSerialize.WtGearRatio = (float)settings["WtGearRatio"].Value;
            // The series count, parallel count and irradiance are unboxed as int. Any other boxed
            // numeric type in these entries throws.
            ralneVanSerialize.SpeNbrInSeries = (int)settings["SpeNbrInSeries"].Value;
            ralneVanSerialize.SpeNbrInParallel = (int)settings["SpeNbrInParallel"].Value;
            ralneVanSerialize.SpeIrradiance = (int)settings["SpeIrradiance"].Value;
            ralneVanSerialize.HtInertia = (float)settings["HtInertia"].Value;
            ralneVanSerialize.HtType = (LVEms8960.HydraulicTurbineType)settings["HtType"].Value;
            ralneVanSerialize.HtVaneSpeedMax = (float)settings["HtVaneSpeedMax"].Value;
            ralneVanSerialize.BiMass = (float)settings["BiMass"].Value;
            ralneVanSerialize.BiWheelDiam = (float)settings["BiWheelDiam"].Value;
            ralneVanSerialize.BiCoeffRoll = (float)settings["BiCoeffRoll"].Value;
            ralneVanSerialize.BiGearRatio = (float)settings["BiGearRatio"].Value;
            ralneVanSerialize.BiArea = (float)settings["BiArea"].Value;
            ralneVanSerialize.BiDrag = (float)settings["BiDrag"].Value;
            ralneVanSerialize.BiAirDensity = (float)settings["BiAirDensity"].Value;
            ralneVanSerialize.BiWindSpeed = (float)settings["BiWindSpeed"].Value;
            ralneVanSerialize.BiRoadGrade = (float)settings["BiRoadGrade"].Value;
            ralneVanSerialize.BiPowerRider = (float)settings["BiPowerRider"].Value;

            // The panel's current table is copied out row by row. Its row count becomes
            // PtUserLength, which the load side uses to size the rebuilt table.
            float[,] dataTable = mainForm.MeterPanel.GetMLUserDefined();
            ralneVanSerialize.PtUserLength = dataTable.GetLength(0);
            for (int i = 0; i < dataTable.GetLength(0); i++)
            {
                // Only columns 0 and 1 are copied. The table must have at least two columns,
                // otherwise indexing throws, and any further columns are not saved.
                for (int j = 0; j < 2; j++)
                {
                    ralneVanSerialize.SetMLUserDefined(i, j, dataTable[i, j]);
                }
            }

            //Main Form Location and Size Settings
            ralneVanSerialize.WindowLocation = mainForm.Location;
            // The window bounds are captured last. They are restored first on load, before the
            // settings lock is taken.
            ralneVanSerialize.WindowSize = mainForm.Size;
        }
    }
}
