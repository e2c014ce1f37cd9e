/*
 * Pushes the RalneVan settings to the acquisition controller and keeps the power-supply and load
 * type lists in step with the active packages. Write(string) maps one setting name to one
 * controller call, converting some values when units is neither 0 nor 1, and Write() replays a
 * fixed list of names after setting control mode 1 and calling Init8960. SelectPowerSupply and
 * SelectLoad rebuild the allowed type list from the active packages, set loadSwitch and send the
 * matching switch command. SetPackages reruns whichever of the two loadSwitch last chose. The
 * units, loadSwitch, manualOnly and packages fields are shared by these methods, so a units change
 * affects only the writes made after it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Windows.Forms;
using System.Timers;

using RaltaLia;
using RaltaLia.Settings;
using RaltaLia.AcqInterfaces;
using RaltaLia.Acq;
using RaltaLia.LVDacEms.LVEmsCommon;
using static RaltaLia.LVDacEms.LVEmsCommon.LVEms8960;

namespace RaltaLia.Instruments.RalneVan {
    public partial class RalneVanSettings : Setting {

        /// <summary>
        /// Thermistor type shown in the property grid, defaulting to EIA_RS_511. The accessors only
        /// read and store the backing field and send nothing to the controller. Sending happens in
        /// Write("ThermistorType"), which reads the value through this["ThermistorType"] rather
        /// than through this property.
        /// </summary>
        [DefaultValue(ThermistorType.EIA_RS_511)]
        [Browsable(true)]
        [ReadOnly(false)]
        [TypeConverter(typeof(EnumerationConverter))]
        [Translation("RaltaLia.Instruments.RalneVan.Resources.Translation.Strings", CategorySettingsOrder, "CategorySettings", "SettingThermistorName", "")]
        [Localizable(true)]
        public ThermistorType ThermistorType {
            get { return this.thermistorType; }
            set { this.thermistorType = value; }
        }

        /// <summary>
        /// Run status shown in the property grid, defaulting to Stop. As with ThermistorType, the
        /// setter only stores the field. CheckDischargerState forces the indexed "OpStatus" setting
        /// back to Stop when the discharger reaches cut-off.
        /// </summary>
        [Translation("RaltaLia.Instruments.RalneVan.Resources.Translation.Strings", CategorySettingsOrder, "CategorySettings", "SettingStatusName", "")]
        [DefaultValue(StartStopStatus.Stop)]
        [Browsable(true)]
        [Localizable(true)]
        [ReadOnly(false)]
        [TypeConverter(typeof(EnumerationConverter))]
        public StartStopStatus OpStatus {
            get { return this.opStatus; }
            set { this.opStatus = value; }
        }


        /// <summary>
        /// Rebuilds the allowed values of "PSType" from the active packages and switches the
        /// controller to source mode. The length of the list is counted first, and then the pack
        /// arrays are copied into it in the same order. With no pack active, it falls back to the
        /// base power-supply list, hides both type settings and masks settings instead of updating
        /// visibility.
        /// </summary>
        public void SelectPowerSupply() {
            // Sums the lengths of the active packs' arrays. For example, if only the base and NiMH
            // packs are active and they hold 3 and 2 entries, allowedCount is 5.
            int allowedCount = 0;

            if (packages.BasePackActive) {
                allowedCount += Module8960Packages.BasePackPowerSupply.Length;
            }
            if (packages.FastLeadActive) {
                allowedCount += Module8960Packages.FastLeadPack.Length;
            }
            if (packages.NiMHActive) {
                allowedCount += Module8960Packages.NiMhPack.Length;
            }
            if (packages.DischargerActive) {
                allowedCount += Module8960Packages.DischargerPack.Length;
            }
            if (packages.SolarPanelActive) {
                allowedCount += Module8960Packages.SolarPanelPack.Length;
            }

            // manualOnly is true only when none of the five power-supply packs is active, the base
            // pack included. The field is shared with SelectLoad, which overwrites it with its own
            // result.
            manualOnly = (allowedCount == 0);

            if (manualOnly) {
                // allowedCount is 0 at this point, so the array is sized exactly to the base list.
                allowedCount += Module8960Packages.BasePackPowerSupply.Length;
                // The base list is used here even though BasePackActive is false, so "PSType"
                // always gets a non-empty allowed list.
                this["PSType"].AllowedEnumValues = new Object[allowedCount];
                Module8960Packages.BasePackPowerSupply.CopyTo(this["PSType"].AllowedEnumValues, 0);
                // Both type selectors are hidden in manual-only mode, so the user cannot pick a
                // type from this list.
                this["PSType"].Visible = false;
                this["LdType"].Visible = false;
                // loadSwitch must match the switch command sent next, because SetPackages reads
                // loadSwitch to decide which list to rebuild.
                loadSwitch = false;
                this.Write("SourceSwitch");

                // Called only on the manual-only path; the other path calls UpdateVisibility
                // instead.
                MaskSettings();
            } else {
                // allowedCount is the total length of the active packs. The copies below must follow the
                // same pack order and conditions as the count above, or CopyTo will overrun or
                // leave null entries.
                this["PSType"].AllowedEnumValues = new Object[allowedCount];
                // Running offset into the new array. In the 3+2 example above, the base entries
                // fill slots 0 to 2 and the NiMH entries start at slot 3.
                int index = 0;
                if (packages.BasePackActive) {
                    Module8960Packages.BasePackPowerSupply.CopyTo(this["PSType"].AllowedEnumValues, index);
                    index += Module8960Packages.BasePackPowerSupply.Length;
                }
                if (packages.FastLeadActive) {
                    Module8960Packages.FastLeadPack.CopyTo(this["PSType"].AllowedEnumValues, index);
                    index += Module8960Packages.FastLeadPack.Length;
                }
                if (packages.NiMHActive) {
                    Module8960Packages.NiMhPack.CopyTo(this["PSType"].AllowedEnumValues, index);
                    index += Module8960Packages.NiMhPack.Length;
                }
                if (packages.DischargerActive) {
                    Module8960Packages.DischargerPack.CopyTo(this["PSType"].AllowedEnumValues, index);
                    index += Module8960Packages.DischargerPack.Length;
                }
                if (packages.SolarPanelActive) {
                    // This is the last pack in the order, so index is not advanced after it.
                    Module8960Packages.SolarPanelPack.CopyTo(this["PSType"].AllowedEnumValues, index);
                }
                // Only the power-supply selector is shown; the load selector stays hidden while in
                // source mode.
                this["PSType"].Visible = true;
                this["LdType"].Visible = false;
                loadSwitch = false;
                // Sends Set8960LoadSwitch(false) through the "SourceSwitch" case of Write(string).
                this.Write("SourceSwitch");
                // Runs after the allowed list and the selector visibility are set, so it sees the
                // new source-mode state.
                UpdateVisibility();
            }

            // Assigns the current value back to itself after AllowedEnumValues has been replaced,
            // so the assignment logic of Value runs again with the new allowed list in place.
            this["PSType"].Value = this["PSType"].Value;
        }

        /// <summary>
        /// Load-side counterpart of SelectPowerSupply. It builds "LdType" allowed values from the
        /// base dynamometer, turbines and bicycle packs in that order, sets loadSwitch to true and
        /// sends "LoadSwitch". When none of those three packs is active, it falls back to the base
        /// dynamometer list with both selectors hidden.
        /// </summary>
        public void SelectLoad() {
            int allowedCount = 0;

            if (packages.BasePackActive) {
                allowedCount += Module8960Packages.BasePackDynamometer.Length;
            }
            if (packages.TurbinesActive) {
                allowedCount += Module8960Packages.TurbinesPack.Length;
            }
            if (packages.BicycleActive) {
                allowedCount += Module8960Packages.BicyclePack.Length;
            }

            // Counts only the load packs. Power-supply packs such as NiMH do not prevent
            // manual-only mode here.
            manualOnly = (allowedCount == 0);

            if (manualOnly) {
                // allowedCount is 0 here, so the array gets exactly the length of the base
                // dynamometer list.
                allowedCount += Module8960Packages.BasePackDynamometer.Length;
                this["LdType"].AllowedEnumValues = new Object[allowedCount];
                Module8960Packages.BasePackDynamometer.CopyTo(this["LdType"].AllowedEnumValues, 0);
                this["LdType"].Visible = false;
                this["PSType"].Visible = false;
                // Set before the write so that a later SetPackages call rebuilds the load list
                // rather than the power-supply list.
                loadSwitch = true;
                this.Write("LoadSwitch");

                MaskSettings();
            } else {
                this["LdType"].AllowedEnumValues = new Object[allowedCount];
                // The copies must follow the same pack order and conditions as the count above.
                // Otherwise CopyTo runs past the end of the array or leaves null entries.
                int index = 0;
                if (packages.BasePackActive) {
                    Module8960Packages.BasePackDynamometer.CopyTo(this["LdType"].AllowedEnumValues, index);
                    index += Module8960Packages.BasePackDynamometer.Length;
                }
                if (packages.TurbinesActive) {
                    Module8960Packages.TurbinesPack.CopyTo(this["LdType"].AllowedEnumValues, index);
                    index += Module8960Packages.TurbinesPack.Length;
                }
                if (packages.BicycleActive) {
                    // Last pack in the order, so the offset is not advanced.
                    Module8960Packages.BicyclePack.CopyTo(this["LdType"].AllowedEnumValues, index);
                }
                // Only the load selector is shown in load mode.
                this["LdType"].Visible = true;
                this["PSType"].Visible = false;
                loadSwitch = true;
                this.Write("LoadSwitch");
                UpdateVisibility();
            }

            // Same self-assignment as in SelectPowerSupply, so Value is set again against the
            // rebuilt "LdType" list.
            this["LdType"].Value = this["LdType"].Value;
        }

        /// <summary>
        /// Stores the vane speed in a field rather than in the "HtVaneSpeed" setting.
        /// Write("HtVaneSpeed") sends this field, so a call here reaches the controller only on the
        /// next write of that name.
        /// </summary>
        public void SetHtVaneSpeed(float value) {
            htVaneSpeed = value;
        }

        /// <summary>
        /// Sends one named setting to the controller. Each case reads this[name].Value, casts it to
        /// the type its controller call takes and calls one Set8960 method. A handful of cases
        /// divide or multiply by a factor first when units is neither 0 nor 1.
        /// </summary>
        public void Write(string setting) {
            LVModule module = RalneVan.GetApp().Module;
            IFactory factory = module.AcqFactory;
            // The controller is fetched from the factory as instance 0 of IEmsDaiController on
            // every call; nothing is cached between writes.
            IEmsDaiController inst = (IEmsDaiController)factory.GetMultiInstanceOf(typeof(IEmsDaiController), 0);

            // Names with no case fall to default and send nothing, so a misspelled name is ignored
            // without an error.
            switch (setting) {
                case "PRatio":
                    // The cast must match the type held in Value; for example "PRatio" must hold
                    // an int and "Voltage" must hold a float.
                    inst.Set8960PulleyRatio((int)this["PRatio"].Value);
                    break;
                case "PSType":
                    inst.Set8960PowerSupplyType((int)this["PSType"].Value);
                    break;
                case "LdType":
                    inst.Set8960LoadType((int)this["LdType"].Value);
                    break;
                case "RecordData":
                    inst.Set8960RecordData((YesNo)this["RecordData"].Value);
                    break;
                case "ThermistorType":
                    inst.SetThermistorType((ThermistorType)this["ThermistorType"].Value);
                    break;
                case "OpStatus":
                    inst.Set8960OpStatus((int)this["OpStatus"].Value);
                    break;
                // Seven settings, VoltageCtrl through VaneCtrl, all go to Set8960ControlMode.
                // Whichever of them is written last sets the controller's mode.
                case "VoltageCtrl":
                    inst.Set8960ControlMode((int)this["VoltageCtrl"].Value);
                    break;
                case "CurrentCtrl":
                    inst.Set8960ControlMode((int)this["CurrentCtrl"].Value);
                    break;
                case "SolarIrradianceCtrl":
                    inst.Set8960ControlMode((int)this["SolarIrradianceCtrl"].Value);
                    break;
                case "TorqueCtrl":
                    inst.Set8960ControlMode((int)this["TorqueCtrl"].Value);
                    break;
                case "SpeedCtrl":
                    inst.Set8960ControlMode((int)this["SpeedCtrl"].Value);
                    break;
                case "WindCtrl":
                    inst.Set8960ControlMode((int)this["WindCtrl"].Value);
                    break;
                case "VaneCtrl":
                    inst.Set8960ControlMode((int)this["VaneCtrl"].Value);
                    break;
                case "Voltage":
                    inst.Set8960Voltage((float)this["Voltage"].Value);
                    break;
                case "VoltagePlus":
                    inst.Set8960VoltagePlus((float)this["VoltagePlus"].Value);
                    break;
                case "VoltageNeg":
                    inst.Set8960VoltageNeg((float)this["VoltageNeg"].Value);
                    break;
                case "Current":
                    inst.Set8960Current((float)this["Current"].Value);
                    break;
                case "CurrentPlus":
                    inst.Set8960CurrentPlus((float)this["CurrentPlus"].Value);
                    break;
                case "CurrentNeg":
                    inst.Set8960CurrentNeg((float)this["CurrentNeg"].Value);
                    break;
                case "ACSourceVoltage":
                    inst.Set8960ACSourceVoltage((float)this["ACSourceVoltage"].Value);
                    break;
                case "ACSourceFrequency":
                    inst.Set8960ACSourceFrequency((int)this["ACSourceFrequency"].Value);
                    break;
                case "ACSourceOffset":
                    inst.Set8960ACSourceOffset((int)this["ACSourceOffset"].Value);
                    break;
                case "ACSource50HzVoltage":
                    inst.Set8960AC50Voltage((float)this["ACSource50HzVoltage"].Value);
                    break;
                case "ACSource60HzVoltage":
                    inst.Set8960AC60Voltage((float)this["ACSource60HzVoltage"].Value);
                    break;
                case "FloFloatVoltage":
                    inst.Set8960FloFloatVoltage((float)this["FloFloatVoltage"].Value);
                    break;
                case "FlaMaxCurrent":
                    inst.Set8960FlaMaxCurrent((float)this["FlaMaxCurrent"].Value);
                    break;
                case "FlaGassingVoltage":
                    inst.Set8960FlaGassingVoltage((float)this["FlaGassingVoltage"].Value);
                    break;
                case "FlaCCurrent":
                    inst.Set8960FlaCCurrent((float)this["FlaCCurrent"].Value);
                    break;
                case "FlaFloatVoltage":
                    inst.Set8960FlaFloatVoltage((float)this["FlaFloatVoltage"].Value);
                    break;
                case "CvCurrent":
                    inst.Set8960CvCurrent((float)this["CvCurrent"].Value);
                    break;
                case "CvCutOffVoltage":
                    inst.Set8960CvCutoffVoltage((float)this["CvCutOffVoltage"].Value);
                    break;
                case "CvTco":
                    inst.Set8960CvTCO((float)this["CvTco"].Value);
                    break;
                case "TcCurrent":
                    inst.Set8960TcCurrent((float)this["TcCurrent"].Value);
                    break;
                case "TcTimeLimit":
                    inst.Set8960TcTimeLimit((float)this["TcTimeLimit"].Value);
                    break;
                case "TcTco":
                    inst.Set8960TcTCO((float)this["TcTco"].Value);
                    break;
                case "DVCurrent":
                    inst.Set8960DVCurrent((float)this["DVCurrent"].Value);
                    break;
                case "DVDV":
                    inst.Set8960DVdV((float)this["DVDV"].Value);
                    break;
                case "DVTco":
                    inst.Set8960DVTCO((float)this["DVTco"].Value);
                    break;
                case "DTCurrent":
                    inst.Set8960DTCurrent((float)this["DTCurrent"].Value);
                    break;
                case "DTdTdt":
                    inst.Set8960DTdT((float)this["DTdTdt"].Value);
                    break;
                case "DTTco":
                    inst.Set8960DTTCO((float)this["DTTco"].Value);
                    break;
                case "TscTco":
                    inst.Set8960TscTCO((float)this["TscTco"].Value);
                    break;
                case "TscStep1Current":
                    inst.Set8960TscCurrent1((float)this["TscStep1Current"].Value);
                    break;
                case "TscStep1dTdt":
                    inst.Set8960TscdT1((float)this["TscStep1dTdt"].Value);
                    break;
                case "TscStep2Current":
                    inst.Set8960TscCurrent2((float)this["TscStep2Current"].Value);
                    break;
                case "TscStep2Duration":
                    inst.Set8960TscDuration2((float)this["TscStep2Duration"].Value);
                    break;
                case "TscStep3Current":
                    inst.Set8960TscCurrent3((float)this["TscStep3Current"].Value);
                    break;
                case "DisCurrent":
                    inst.Set8960DisCurrent((float)this["DisCurrent"].Value);
                    break;
                case "DisDuration":
                    inst.Set8960DisDuration((float)this["DisDuration"].Value);
                    break;
                case "DisCutOffVoltage":
                    inst.Set8960DisCutoffVoltage((float)this["DisCutOffVoltage"].Value);
                    break;
                // Divides by 8.850744 when units is not 0 or 1; for example, 17.701488 is sent as
                // 2. The same factor is used for TqCTPrimeMoverCW and TqCTPrimeMoverCCW.
                case "TqTorque2Quad":
                    if (units != 0 && units != 1) {
                        inst.Set8960TqTorque2Quad((float)this["TqTorque2Quad"].Value / 8.850744f);
                    } else {
                        inst.Set8960TqTorque2Quad((float)this["TqTorque2Quad"].Value);
                    }
                    break;
                case "SpPrimeMoverCW":
                    inst.Set8960SpPrimeMoverCW((float)this["SpPrimeMoverCW"].Value);
                    break;
                case "SpPrimeMoverCCW":
                    inst.Set8960SpPrimeMoverCCW((float)this["SpPrimeMoverCCW"].Value);
                    break;
                case "SpCSPrimeMoverCW":
                    inst.Set8960SpCSPrimeMoverCW((float)this["SpCSPrimeMoverCW"].Value);
                    break;
                case "SpCSPrimeMoverCCW":
                    inst.Set8960SpCSPrimeMoverCCW((float)this["SpCSPrimeMoverCCW"].Value);
                    break;
                case "SpSpeed4Quad":
                    inst.Set8960SpSpeed4Quad((float)this["SpSpeed4Quad"].Value);
                    break;
                case "TqCTPrimeMoverCW":
                    if (units != 0 && units != 1) {
                        inst.Set8960TqCTPrimeMoverCW((float)this["TqCTPrimeMoverCW"].Value / 8.850744f);
                    } else {
                        inst.Set8960TqCTPrimeMoverCW((float)this["TqCTPrimeMoverCW"].Value);
                    }
                    break;
                case "TqCTPrimeMoverCCW":
                    if (units != 0 && units != 1) {
                        inst.Set8960TqCTPrimeMoverCCW((float)this["TqCTPrimeMoverCCW"].Value / 8.850744f);
                    } else {
                        inst.Set8960TqCTPrimeMoverCCW((float)this["TqCTPrimeMoverCCW"].Value);
                    }
                    break;
                // Divides by 23.73036 when units is not 0 or 1, so 23.73036 is sent as 1.
                // WtInertia and HtInertia use the same factor.
                case "MlInertia":
                    if (units != 0 && units != 1) {
                        inst.Set8960MlInertia((float)this["MlInertia"].Value / 23.73036f);
                    } else {
                        inst.Set8960MlInertia((float)this["MlInertia"].Value);
                    }
                    break;
                case "SsStartSpeed":
                    inst.Set8960SsStartSpeed((float)this["SsStartSpeed"].Value);
                    break;
                case "SsFinishSpeed":
                    inst.Set8960SsFinishSpeed((float)this["SsFinishSpeed"].Value);
                    break;
                case "SsStepNumber":
                    inst.Set8960SsStepNumber((float)this["SsStepNumber"].Value);
                    break;
                case "SsStepTime":
                    inst.Set8960SsStepTime((float)this["SsStepTime"].Value);
                    break;
                case "TsStartTorque":
                    inst.Set8960TsStartTorque((float)this["TsStartTorque"].Value);
                    break;
                case "TsFinishTorque":
                    inst.Set8960TsFinishTorque((float)this["TsFinishTorque"].Value);
                    break;
                case "TsStepNumber":
                    inst.Set8960TsStepNumber((float)this["TsStepNumber"].Value);
                    break;
                case "TsStepTime":
                    inst.Set8960TsStepTime((float)this["TsStepTime"].Value);
                    break;
                case "WtType":
                    inst.Set8960WtType((WindTurbineType)this["WtType"].Value);
                    break;
                // Divides by 2.2356 when units is not 0 or 1, so 22.356 is sent as 10. BiWindSpeed
                // uses the same factor.
                case "WtWindSpeed":
                    if (units != 0 && units != 1) {
                        inst.Set8960WtWindSpeed((float)this["WtWindSpeed"].Value / 2.2356f);
                    } else {
                        inst.Set8960WtWindSpeed((float)this["WtWindSpeed"].Value);
                    }
                    break;
                case "WtAirDensity":
                    if (units != 0 && units != 1) {
                        // Divides by 2.2046225 and by 12 cubed, then multiplies by 39.3700787
                        // cubed. An input of 1 becomes about 1 / 2.2046225 / 1728 * 61023.74, or
                        // roughly 16.02. BiAirDensity uses the same formula.
                        inst.Set8960WtAirDensity((float)this["WtAirDensity"].Value / 2.2046225f / (float)Math.Pow(12, 3) * (float)Math.Pow(39.3700787, 3));
                    } else {
                        inst.Set8960WtAirDensity((float)this["WtAirDensity"].Value);
                    }
                    break;
                case "WtInertia":
                    if (units != 0 && units != 1) {
                        inst.Set8960WtInertia((float)this["WtInertia"].Value / 23.73036f);
                    } else {
                        inst.Set8960WtInertia((float)this["WtInertia"].Value);
                    }
                    break;
                case "WtGearRatio":
                    inst.Set8960WtGearRatio((float)this["WtGearRatio"].Value);
                    break;
                case "SpeNbrInSeries":
                    inst.Set8960SpeNbrInSeries((int)this["SpeNbrInSeries"].Value);
                    break;
                case "SpeNbrInParallel":
                    inst.Set8960SpeNbrInParallel((int)this["SpeNbrInParallel"].Value);
                    break;
                case "SpeIrradiance":
                    // Sends nothing to the controller directly. When tempIrradiance differs from
                    // lastIrradiance, it is recorded as the last value; otherwise tempIrradiance
                    // is reset to lastIrradiance. timerIrradiance is then started in either case.
                    if (tempIrradiance != lastIrradiance) {
                        lastIrradiance = tempIrradiance;
                    } else {
                        tempIrradiance = lastIrradiance;
                    }
                    timerIrradiance.Start();
                    break;
                case "HtType":
                    inst.Set8960HtType((HydraulicTurbineType)this["HtType"].Value);
                    break;
                case "HtVaneSpeedMax":
                    // Sends the htVaneSpeedMax field rather than this["HtVaneSpeedMax"].Value; the
                    // HtVaneSpeed case below does the same with htVaneSpeed.
                    inst.Set8960HtVaneSpeedMax(htVaneSpeedMax);
                    break;
                case "HtVaneSpeed":
                    inst.Set8960HtVaneSpeed(htVaneSpeed);
                    break;
                case "HtInertia":
                    if (units != 0 && units != 1) {
                        inst.Set8960HtInertia((float)this["HtInertia"].Value / 23.73036f);
                    } else {
                        inst.Set8960HtInertia((float)this["HtInertia"].Value);
                    }
                    break;
                case "BiMass":
                    // Divides by 2.2046225 when units is not 0 or 1, so 220.46225 is sent as 100.
                    if (units != 0 && units != 1) {
                        inst.Set8960BiMass((float)this["BiMass"].Value / 2.2046225f);
                    } else {
                        inst.Set8960BiMass((float)this["BiMass"].Value);
                    }
                    break;
                case "BiWheelDiam":
                    // Divides by 39.37008 and multiplies by 1000 when units is not 0 or 1, so 26
                    // is sent as about 660.4.
                    if (units != 0 && units != 1) {
                        inst.Set8960BiWheelDiam((float)this["BiWheelDiam"].Value / 39.37008f * 1000f);
                    } else {
                        inst.Set8960BiWheelDiam((float)this["BiWheelDiam"].Value);
                    }
                    break;
                case "BiCoeffRoll":
                    inst.Set8960BiCoeffRoll((float)this["BiCoeffRoll"].Value);
                    break;
                case "BiGearRatio":
                    inst.Set8960BiGearRatio((float)this["BiGearRatio"].Value);
                    break;
                case "BiArea":
                    // Multiplies by 144 and divides twice by 39.37008 when units is not 0 or 1, so
                    // 5 is sent as about 720 / 1550.0, or 0.4645.
                    if (units != 0 && units != 1) {
                        inst.Set8960BiArea((float)this["BiArea"].Value * 12 * 12 / 39.37008f / 39.37008f);
                    } else {
                        inst.Set8960BiArea((float)this["BiArea"].Value);
                    }
                    break;
                case "BiDrag":
                    inst.Set8960BiDrag((float)this["BiDrag"].Value);
                    break;
                case "BiAirDensity":
                    if (units != 0 && units != 1) {
                        inst.Set8960BiAirDensity((float)this["BiAirDensity"].Value / 2.2046225f / (float)Math.Pow(12, 3) * (float)Math.Pow(39.3700787, 3));
                    } else {
                        inst.Set8960BiAirDensity((float)this["BiAirDensity"].Value);
                    }
                    break;
                case "BiWindSpeed":
                    if (units != 0 && units != 1) {
                        inst.Set8960BiWindSpeed((float)this["BiWindSpeed"].Value / 2.2356f);
                    } else {
                        inst.Set8960BiWindSpeed((float)this["BiWindSpeed"].Value);
                    }
                    break;
                case "BiRoadGrade":
                    inst.Set8960BiRoadGrade((float)this["BiRoadGrade"].Value);
                    break;
                case "BiPowerRider":
                    // This case uses a different test from the other converted cases. The value
                    // passes through unchanged for units 0 and 2 and is divided by 745.7 for any
                    // other value, 1 included. For example, 745.7 is sent as 1.
                    if (units == 0 || units == 2) {
                        inst.Set8960BiPowerRider((float)this["BiPowerRider"].Value);
                    } else {
                        inst.Set8960BiPowerRider((float)this["BiPowerRider"].Value / 745.7f);
                    }
                    break;
                // Start(true) runs before the firmware is told to start, and "Stop" uses the same
                // order with false and Power.OFF.
                case "Start":
                    Start(true);
                    inst.StartInFirmware(Power.ON);
                    break;
                case "Stop":
                    Start(false);
                    inst.StartInFirmware(Power.OFF);
                    break;
                case "Refresh":
                    inst.Refresh8960();
                    break;
                case "Poll":
                    inst.Poll8960();
                    break;
                // The "LoadSwitch" and "SourceSwitch" cases are the commands that SelectLoad and
                // SelectPowerSupply send after setting loadSwitch.
                case "LoadSwitch":
                    inst.Set8960LoadSwitch(true);
                    break;
                case "SourceSwitch":
                    inst.Set8960LoadSwitch(false);
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Full push to the controller. It sets control mode 1, calls Init8960 and then writes the
        /// listed names in order through Write(string). The Ctrl names written later replace mode
        /// 1, so the mode left in place is VaneCtrl's. RecordData, Start, Stop, Refresh, Poll and
        /// the two switch commands are not in the list.
        /// </summary>
        public void Write() {
            LVModule module = RalneVan.GetApp().Module;
            IFactory factory = module.AcqFactory;
            IEmsDaiController inst = (IEmsDaiController)factory.GetMultiInstanceOf(typeof(IEmsDaiController), 0);

            // Mode 1 and Init8960 go out before any setting value is written.
            inst.Set8960ControlMode(1);
            inst.Init8960();

            this.Write("PRatio");
            // Writes the current "PSType" and "LdType" values; it does not rebuild their allowed
            // lists. That happens in SelectPowerSupply and SelectLoad.
            this.Write("PSType");
            this.Write("LdType");
            this.Write("ThermistorType");
            this.Write("OpStatus");
            this.Write("VoltageCtrl");
            this.Write("CurrentCtrl");
            this.Write("SolarIrradianceCtrl");
            this.Write("TorqueCtrl");
            this.Write("SpeedCtrl");
            this.Write("WindCtrl");
            this.Write("VaneCtrl");
            this.Write("Voltage");
            this.Write("VoltagePlus");
            this.Write("VoltageNeg");
            this.Write("Current");
            this.Write("CurrentPlus");
            this.Write("CurrentNeg");
            this.Write("ACSourceVoltage");
            this.Write("ACSourceFrequency");
            this.Write("ACSourceOffset");
            this.Write("ACSource50HzVoltage");
            this.Write("ACSource60HzVoltage");
            this.Write("FloFloatVoltage");
            this.Write("FlaMaxCurrent");
            this.Write("FlaGassingVoltage");
            this.Write("FlaCCurrent");
            this.Write("FlaFloatVoltage");
            this.Write("CvCurrent");
            this.Write("CvCutOffVoltage");
            this.Write("CvTco");
            this.Write("TcCurrent");
            this.Write("TcTimeLimit");
            this.Write("TcTco");
            this.Write("DVCurrent");
            this.Write("DVDV");
            this.Write("DVTco");
            this.Write("DTCurrent");
            this.Write("DTdTdt");
            this.Write("DTTco");
            this.Write("TscTco");
            this.Write("TscStep1Current");
            this.Write("TscStep1dTdt");
            this.Write("TscStep2Current");
            this.Write("TscStep2Duration");
            this.Write("TscStep3Current");
            this.Write("DisCurrent");
            this.Write("DisDuration");
            this.Write("DisCutOffVoltage");
            this.Write("TqTorque2Quad");
            this.Write("SpPrimeMoverCW");
            this.Write("SpPrimeMoverCCW");
            this.Write("SpCSPrimeMoverCW");
            this.Write("SpCSPrimeMoverCCW");
            this.Write("SpSpeed4Quad");
            this.Write("TqCTPrimeMoverCW");
            this.Write("TqCTPrimeMoverCCW");
            this.Write("MlType");
            this.Write("MlInertia");
            this.Write("MlFrictionTorque");
            this.Write("SsStartSpeed");
            this.Write("SsFinishSpeed");
            this.Write("SsStepNumber");
            this.Write("SsStepTime");
            this.Write("TsStartTorque");
            this.Write("TsFinishTorque");
            this.Write("TsStepNumber");
            this.Write("TsStepTime");
            this.Write("WtType");
            // The converted settings use the units value stored at the time of this call.
            this.Write("WtWindSpeed");
            this.Write("WtAirDensity");
            this.Write("WtInertia");
            this.Write("WtGearRatio");
            this.Write("SpeNbrInSeries");
            this.Write("SpeNbrInParallel");
            // Starts timerIrradiance through the SpeIrradiance case rather than writing an
            // irradiance value directly.
            this.Write("SpeIrradiance");
            this.Write("HtType");
            this.Write("HtVaneSpeedMax");
            // Sends the htVaneSpeed field, which only SetHtVaneSpeed updates in this code.
            this.Write("HtVaneSpeed");
            this.Write("HtInertia");
            this.Write("BiMass");
            this.Write("BiWheelDiam");
            this.Write("BiCoeffRoll");
            this.Write("BiGearRatio");
            this.Write("BiArea");
            this.Write("BiDrag");
            this.Write("BiAirDensity");
            this.Write("BiWindSpeed");
            this.Write("BiRoadGrade");
            this.Write("BiPowerRider");
        }

        /// <summary>
        /// Polls the controller's discharger step. When it is CutOff, the "OpStatus" setting is
        /// moved to Stop. Nothing changes for any other step.
        /// </summary>
        public void CheckDischargerState() {
            LVModule module = RalneVan.GetApp().Module;
            IFactory factory = module.AcqFactory;
            IEmsDaiController inst = (IEmsDaiController)factory.GetMultiInstanceOf(typeof(IEmsDaiController), 0);
            if (inst.Get8960DischargerStep() == DischargeStep.CutOff) {
                // Compared as ints so that Stop is assigned only when the status is not already
                // Stop, which avoids a repeated assignment on every poll at cut-off.
                if ((int)this["OpStatus"].Value != (int)StartStopStatus.Stop) {
                    this["OpStatus"].Value = StartStopStatus.Stop;
                }
            }
        }

        /// <summary>
        /// Stores the new active-package value and rebuilds the type list for the current mode.
        /// Both Select methods read packages, so it has to be set first.
        /// </summary>
        public void SetPackages(int inPackages) {
            packages.ActivePackages = inPackages;

            // loadSwitch was last set by SelectLoad or SelectPowerSupply. The rebuild therefore
            // keeps the controller in whichever mode it was already in and resends that switch
            // command.
            if (loadSwitch) {
                this.SelectLoad();
            } else {
                this.SelectPowerSupply();
            }
        }

        /// <summary>
        /// Stores the new units scheme before UpdateMaxAndMin runs, so the limits are worked out
        /// from the new value. Values already sent to the controller are not resent.
        /// </summary>
        public void UnitsChanged(int unitsType) {
            units = unitsType;
            this.UpdateMaxAndMin();
        }
    }
}
