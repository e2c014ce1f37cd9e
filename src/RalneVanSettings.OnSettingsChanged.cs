/*
 * Resets the settings that depend on whichever setting of the RalneVan settings object just
 * changed, using the changed setting's property name as the switch key. Every read and write goes
 * through the object's string indexer, by name, and touches a setting's Value, DefaultValue,
 * AllowedEnumValues, ReadOnly flag or display name. Supply type and load type changes each branch
 * again on the current enum value. That inner branch resets the chosen mode's own parameters,
 * narrows the lists it drives, picks the sensor type and then refreshes the help text. A fixed set
 * of names then leads to UpdateVisibility, unless manualOnly is set.
 */
using RaltaLia.Settings;
namespace RaltaLia.Instruments.RalneVan
{
    public partial class RalneVanSettings : Setting
    {
        /// <summary>
        /// Runs after any setting of this object changes. The switch resets dependent settings and
        /// sets which control sources are allowed. The check at the end then refreshes which
        /// settings are visible. The order matters, because visibility is worked out from the
        /// values the switch has just written.
        /// </summary>
        void OnSettingsChanged(object obj, SettingEventArgs args)
        {
            
            // The module and its form are fetched again on every call. If Module is null, reading
            // ModuleForm throws before any setting is written, and nothing in the switch runs.
            RalneVanModule module = RalneVan.GetApp().Module;
            // This is an explicit reference cast, so it throws InvalidCastException if ModuleForm
            // holds some other form type, again before the switch runs. A null ModuleForm passes
            // the cast as null.
            RalneVanModuleForm form = (RalneVanModuleForm)module.ModuleForm;
            // The changed property name is passed to Write before any branch is chosen. Every
            // change therefore reaches Write, including names that match no case label below.
            Write(args.Setting.PropertyName);
            // The branch is chosen by string, so each label must match the property name exactly,
            // including letter case. A name that matches no label resets nothing and goes straight
            // to the visibility check.
            switch (args.Setting.PropertyName)
            {
                // These seven labels share one body. They are the same seven control source names
                // that appear in the visibility check at the end, so choosing a new control source
                // both stops the run and refreshes visibility.
                case "VoltageCtrl":
                case "CurrentCtrl":
                case "SolarIrradianceCtrl":
                case "TorqueCtrl":
                case "SpeedCtrl":
                case "WindCtrl":
                case "VaneCtrl":
                    // Changing any control source stops the running operation. This keeps a new
                    // control source from taking over a run that is already in progress.
                    this["OpStatus"].Value = StartStopStatus.Stop;
                    break;
                // PRatio is not among the names in the visibility check below. A ratio change runs
                // UpdateMaxAndMin but leaves visibility as it is.
                case "PRatio":
                    {
                      
                        // The limits of the speed and torque settings depend on the pulley ratio,
                        // so they are recomputed whenever it changes.
                        this.UpdateMaxAndMin();
                        break;
                    }

                // The inner switch reads MlType back from the settings object and casts it to
                // MechanicalLoadType, so the stored value picks the branch. A load type outside
                // the three listed members writes nothing, and the friction torque and its display
                // name keep their previous values.
                case "MlType":
                    
                        // Each mechanical load type picks a preset friction torque and a display
                        // name that matches the unit system. When units is 0 or 1, the plain name
                        // is used. Any other value uses the lbf name.
                        switch ((RaltaLia.LVDacEms.LVEmsCommon.LVEms8960.MechanicalLoadType)this["MlType"].Value)
                        {
                            // Worked case: choosing _3Sphere with units 0 sets the friction torque
                            // to 0.05 and labels it with the plain friction-torque name. With
                            // units 2 the value is still 0.05, and only the label changes, to the
                            // lbf name.
                            case LVDacEms.LVEmsCommon.LVEms8960.MechanicalLoadType._3Sphere:
{
                                // Default friction torque for the 3-sphere load.
                                this["MlFrictionTorque"].Value = 0.05F;

                                // The value is written the same way whatever the units. The units
                                // only decide which of the two resource strings labels it.
                                if((units==0)||( units==1))
                                {
                                    this["MlFrictionTorque"].SetDisplayName(Resources.Translation.Strings.SettingMlFrictionTorqueName);
                                }
                                else
                                {
                                    this["MlFrictionTorque"].SetDisplayName(Resources.Translation.Strings.SettingMlFrictionTorqueLbfName);
                                }
                                break;
                            }
                            // The 4-sphere preset is 0.1, twice the 3-sphere value, and uses the
                            // same pair of friction-torque names.
                            case LVDacEms.LVEmsCommon.LVEms8960.MechanicalLoadType._4Sphere:
                            {
                                this["MlFrictionTorque"].Value = 0.1F;
                                if ((units == 0) || (units == 1))
                                {
                                    this["MlFrictionTorque"].SetDisplayName(Resources.Translation.Strings.SettingMlFrictionTorqueName);
                                }
                                else
                                {
                                    this["MlFrictionTorque"].SetDisplayName(Resources.Translation.Strings.SettingMlFrictionTorqueLbfName);
                                }
                                break;
                             }
                            // The 6-sphere preset is 0.5, five times the 4-sphere value. It still
                            // writes to the MlFrictionTorque setting even though the label it
                            // shows is a load-torque name.
                            case LVDacEms.LVEmsCommon.LVEms8960.MechanicalLoadType._6Sphere:
                                {
                                    // The 6-sphere load uses the load-torque display names instead
                                    // of the friction-torque names.
                                    this["MlFrictionTorque"].Value = 0.5F;
                                    if ((units == 0) || (units == 1))
                                    {
                                        this["MlFrictionTorque"].SetDisplayName(Resources.Translation.Strings.SettingMlLoadTorqueName);
                                    }
                                    else
                                    {
                                        this["MlFrictionTorque"].SetDisplayName(Resources.Translation.Strings.SettingMlLoadTorqueLbfName);
                                    }
                                    break;
                                }
                       
                        }
                        // This break ends the outer MlType case. The breaks inside the inner
                        // switch only leave the inner switch.
                        break;

                    // A supply type change runs in three steps: the control source values go back
                    // to their defaults, the new type's own parameters and lists are reset, and
                    // then the help text is refreshed.
                    case "PSType":
                       // Every control source goes back to its default when the supply type
                       // changes. A control source chosen for the old mode could otherwise stay
                       // selected for a mode that does not allow it.
                       this["VoltageCtrl"].Value = this["VoltageCtrl"].DefaultValue;
                        this["CurrentCtrl"].Value = this["VoltageCtrl"].DefaultValue;
                        this["TorqueCtrl"].Value = this["VoltageCtrl"].DefaultValue;
                        this["SpeedCtrl"].Value = this["VoltageCtrl"].DefaultValue;
                        // SolarIrradianceCtrl, WindCtrl and VaneCtrl are given SliderControl lists
                        // in the cases of this handler, not KnobControl lists. Each of them is
                        // reset from its own default.
                        this["SolarIrradianceCtrl"].Value = this["SolarIrradianceCtrl"].DefaultValue;
                        this["WindCtrl"].Value = this["WindCtrl"].DefaultValue;
                        this["VaneCtrl"].Value = this["VaneCtrl"].DefaultValue;
                    // Each supply type resets only its own parameters to their defaults and
                    // narrows the allowed control sources for the setting it drives. The sensor
                    // type is set here as well. Battery charge modes that need a sensor use TK and
                    // lock it as read-only. The other modes use PT100 and leave it editable.
                    switch (this.PSType)
                    {
                        // Each of the three DC voltage sources resets only its own voltage
                        // setting: Voltage, VoltagePlus or VoltageNeg. The stored values of the
                        // other two are kept until their own type is chosen.
                        case RaltaLia.LVDacEms.LVEmsCommon.LVEms8960.PowerSupplyType._180VDC_7_5A:
                        {
                            // Parameters are reset from DefaultValue rather than from constants.
                            // The only literal numbers this handler writes are the MlType friction
                            // presets and the WtInertia value in the WtType case.
                            this["Voltage"].Value = this["Voltage"].DefaultValue;
                            // This DC source allows only the front knob and the PC as control
                            // sources. The signed variants below also allow the rear input.
                            this["VoltageCtrl"].AllowedEnumValues = new object[] 
                                    {
                                         RaltaLia.LVDacEms.LVEmsCommon.LVEms8960.KnobControl.Front,
                                         RaltaLia.LVDacEms.LVEmsCommon.LVEms8960.KnobControl.PC,
                                    };
                            // Each supply case in this switch writes ThermistorType and its
                            // ReadOnly flag together. Moving from a TK-locked charge mode to this
                            // source therefore sets PT100 and unlocks the sensor again.
                            this["ThermistorType"].Value = RaltaLia.LVDacEms.LVEmsCommon.LVEms8960.ThermistorType.PT100;
                            this["ThermistorType"].ReadOnly = false;
                            break;
                        }
                        case RaltaLia.LVDacEms.LVEmsCommon.LVEms8960.PowerSupplyType.Pos180VDC_0_3_7_5A:
                        {
                            this["VoltagePlus"].Value = this["VoltagePlus"].DefaultValue;
                            // Each assignment to AllowedEnumValues stores a new array. It replaces
                            // the previous list and does not add to it.
                            this["VoltageCtrl"].AllowedEnumValues = new object[] 
                                    {
                                         RaltaLia.LVDacEms.LVEmsCommon.LVEms8960.KnobControl.Front,
                                         RaltaLia.LVDacEms.LVEmsCommon.LVEms8960.KnobControl.Rear,
                                         RaltaLia.LVDacEms.LVEmsCommon.LVEms8960.KnobControl.PC,
                                    };
                            this["ThermistorType"].Value = RaltaLia.LVDacEms.LVEmsCommon.LVEms8960.ThermistorType.PT100;
                            this["ThermistorType"].ReadOnly = false;
                            break;
                        }
                        // The negative source mirrors the positive one. The two differ only in
                        // which voltage setting is reset.
                        case RaltaLia.LVDacEms.LVEmsCommon.LVEms8960.PowerSupplyType.Neg180VDC_0_3_7_5A:
                        {
                            this["VoltageNeg"].Value = this["VoltageNeg"].DefaultValue;
                            this["VoltageCtrl"].AllowedEnumValues = new object[] 
                                    {  RaltaLia.LVDacEms.LVEmsCommon.LVEms8960.KnobControl.Front,
                                        RaltaLia.LVDacEms.LVEmsCommon.LVEms8960.KnobControl.Rear,
                                        RaltaLia.LVDacEms.LVEmsCommon.LVEms8960.KnobControl.PC,
                                    };
                            this["ThermistorType"].Value = RaltaLia.LVDacEms.LVEmsCommon.LVEms8960.ThermistorType.PT100;
                            this["ThermistorType"].ReadOnly = false;
                            break;
                        }
                        // The current sources follow the pattern of the voltage sources but
                        // restrict CurrentCtrl instead of VoltageCtrl. The unsigned source allows
                        // Front and PC, and the signed ones allow Front, Rear and PC.
                        case RaltaLia.LVDacEms.LVEmsCommon.LVEms8960.PowerSupplyType.UpTo2_5ADC:
                        {
                            this["Current"].Value = this["Current"].DefaultValue;
                            this["CurrentCtrl"].AllowedEnumValues = new object[] 
                                    {
                                         RaltaLia.LVDacEms.LVEmsCommon.LVEms8960.KnobControl.Front,
                                         RaltaLia.LVDacEms.LVEmsCommon.LVEms8960.KnobControl.PC,
                                    };
                            this["ThermistorType"].Value = RaltaLia.LVDacEms.LVEmsCommon.LVEms8960.ThermistorType.PT100;
                            this["ThermistorType"].ReadOnly = false;
                            break;
                        }
                        case RaltaLia.LVDacEms.LVEmsCommon.LVEms8960.PowerSupplyType.PosUpTo2_5ADC:
                        {
                            this["CurrentPlus"].Value = this["CurrentPlus"].DefaultValue;
                            this["CurrentCtrl"].AllowedEnumValues = new object[] 
                                    {
                                        RaltaLia.LVDacEms.LVEmsCommon.LVEms8960.KnobControl.Front,
                                        RaltaLia.LVDacEms.LVEmsCommon.LVEms8960.KnobControl.Rear,
                                        RaltaLia.LVDacEms.LVEmsCommon.LVEms8960.KnobControl.PC,
                                    };
                            this["ThermistorType"].Value = RaltaLia.LVDacEms.LVEmsCommon.LVEms8960.ThermistorType.PT100;
                            this["ThermistorType"].ReadOnly = false;
                            break;
                        }
                        case RaltaLia.LVDacEms.LVEmsCommon.LVEms8960.PowerSupplyType.NegUpTo2_5ADC:
                        {
                            this["CurrentNeg"].Value = this["CurrentNeg"].DefaultValue;
                            this["CurrentCtrl"].AllowedEnumValues = new object[] 
                                    {
                                        RaltaLia.LVDacEms.LVEmsCommon.LVEms8960.KnobControl.Front,
                                        RaltaLia.LVDacEms.LVEmsCommon.LVEms8960.KnobControl.Rear,
                                        RaltaLia.LVDacEms.LVEmsCommon.LVEms8960.KnobControl.PC,
                                    };
                            this["ThermistorType"].Value = RaltaLia.LVDacEms.LVEmsCommon.LVEms8960.ThermistorType.PT100;
                            this["ThermistorType"].ReadOnly = false;
                            break;
                        }
                        case RaltaLia.LVDacEms.LVEmsCommon.LVEms8960.PowerSupplyType.UpTo10ARMS_60Hz:
                        {
                            this["ACSourceVoltage"].Value = this["ACSourceVoltage"].DefaultValue;
                            // This AC source can only be controlled from the front knob. Its
                            // frequency and offset are reset along with its voltage.
                            this["VoltageCtrl"].AllowedEnumValues = new object[] 
                                    {
                                         RaltaLia.LVDacEms.LVEmsCommon.LVEms8960.KnobControl.Front,
                                    };
                            this["ACSourceFrequency"].Value = this["ACSourceFrequency"].DefaultValue;
                            this["ACSourceOffset"].Value = this["ACSourceOffset"].DefaultValue;
                            this["ThermistorType"].Value = RaltaLia.LVDacEms.LVEmsCommon.LVEms8960.ThermistorType.PT100;
                            this["ThermistorType"].ReadOnly = false;
                            break;
                        }
                        // The 50 Hz source allows Front and Rear but leaves out PC. After this
                        // case, PC cannot be chosen as the voltage control source.
                        case RaltaLia.LVDacEms.LVEmsCommon.LVEms8960.PowerSupplyType.UpTo10ARMS_50Hz:
                        {
                            this["ACSource50HzVoltage"].Value = this["ACSource50HzVoltage"].DefaultValue;
                            this["VoltageCtrl"].AllowedEnumValues = new object[]
                            {
                                LVDacEms.LVEmsCommon.LVEms8960.KnobControl.Front,
                                LVDacEms.LVEmsCommon.LVEms8960.KnobControl.Rear,
                            };
                            this["ThermistorType"].Value = RaltaLia.LVDacEms.LVEmsCommon.LVEms8960.ThermistorType.PT100;
                            this["ThermistorType"].ReadOnly = false;
                            break;
                        }
                        // UpTo10ARMS_60HZ, spelled with an upper-case HZ, is a separate enum
                        // member from UpTo10ARMS_60Hz above. It has its own voltage setting,
                        // ACSource60HzVoltage, and its own Front and Rear list, and it does not
                        // reset frequency or offset.
                        case RaltaLia.LVDacEms.LVEmsCommon.LVEms8960.PowerSupplyType.UpTo10ARMS_60HZ:
                        {
                            this["ACSource60HzVoltage"].Value = this["ACSource60HzVoltage"].DefaultValue;
                            this["VoltageCtrl"].AllowedEnumValues = new  object[]
                            {
                                LVDacEms.LVEmsCommon.LVEms8960.KnobControl.Front,
                                LVDacEms.LVEmsCommon.LVEms8960.KnobControl.Rear,
                            };
                            this["ThermistorType"].Value = RaltaLia.LVDacEms.LVEmsCommon.LVEms8960.ThermistorType.PT100;
                            this["ThermistorType"].ReadOnly = false;
                            break;
                        }
                        // This case does not change any allowed control source list, so the lists
                        // keep whatever an earlier mode set.
                        case RaltaLia.LVDacEms.LVEmsCommon.LVEms8960.PowerSupplyType.FloatingChargeOfLeadAcidBattery:
                        {
                            this["FloFloatVoltage"].Value = this["FloFloatVoltage"].DefaultValue;
                            this["ThermistorType"].Value = RaltaLia.LVDacEms.LVEmsCommon.LVEms8960.ThermistorType.PT100;
                            this["ThermistorType"].ReadOnly = false;
                            break;
                        }
                        // The fast-charge mode resets four parameters, all with the Fla prefix. It
                        // keeps the PT100 sensor and leaves it editable, unlike the modes that
                        // follow it.
                        case RaltaLia.LVDacEms.LVEmsCommon.LVEms8960.PowerSupplyType.FastChargeOfNickelCaderniumBattery:
                        {
                            this["FlaMaxCurrent"].Value = this["FlaMaxCurrent"].DefaultValue;
                            this["FlaGassingVoltage"].Value = this["FlaGassingVoltage"].DefaultValue;
                            this["FlaCCurrent"].Value = this["FlaCCurrent"].DefaultValue;
                            this["FlaFloatVoltage"].Value = this["FlaFloatVoltage"].DefaultValue;
                            this["ThermistorType"].Value = RaltaLia.LVDacEms.LVEmsCommon.LVEms8960.ThermistorType.PT100;
                            this["ThermistorType"].ReadOnly = false;
                            break;
                        }
                        // Five supply modes set TK and lock it: ConstantVoltage, TimedCharge,
                        // DVShutDown, DTShutDown and TemperatureSimulationControlOfCharging. Each
                        // of them also resets its own Tco setting (CvTco, TcTco, DVTco, DTTco or
                        // TscTco).
                        case RaltaLia.LVDacEms.LVEmsCommon.LVEms8960.PowerSupplyType.ConstantVoltage:
                        {
                            this["CvCurrent"].Value = this["CvCurrent"].DefaultValue;
                            this["CvCutOffVoltage"].Value = this["CvCutOffVoltage"].DefaultValue;
                            this["CvTco"].Value = this["CvTco"].DefaultValue;
                            // The charge-control modes below read temperature from a TK sensor.
                            // Locking the setting as read-only keeps the user from switching to a
                            // sensor these modes do not use.
                            this["ThermistorType"].Value = RaltaLia.LVDacEms.LVEmsCommon.LVEms8960.ThermistorType.TK;
                            // The lock stays in place until a later supply case, or any of the
                            // listed load-type cases, writes ReadOnly false for ThermistorType.
                            this["ThermistorType"].ReadOnly = true;
                            break;
                        }
                        case RaltaLia.LVDacEms.LVEmsCommon.LVEms8960.PowerSupplyType.TimedCharge:
                        {
                            this["TcCurrent"].Value = this["TcCurrent"].DefaultValue;
                            this["TcTimeLimit"].Value = this["TcTimeLimit"].DefaultValue;
                            this["TcTco"].Value = this["TcTco"].DefaultValue;
                            this["ThermistorType"].Value = RaltaLia.LVDacEms.LVEmsCommon.LVEms8960.ThermistorType.TK;
                            this["ThermistorType"].ReadOnly = true;
                            break;
                        }
                        case RaltaLia.LVDacEms.LVEmsCommon.LVEms8960.PowerSupplyType.DVShutDown:
                        {
                            this["DVCurrent"].Value = this["DVCurrent"].DefaultValue;
                            this["DVTco"].Value = this["DVTco"].DefaultValue;
                            this["DVDV"].Value = this["DVDV"].DefaultValue;
                            this["ThermistorType"].Value = RaltaLia.LVDacEms.LVEmsCommon.LVEms8960.ThermistorType.TK;
                            this["ThermistorType"].ReadOnly = true;
                            break;
                        }
                        // The DT mode resets DTdTdt where the DV mode resets DVDV. Apart from the
                        // prefix, the two cases match.
                        case RaltaLia.LVDacEms.LVEmsCommon.LVEms8960.PowerSupplyType.DTShutDown:
                        {
                            this["DTCurrent"].Value = this["DTCurrent"].DefaultValue;
                            this["DTTco"].Value = this["DTTco"].DefaultValue;
                            this["DTdTdt"].Value = this["DTdTdt"].DefaultValue;
                            this["ThermistorType"].Value = RaltaLia.LVDacEms.LVEmsCommon.LVEms8960.ThermistorType.TK;
                            this["ThermistorType"].ReadOnly = true;
                            break;
                        }
                        // This mode resets six parameters, the most of any supply case. These are
                        // the Tco and three steps: step 1 has a current and a dT/dt, step 2 has a
                        // current and a duration, and step 3 has only a current.
                        case RaltaLia.LVDacEms.LVEmsCommon.LVEms8960.PowerSupplyType.TemperatureSimulationControlOfCharging:
                        {
                            this["TscTco"].Value = this["TscTco"].DefaultValue;
                            this["TscStep1Current"].Value = this["TscStep1Current"].DefaultValue;
                            this["TscStep1dTdt"].Value = this["TscStep1dTdt"].DefaultValue;
                            this["TscStep2Current"].Value = this["TscStep2Current"].DefaultValue;
                            this["TscStep2Duration"].Value = this["TscStep2Duration"].DefaultValue;
                            this["TscStep3Current"].Value = this["TscStep3Current"].DefaultValue;
                            this["ThermistorType"].Value = RaltaLia.LVDacEms.LVEmsCommon.LVEms8960.ThermistorType.TK;
                            this["ThermistorType"].ReadOnly = true;
                            break;
                        }
                        case RaltaLia.LVDacEms.LVEmsCommon.LVEms8960.PowerSupplyType.Discharge:
                        {
                            this["DisCurrent"].Value = this["DisCurrent"].DefaultValue;
                            this["DisCutOffVoltage"].Value = this["DisCutOffVoltage"].DefaultValue;
                            this["DisDuration"].Value = this["DisDuration"].DefaultValue;
                            // Discharge uses TK like the charge modes but leaves the sensor type
                            // editable.
                            this["ThermistorType"].Value = RaltaLia.LVDacEms.LVEmsCommon.LVEms8960.ThermistorType.TK;
                            this["ThermistorType"].ReadOnly = false;
                            break;
                        }
                        // This is the only supply case that sets SolarIrradianceCtrl's list.
                        // SpeNbrInSeries and SpeNbrInParallel are reset after the list is
                        // replaced.
                        case RaltaLia.LVDacEms.LVEmsCommon.LVEms8960.PowerSupplyType.Spe:
                        {
                            this["SpeIrradiance"].Value = this["SpeIrradiance"].DefaultValue;
                            // The solar emulator takes irradiance from the EMS slider or the PC,
                            // not from a knob.
                            this[ "SolarIrradianceCtrl"].AllowedEnumValues = new object[]
                            {
                                RaltaLia.LVDacEms.LVEmsCommon.LVEms8960.SliderControl.EMS,
                                 RaltaLia.LVDacEms.LVEmsCommon.LVEms8960.SliderControl.PC,
                            };
                        
                            this["SpeNbrInSeries"].Value = this["SpeNbrInSeries"].DefaultValue;
                            this["SpeNbrInParallel"].Value = this["SpeNbrInParallel"].DefaultValue;
                            this["ThermistorType"].Value = RaltaLia.LVDacEms.LVEmsCommon.LVEms8960.ThermistorType.PT100;
                            this["ThermistorType"].ReadOnly = false;
                            break;
                        }
                    
            
                    }
                      // The help text depends on the selected supply type, so it is refreshed
                      // after the mode's settings have been reset.
                      UpdateHelp();
                      // The outer break is required here. A C# switch section cannot fall through
                      // into the LdType label, so leaving it out would not compile.
                      break;
                     // The steps run in this order: control sources, then the pulley ratio list,
                     // value and lock, then the per-type parameters, and last the help text.
                     case "LdType":
                        // The control sources are reset the same way as for a supply type change,
                        // so each new load type starts from its defaults.
                        this["VoltageCtrl"].Value = this["VoltageCtrl"].DefaultValue;
                        this["CurrentCtrl"].Value = this["VoltageCtrl"].DefaultValue;
                        this["TorqueCtrl"].Value = this["VoltageCtrl"].DefaultValue;
                        this["SpeedCtrl"].Value = this["VoltageCtrl"].DefaultValue;
                        this["SolarIrradianceCtrl"].Value = this["SolarIrradianceCtrl"].DefaultValue;
                        this["WindCtrl"].Value = this["WindCtrl"].DefaultValue;
                        this["VaneCtrl"].Value = this["VaneCtrl"].DefaultValue;
                        // All three pulley ratios are allowed again, in case an earlier load type
                        // narrowed or locked them.
                        this["PRatio"].AllowedEnumValues = new object[]
                        {
                            LVDacEms.LVEmsCommon.LVEms8960.PulleyRatio._44_16,
                            LVDacEms.LVEmsCommon.LVEms8960.PulleyRatio._24_36,
                            LVDacEms.LVEmsCommon.LVEms8960.PulleyRatio._36_18
                        };
                        // Every load type starts from the 24:36 pulley ratio, unlocked, with all
                        // three ratios allowed. Cases further down may then force or lock a
                        // different ratio. This reset comes before the inner switch so that their
                        // choice is the one that stays.
                        this["PRatio"].Value = RaltaLia.LVDacEms.LVEmsCommon.LVEms8960.PulleyRatio._24_36;
                        // Clearing ReadOnly here undoes the pulley lock that WindTurbine or
                        // HelicalTurbine set. This matters when the user moves to a load type such
                        // as SpeedStaircase, which never touches PRatio itself.
                        this["PRatio"].ReadOnly = false;
                        // Each load type resets its own parameters and limits the control sources
                        // that drive it. Most cases also set the sensor type to PT100 and leave it
                        // editable.
                        switch (this.LdType)
                        {
                            // Torque-driven cases restrict TorqueCtrl, and speed-driven cases
                            // restrict SpeedCtrl. Each case replaces only the list it drives, so
                            // the other lists keep whatever an earlier selection left. Every
                            // listed load case sets PT100 and unlocks the sensor.
                            case RaltaLia.LVDacEms.LVEmsCommon.LVEms8960.LoadType.MagneticBrakeTorqueDecrease:
                            {
                                    this["TorqueCtrl"].AllowedEnumValues = new object[] 
                                    {
                                         LVDacEms.LVEmsCommon.LVEms8960.KnobControl.Front,
                                         LVDacEms.LVEmsCommon.LVEms8960.KnobControl.Rear,
                                         LVDacEms.LVEmsCommon.LVEms8960.KnobControl.PC,
                                    };
                                    this["TqTorque2Quad"].Value = this["TqTorque2Quad"].DefaultValue;
                                    this["ThermistorType"].Value = RaltaLia.LVDacEms.LVEmsCommon.LVEms8960.ThermistorType.PT100;
                                    this["ThermistorType"].ReadOnly = false;
                                    break;
                            }
                            // The brake and constant-speed cases differ only in the prime-mover
                            // setting they reset: SpPrimeMoverCW for speed increase,
                            // SpPrimeMoverCCW for speed decrease, and SpCSPrimeMoverCW or
                            // SpCSPrimeMoverCCW for the two constant-speed modes.
                            case RaltaLia.LVDacEms.LVEmsCommon.LVEms8960.LoadType.MagneticBrakeSpeedIncrease:
                                {
                                    this["SpeedCtrl"].AllowedEnumValues = new object[] 
                                    {
                                         RaltaLia.LVDacEms.LVEmsCommon.LVEms8960.KnobControl.Front,
                                         RaltaLia.LVDacEms.LVEmsCommon.LVEms8960.KnobControl.Rear,
                                         RaltaLia.LVDacEms.LVEmsCommon.LVEms8960.KnobControl.PC,
                                    };
                                    this["SpPrimeMoverCW"].Value = this["SpPrimeMoverCW"].DefaultValue;
                                    this["ThermistorType"].Value = RaltaLia.LVDacEms.LVEmsCommon.LVEms8960.ThermistorType.PT100;
                                    this["ThermistorType"].ReadOnly = false;
                                    break;
                                }
                            case RaltaLia.LVDacEms.LVEmsCommon.LVEms8960.LoadType.MagneticBrakeSpeedDecrease:
                                {
                                    this["SpeedCtrl"].AllowedEnumValues = new object[] 
                                    {
                                         RaltaLia.LVDacEms.LVEmsCommon.LVEms8960.KnobControl.Front,
                                         RaltaLia.LVDacEms.LVEmsCommon.LVEms8960.KnobControl.Rear,
                                         RaltaLia.LVDacEms.LVEmsCommon.LVEms8960.KnobControl.PC,
                                    };
                                    this["SpPrimeMoverCCW"].Value = this["SpPrimeMoverCCW"].DefaultValue;
                                    this["ThermistorType"].Value = RaltaLia.LVDacEms.LVEmsCommon.LVEms8960.ThermistorType.PT100;
                                    this["ThermistorType"].ReadOnly = false;
                                    break;
                                }
                            case RaltaLia.LVDacEms.LVEmsCommon.LVEms8960.LoadType.ConstantSpeedCW:
                                {
                                    this["SpeedCtrl"].AllowedEnumValues = new object[] 
                                    {
                                         RaltaLia.LVDacEms.LVEmsCommon.LVEms8960.KnobControl.Front,
                                         RaltaLia.LVDacEms.LVEmsCommon.LVEms8960.KnobControl.Rear,
                                         RaltaLia.LVDacEms.LVEmsCommon.LVEms8960.KnobControl.PC,
                                    };
                                    this["SpCSPrimeMoverCW"].Value = this["SpCSPrimeMoverCW"].DefaultValue;
                                    this["ThermistorType"].Value = RaltaLia.LVDacEms.LVEmsCommon.LVEms8960.ThermistorType.PT100;
                                    this["ThermistorType"].ReadOnly = false;
                                    break;
                                }
                            case RaltaLia.LVDacEms.LVEmsCommon.LVEms8960.LoadType.ConstantSpeedCCW:
                                {
                                    this["SpeedCtrl"].AllowedEnumValues = new object[] 
                                    {
                                         RaltaLia.LVDacEms.LVEmsCommon.LVEms8960.KnobControl.Front,
                                         RaltaLia.LVDacEms.LVEmsCommon.LVEms8960.KnobControl.Rear,
                                         RaltaLia.LVDacEms.LVEmsCommon.LVEms8960.KnobControl.PC,
                                    };
                                    this["SpCSPrimeMoverCCW"].Value = this["SpCSPrimeMoverCCW"].DefaultValue;
                                    this["ThermistorType"].Value = RaltaLia.LVDacEms.LVEmsCommon.LVEms8960.ThermistorType.PT100;
                                    this["ThermistorType"].ReadOnly = false;
                                    break;
                                }
                            case RaltaLia.LVDacEms.LVEmsCommon.LVEms8960.LoadType.SpeedDecrease2Quad:
                                {
                                    // The two-quadrant speed decrease mode allows only the front
                                    // knob and the PC, with no rear input.
                                    this["SpeedCtrl"].AllowedEnumValues = new object[] 
                                    {
                                         RaltaLia.LVDacEms.LVEmsCommon.LVEms8960.KnobControl.Front,
                                         RaltaLia.LVDacEms.LVEmsCommon.LVEms8960.KnobControl.PC,
                                    };
                                    this["SpSpeed4Quad"].Value = this["SpSpeed4Quad"].DefaultValue;
                                    this["ThermistorType"].Value = RaltaLia.LVDacEms.LVEmsCommon.LVEms8960.ThermistorType.PT100;
                                    this["ThermistorType"].ReadOnly = false;
                                    break;
                                }
                            // The constant-torque pair allows Front, Rear and PC for TorqueCtrl.
                            // The two cases differ only in resetting TqCTPrimeMoverCW or
                            // TqCTPrimeMoverCCW.
                            case RaltaLia.LVDacEms.LVEmsCommon.LVEms8960.LoadType.ConstantTorqueCW:
                                {
                                    this["TorqueCtrl"].AllowedEnumValues = new object[] 
                                    {
                                         RaltaLia.LVDacEms.LVEmsCommon.LVEms8960.KnobControl.Front,
                                         RaltaLia.LVDacEms.LVEmsCommon.LVEms8960.KnobControl.Rear,
                                         RaltaLia.LVDacEms.LVEmsCommon.LVEms8960.KnobControl.PC,
                                    };
                                    this["TqCTPrimeMoverCW"].Value = this["TqCTPrimeMoverCW"].DefaultValue;
                                    this["ThermistorType"].Value = RaltaLia.LVDacEms.LVEmsCommon.LVEms8960.ThermistorType.PT100;
                                    this["ThermistorType"].ReadOnly = false;
                                    break;
                                }
                            case RaltaLia.LVDacEms.LVEmsCommon.LVEms8960.LoadType.ConstantTorqueCCW:
                                {
                                    this["TorqueCtrl"].AllowedEnumValues = new object[] 
                                    {
                                         RaltaLia.LVDacEms.LVEmsCommon.LVEms8960.KnobControl.Front,
                                         RaltaLia.LVDacEms.LVEmsCommon.LVEms8960.KnobControl.Rear,
                                         RaltaLia.LVDacEms.LVEmsCommon.LVEms8960.KnobControl.PC,
                                    };
                                    this["TqCTPrimeMoverCCW"].Value = this["TqCTPrimeMoverCCW"].DefaultValue;
                                    this["ThermistorType"].Value = RaltaLia.LVDacEms.LVEmsCommon.LVEms8960.ThermistorType.PT100;
                                    this["ThermistorType"].ReadOnly = false;
                                    break;
                                }
                            case RaltaLia.LVDacEms.LVEmsCommon.LVEms8960.LoadType.MechanicalLoad:
                                {
                                     // Resetting MlType here triggers this handler again for
                                     // "MlType". That nested call sets the friction torque preset
                                     // and its display name. The line below then overwrites the
                                     // friction torque with its default value.
                                     this["MlType"].Value = this["MlType"].DefaultValue;
                                     // The MlType branch never writes inertia, so resetting
                                     // MlInertia before or after MlType makes no difference. Only
                                     // the friction torque depends on the order of these lines.
                                     this["MlInertia"].Value = this["MlInertia"].DefaultValue;
                                     this["MlFrictionTorque"].Value = this["MlFrictionTorque"].DefaultValue;
                                    this["ThermistorType"].Value = RaltaLia.LVDacEms.LVEmsCommon.LVEms8960.ThermistorType.PT100;
                                    this["ThermistorType"].ReadOnly = false;
                                    break;
                                }
                            // The two staircase modes each reset a start value, a finish value, a
                            // step count and a step time, for speed (Ss) or for torque (Ts).
                            // Neither of them narrows any control source list.
                            case RaltaLia.LVDacEms.LVEmsCommon.LVEms8960.LoadType.SpeedStaircase:
                                {
                                    this["SsStartSpeed"].Value = this["SsStartSpeed"].DefaultValue;
                                    this["SsFinishSpeed"].Value = this["SsFinishSpeed"].DefaultValue;
                                    this["SsStepNumber"].Value = this["SsStepNumber"].DefaultValue;
                                    this["SsStepTime"].Value = this["SsStepTime"].DefaultValue;
                                    this["ThermistorType"].Value = RaltaLia.LVDacEms.LVEmsCommon.LVEms8960.ThermistorType.PT100;
                                    this["ThermistorType"].ReadOnly = false;
                                    break;
                                }
                            case RaltaLia.LVDacEms.LVEmsCommon.LVEms8960.LoadType.TorqueStaircase:
                                {
                                    this["TsStartTorque"].Value = this["TsStartTorque"].DefaultValue;
                                    this["TsFinishTorque"].Value = this["TsFinishTorque"].DefaultValue;
                                    this["TsStepNumber"].Value = this["TsStepNumber"].DefaultValue;
                                    this["TsStepTime"].Value = this["TsStepTime"].DefaultValue;
                                    this["ThermistorType"].Value = RaltaLia.LVDacEms.LVEmsCommon.LVEms8960.ThermistorType.PT100;
                                    this["ThermistorType"].ReadOnly = false;
                                    break;
                                }
                            case RaltaLia.LVDacEms.LVEmsCommon.LVEms8960.LoadType.WindTurbine:
                                {
                                    // Wind speed for the turbine comes from the EMS slider or the
                                    // PC.
                                    this["WindCtrl"].AllowedEnumValues = new object[] 
                                    {
                                         RaltaLia.LVDacEms.LVEmsCommon.LVEms8960.SliderControl.EMS,
                                         RaltaLia.LVDacEms.LVEmsCommon.LVEms8960.SliderControl.PC,
                                    };
                                    // PRatio and its lock are written after WtType. If resetting
                                    // WtType changes the ratio itself, these later lines still
                                    // decide the final value and lock.
                                    this["WtType"].Value = this["WtType"].DefaultValue;
                                                                    this["WtWindSpeed"].Value = this["WtWindSpeed"].DefaultValue;
                                                                    this["WtAirDensity"].Value = this["WtAirDensity"].DefaultValue;
                                                                    // The WtInertia default written here differs from
                                                                    // the WtType case, which writes the fixed value
                                                                    // 0.02831.
                                                                    this["WtInertia"].Value = this["WtInertia"].DefaultValue;
                                                                   this["WtGearRatio"].Value = this["WtGearRatio"].DefaultValue;
                                    this["PRatio"].Value = RaltaLia.LVDacEms.LVEmsCommon.LVEms8960.PulleyRatio._36_18;
                                    // A wind turbine locks the pulley at 36:18. Changing WtType
                                    // later can unlock it again, but only for a turbine type other
                                    // than Axial.
                                    this["PRatio"].ReadOnly = true;
                                    this["ThermistorType"].Value = RaltaLia.LVDacEms.LVEmsCommon.LVEms8960.ThermistorType.PT100;
                                    this["ThermistorType"].ReadOnly = false;
                                    break;
                                }
                            case RaltaLia.LVDacEms.LVEmsCommon.LVEms8960.LoadType.HelicalTurbine:
                                {
 // Vane speed for the helical turbine comes from the EMS slider or the PC.
 this["VaneCtrl"].AllowedEnumValues = new object[] 
                                    {
                                         RaltaLia.LVDacEms.LVEmsCommon.LVEms8960.SliderControl.EMS,
                                         RaltaLia.LVDacEms.LVEmsCommon.LVEms8960.SliderControl.PC,
                                    };
                                     this["HtType"].Value = this["HtType"].DefaultValue;
                                                                    this["HtVaneSpeedMax"].Value = this["HtVaneSpeedMax"].DefaultValue;
                                                                    this["HtInertia"].Value = this["HtInertia"].DefaultValue ;
                                    // The pulley ratio is locked at whatever the reset above left
                                    // it, which is 24:36.
                                    this["PRatio"].ReadOnly = true;
                                    this["ThermistorType"].Value = RaltaLia.LVDacEms.LVEmsCommon.LVEms8960.ThermistorType.PT100;
                                    this["ThermistorType"].ReadOnly = false;
                                    break;
                                }
                            // The bicycle case resets ten Bi parameters before it handles the
                            // pulley. It narrows no control source list.
                            case RaltaLia.LVDacEms.LVEmsCommon.LVEms8960.LoadType.BicycleVehicule:
                            {
                                this["BiMass"].Value = this["BiMass"].DefaultValue;
                                                        this["BiWheelDiam"].Value = this["BiWheelDiam"].DefaultValue;
                                                        this["BiCoeffRoll"].Value = this["BiCoeffRoll"].DefaultValue;
                                                        this["BiGearRatio"].Value = this["BiGearRatio"].DefaultValue;
                                                        this["BiArea"].Value = this["BiArea"].DefaultValue;
                                                        this["BiDrag"].Value = this["BiDrag"].DefaultValue;
                                                        this["BiAirDensity"].Value = this["BiAirDensity"].DefaultValue;
                                                        this["BiWindSpeed"].Value = this["BiWindSpeed"].DefaultValue;
                                                        this["BiRoadGrade"].Value = this["BiRoadGrade"].DefaultValue;
                                                        this["BiPowerRider"].Value = this["BiPowerRider"].DefaultValue;
                                                        // The bicycle load allows the same three pulley
                                                        // ratios as the general reset above.
                                                        this["PRatio"].AllowedEnumValues = new object[]
                                        {
                                           LVDacEms.LVEmsCommon.LVEms8960.PulleyRatio._44_16,
                                       LVDacEms.LVEmsCommon.LVEms8960.PulleyRatio._24_36,
                                       LVDacEms.LVEmsCommon.LVEms8960.PulleyRatio._36_18
                                        };
                                        // The bicycle starts at 44:16, unlike the 24:36 that every
                                        // other load type gets from the reset above.
                                        this["PRatio"].Value = RaltaLia.LVDacEms.LVEmsCommon.LVEms8960.PulleyRatio._44_16;
                                        // This case unlocks the ratio explicitly, so a lock left
                                        // by an earlier wind or helical turbine selection does not
                                        // carry over into the bicycle load.
                                        this["PRatio"].ReadOnly = false;
                                        this["ThermistorType"].Value = RaltaLia.LVDacEms.LVEmsCommon.LVEms8960.ThermistorType.PT100;
                                    this["ThermistorType"].ReadOnly = false;
                                    break;
                            }

                        }
                        // The help text depends on the selected load type, so it is refreshed
                        // after the load's settings have been reset.
                        UpdateHelp();
                        break;
                    // WtType is handled on its own here as well as reset inside the WindTurbine
                    // load case. Worked case: choosing Axial gives a ratio of 36:18, locked, while
                    // choosing any other turbine type gives 24:36, unlocked.
                    case "WtType":
                        // The stored value is cast to WindTurbineType and compared by enum
                        // equality, so only the Axial member takes the locking branch.
                        if (((RaltaLia.LVDacEms.LVEmsCommon.LVEms8960.WindTurbineType)this["WtType"].Value) == RaltaLia.LVDacEms.LVEmsCommon.LVEms8960.WindTurbineType.Axial)
                        {
                            // An Axial turbine forces the 36:18 pulley and locks it. Any other
                            // turbine type goes back to 24:36 and leaves the ratio editable.
                            this["PRatio"].Value = LVDacEms.LVEmsCommon.LVEms8960.PulleyRatio._36_18;
                            this["PRatio"].ReadOnly = true;
                            // Both branches set the same inertia value, so only the pulley ratio
                            // and its lock depend on the turbine type.
                            this["WtInertia"].Value = 0.02831F;
                        }
                        else
                        {
                            // Going back to 24:36 matches the ratio that the LdType reset gives
                            // every load type except the bicycle and the wind turbine.
                            this["PRatio"].Value = LVDacEms.LVEmsCommon.LVEms8960.PulleyRatio._24_36;
                            this["PRatio"].ReadOnly = false;
                            this["WtInertia"].Value = 0.02831F;
                        }
                        break;
                    // This case changes only the ReadOnly flag and never the OpStatus value, so it
                    // does not write the setting whose change it is handling.
                    case "OpStatus":
                        // Any change to the run status leaves the status editable.
                        this["OpStatus"].ReadOnly = false;
                        break;
                }
            // Only changes that switch mode, control source, load type or turbine type alter which
            // settings apply, so only these refresh visibility. Changes to ordinary values skip
            // the refresh.
            if (((args.Setting.PropertyName == "PSType") ||
                (args.Setting.PropertyName == "LdType") ||
                (args.Setting.PropertyName == "VoltageCtrl") ||
                (args.Setting.PropertyName == "CurrentCtrl") ||
                (args.Setting.PropertyName == "SolarIrradianceCtrl") ||
                (args.Setting.PropertyName == "TorqueCtrl") ||
                (args.Setting.PropertyName == "SpeedCtrl") ||
                (args.Setting.PropertyName == "WindCtrl") ||
                (args.Setting.PropertyName == "VaneCtrl") ||
                (args.Setting.PropertyName == "MlType") ||
                (args.Setting.PropertyName == "WtType")))
            {
                // When manualOnly is set, visibility is left as it is, even after the kind of
                // change that would normally refresh it.
                if (!manualOnly)
                {
                    // UpdateVisibility runs after the whole switch has finished, including the
                    // UpdateHelp call for PSType and LdType. Both refreshes therefore see the same
                    // reset settings.
                    UpdateVisibility();
                }
            }
        }
    }
}
