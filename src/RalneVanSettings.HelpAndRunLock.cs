/*
 * Attaches localized help text to the named entries of the settings object, and locks or unlocks
 * the parameter entries that belong to the selected power-supply and load types. UpdateHelp first
 * writes a default description for each entry it names. It then uses the loadSwitch flag to pick
 * either the load type or the power-supply type, and overrides a few descriptions for that choice.
 * Calling it again after a type change therefore restores the defaults before the overrides are
 * applied again. Start(bool) sets the ReadOnly flag on type-dependent groups of entries, reading
 * the PSType and LdType properties rather than the raw entry values. Both methods look entries up
 * by string key through the indexer inherited from Setting, so each key has to match an entry of
 * this class.
 */
using RaltaLia.Settings;
using static RaltaLia.LVDacEms.LVEmsCommon.LVEms8960;
using RaltaLia.LVDacEms.LVEmsCommon;

namespace RaltaLia.Instruments.RalneVan
{
    public partial class RalneVanSettings : Setting
    {
        /// <summary>
        /// Rebuilds the help descriptions from the current selection. It keeps no memory of earlier
        /// calls, so the whole default pass runs each time, and the final switch only replaces
        /// entries that the default pass has already written.
        /// </summary>
        public void UpdateHelp()
        {
            // General entries: the two type selectors share one function help text, and the others
            // cover pulley ratio, data recording, thermistor type and status.
            this["PSType"].SetDescription(Resources.Translation.Strings.HelpFunction);
            this["LdType"].SetDescription(Resources.Translation.Strings.HelpFunction);
            this["PRatio"].SetDescription(Resources.Translation.Strings.HelpPulleyRatio);
            this["RecordData"].SetDescription(Resources.Translation.Strings.HelpRecordData);
            this["ThermistorType"].SetDescription(Resources.Translation.Strings.HelpThermistorType);
            this["OpStatus"].SetDescription(Resources.Translation.Strings.HelpStatus);
            
            // Default texts for the control entries. VoltageCtrl, CurrentCtrl and SpeedCtrl may be
            // replaced further down by a type-specific variant, so these lines must stay above the
            // closing switch or they would overwrite the variants.
            this["VoltageCtrl"].SetDescription(Resources.Translation.Strings.HelpVoltageCtrl);
            this["CurrentCtrl"].SetDescription(Resources.Translation.Strings.HelpCurrentCtrl);
            this["SolarIrradianceCtrl"].SetDescription(Resources.Translation.Strings.HelpIrradianceCtrl);
            this["TorqueCtrl"].SetDescription(Resources.Translation.Strings.HelpTorqueCtrl);
            this["SpeedCtrl"].SetDescription(Resources.Translation.Strings.HelpSpeedCtrl);
            this["WindCtrl"].SetDescription(Resources.Translation.Strings.HelpWindCtrl);
            this["VaneCtrl"].SetDescription(Resources.Translation.Strings.HelpVaneCtrl);          
            
            // Power-supply parameter groups, with one key prefix per mode: plain and signed
            // voltage and current, the AC source, the charge modes (Fla, Cv, Tc, DV, DT, Tsc),
            // then discharge (Dis).
            this["Voltage"].SetDescription(Resources.Translation.Strings.HelpVoltage);
            this["VoltagePlus"].SetDescription(Resources.Translation.Strings.HelpVoltagePos);
            this["VoltageNeg"].SetDescription(Resources.Translation.Strings.HelpVoltageNeg); 
            this["Current"].SetDescription(Resources.Translation.Strings.HelpCurrent);
            this["CurrentPlus"].SetDescription(Resources.Translation.Strings.HelpCurrentPos);
            this["CurrentNeg"].SetDescription(Resources.Translation.Strings.HelpCurrentNeg);
            this["ACSourceVoltage"].SetDescription(Resources.Translation.Strings.HelpACVoltage);  
            this["ACSourceFrequency"].SetDescription(Resources.Translation.Strings.HelpACFrequency);      
            this["ACSourceOffset"].SetDescription(Resources.Translation.Strings.HelpACOffset);
            this["ACSource50HzVoltage"].SetDescription(Resources.Translation.Strings.HelpACVoltage50);  
            this["ACSource60HzVoltage"].SetDescription(Resources.Translation.Strings.HelpACVoltage60);
            // FloFloatVoltage gets the same HelpFlaFloat text as FlaFloatVoltage below.
            this["FloFloatVoltage"].SetDescription(Resources.Translation.Strings.HelpFlaFloat);            
            this["FlaMaxCurrent"].SetDescription(Resources.Translation.Strings.HelpFlaMaxCurrent);
            this["FlaGassingVoltage"].SetDescription(Resources.Translation.Strings.HelpFlaGassing);
            this["FlaCCurrent"].SetDescription(Resources.Translation.Strings.HelpFlaCCurrent);
            this["FlaFloatVoltage"].SetDescription(Resources.Translation.Strings.HelpFlaFloat);
            this["CvCurrent"].SetDescription(Resources.Translation.Strings.HelpCvCurrent);
            this["CvCutOffVoltage"].SetDescription(Resources.Translation.Strings.HelpCvCutoff);
            this["CvTco"].SetDescription(Resources.Translation.Strings.HelpCvTco);
            this["TcCurrent"].SetDescription(Resources.Translation.Strings.HelpTcCurrent);
            this["TcTimeLimit"].SetDescription(Resources.Translation.Strings.HelpTcTimeLimit);
            this["TcTco"].SetDescription(Resources.Translation.Strings.HelpTcTco);
            this["DVCurrent"].SetDescription(Resources.Translation.Strings.HelpDVCurrent);
            this["DVDV"].SetDescription(Resources.Translation.Strings.HelpDVDV);
            this["DVTco"].SetDescription(Resources.Translation.Strings.HelpDVTco);
            this["DTCurrent"].SetDescription(Resources.Translation.Strings.HelpDTCurrent);
            this["DTdTdt"].SetDescription(Resources.Translation.Strings.HelpDTdT);
            this["DTTco"].SetDescription(Resources.Translation.Strings.HelpDTTco);
            this["TscTco"].SetDescription(Resources.Translation.Strings.HelpTscTco);
            this["TscStep1Current"].SetDescription(Resources.Translation.Strings.HelpTscStep1Current);
            this["TscStep1dTdt"].SetDescription(Resources.Translation.Strings.HelpTscStep1DT);
            this["TscStep2Current"].SetDescription(Resources.Translation.Strings.HelpTscStep2Current);
            this["TscStep2Duration"].SetDescription(Resources.Translation.Strings.HelpTscStep2Duration);
            this["TscStep3Current"].SetDescription(Resources.Translation.Strings.HelpTscStep3Current);
            this["DisCurrent"].SetDescription(Resources.Translation.Strings.HelpDisCurrent);
            this["DisDuration"].SetDescription(Resources.Translation.Strings.HelpDisDuration);
            this["DisCutOffVoltage"].SetDescription(Resources.Translation.Strings.HelpDisCutoff);

            // Torque and speed entries for the prime-mover modes, clockwise and counter-clockwise,
            // with separate texts for the constant-speed, constant-torque and four-quadrant
            // variants.
            this["TqTorque2Quad"].SetDescription(Resources.Translation.Strings.HelpTorque);
            this["SpPrimeMoverCW"].SetDescription(Resources.Translation.Strings.HelpSpeed);
            this["SpPrimeMoverCCW"].SetDescription(Resources.Translation.Strings.HelpSpeedCCW);
            this["SpCSPrimeMoverCW"].SetDescription(Resources.Translation.Strings.HelpCSSpeed);
            this["SpCSPrimeMoverCCW"].SetDescription(Resources.Translation.Strings.HelpCSSpeedCCW);
            this["SpSpeed4Quad"].SetDescription(Resources.Translation.Strings.Help4QSpeed);
            this["TqCTPrimeMoverCW"].SetDescription(Resources.Translation.Strings.HelpCTTorquePos);
            this["TqCTPrimeMoverCCW"].SetDescription(Resources.Translation.Strings.HelpCTTorqueNeg);

            // Load parameter groups: mechanical load, speed step, torque step and wind turbine.
            this["MlType"].SetDescription(Resources.Translation.Strings.HelpMlLoadType);
            this["MlInertia"].SetDescription(Resources.Translation.Strings.HelpMlInertia);
            this["MlFrictionTorque"].SetDescription(Resources.Translation.Strings.HelpFrictionTorque);
            this["SsStartSpeed"].SetDescription(Resources.Translation.Strings.HelpStartSpeed);
            this["SsFinishSpeed"].SetDescription(Resources.Translation.Strings.HelpFinishSpeed);
            this["SsStepNumber"].SetDescription(Resources.Translation.Strings.HelpStepNumber);
            this["SsStepTime"].SetDescription(Resources.Translation.Strings.HelpStepDuration);
            this["TsStartTorque"].SetDescription("");
            this["TsFinishTorque"].SetDescription("");
            this["TsStepNumber"].SetDescription("");
            this["TsStepTime"].SetDescription("");
            this["WtType"].SetDescription(Resources.Translation.Strings.HelpWtType);
            this["WtWindSpeed"].SetDescription(Resources.Translation.Strings.HelpWtWindSpeed);
            this["WtAirDensity"].SetDescription(Resources.Translation.Strings.HelpWtAirDensity);
            this["WtInertia"].SetDescription(Resources.Translation.Strings.HelpWtInertia);
            this["WtGearRatio"].SetDescription(Resources.Translation.Strings.HelpWtGearRatio);

            // Solar-panel entries: number of panels in series, number in parallel, and irradiance.
            this["SpeNbrInSeries"].SetDescription(Resources.Translation.Strings.HelpSpeSeries);
            this["SpeNbrInParallel"].SetDescription(Resources.Translation.Strings.HelpSpeParallel);
            this["SpeIrradiance"].SetDescription(Resources.Translation.Strings.HelpSpeIrradiance);
            
            // Hydraulic-turbine and bicycle entries end the default pass, and everything after
            // this point is an override.
            this["HtType"].SetDescription(Resources.Translation.Strings.HelpHtType);
            this["HtVaneSpeedMax"].SetDescription(Resources.Translation.Strings.HelpHtVaneSpeedMax);
            this["HtInertia"].SetDescription(Resources.Translation.Strings.HelpHtInertia);
            this["BiMass"].SetDescription(Resources.Translation.Strings.HelpBiMass);
            this["BiWheelDiam"].SetDescription(Resources.Translation.Strings.HelpBiWheelDiam);
            this["BiCoeffRoll"].SetDescription(Resources.Translation.Strings.HelpBiCoeffRoll);
            this["BiGearRatio"].SetDescription(Resources.Translation.Strings.HelpBiGearRatio);
            this["BiArea"].SetDescription(Resources.Translation.Strings.HelpBiArea);
            this["BiDrag"].SetDescription(Resources.Translation.Strings.HelpBiDrag);
            this["BiAirDensity"].SetDescription(Resources.Translation.Strings.HelpBiAirDensity);
            this["BiWindSpeed"].SetDescription(Resources.Translation.Strings.HelpBiWindSpeed);
            this["BiRoadGrade"].SetDescription(Resources.Translation.Strings.HelpBiRoadGrade);
            this["BiPowerRider"].SetDescription(Resources.Translation.Strings.HelpBiPowerRider);

            // The flag decides which selector drives the overrides. When it is true, only the load
            // type is checked and the power-supply type is ignored; when it is false, the reverse
            // holds.
            if (this.loadSwitch)
            {
                // Reads the raw Value of the LdType entry and casts it, rather than using the
                // LdType property that Start reads.
                switch ((LoadType)this["LdType"].Value)
                {
                    // Four-quadrant is the only load type with an override: SpeedCtrl changes from
                    // HelpSpeedCtrl to HelpSpeedCtrl4Q. Every other load type keeps the defaults.
                    case LoadType.Four_Quadrant:
                        this["SpeedCtrl"].SetDescription(Resources.Translation.Strings.HelpSpeedCtrl4Q);
                        break;
                    default:
                        break;
                }
            }
            else
            {
                // Example: with loadSwitch false and PSType set to DeltaV, the DeltaV case
                // replaces the HelpThermistorType text on ThermistorType with
                // HelpThermistorBatterie. VoltageCtrl and CurrentCtrl keep their defaults.
                switch ((PowerSupplyType)this["PSType"].Value)
                {
                    // AC_DC and DC_Only each give VoltageCtrl a different variant text, while
                    // DC_AC changes CurrentCtrl instead.
                    case RaltaLia.LVDacEms.LVEmsCommon.LVEms8960.PowerSupplyType.AC_DC:
                        this["VoltageCtrl"].SetDescription(Resources.Translation.Strings.HelpVoltageCtrlDC);
                        break;
                    case RaltaLia.LVDacEms.LVEmsCommon.LVEms8960.PowerSupplyType.DC_AC:
                        this["CurrentCtrl"].SetDescription(Resources.Translation.Strings.HelpCurrentCtrlDC);
                        break;
                    case RaltaLia.LVDacEms.LVEmsCommon.LVEms8960.PowerSupplyType.DC_Only:
                        this["VoltageCtrl"].SetDescription(Resources.Translation.Strings.HelpVoltageCtrlAC);
                        break;
                    // The 50/60 Hz source mode and the power-network mode fall through to the same
                    // VoltageCtrl text.
                    case RaltaLia.LVDacEms.LVEmsCommon.LVEms8960.PowerSupplyType.AC_Source_50_60:
                    case RaltaLia.LVDacEms.LVEmsCommon.LVEms8960.PowerSupplyType.AC_Power_Network:
                        this["VoltageCtrl"].SetDescription(Resources.Translation.Strings.HelpVoltageCtrlAC5060);
                        break;
                    // The five charge modes share one override, and it touches only the thermistor
                    // entry.
                    case RaltaLia.LVDacEms.LVEmsCommon.LVEms8960.PowerSupplyType.Constant_Voltage:
                    case RaltaLia.LVDacEms.LVEmsCommon.LVEms8960.PowerSupplyType.Taper_Current:
                    case RaltaLia.LVDacEms.LVEmsCommon.LVEms8960.PowerSupplyType.DeltaV:
                    case RaltaLia.LVDacEms.LVEmsCommon.LVEms8960.PowerSupplyType.DeltaT_DeltaTdT:
                    case RaltaLia.LVDacEms.LVEmsCommon.LVEms8960.PowerSupplyType.Trickle_Step_Current:
                        this["ThermistorType"].SetDescription(Resources.Translation.Strings.HelpThermistorBatterie);
                        break;
                    // Float, Flooded, Discharge, La_Verde and any other value without a case keep
                    // every default text.
                    default:
                        break;
                }
            }

        }

        /// <summary>
        /// Sets ReadOnly to the value of start on the parameter entries of the selected modes: true
        /// locks them and false unlocks them. Only the entries of the current PSType and LdType are
        /// touched, so the same types must still be selected when unlocking. Entries of other modes
        /// keep whatever ReadOnly state they already had.
        /// </summary>
        private void Start(bool start)
        {
            // Each charge mode lists its own entries, and Trickle_Step_Current covers all six of
            // its step values. AC_DC and the other modes without a case change nothing in this
            // switch.
            switch (PSType)
            {
                case PowerSupplyType.Float:
                    this["FloFloatVoltage"].ReadOnly = start;
                    break;
                case PowerSupplyType.Flooded:
                    this["FlaMaxCurrent"].ReadOnly = start;
                    this["FlaGassingVoltage"].ReadOnly = start;
                    this["FlaCCurrent"].ReadOnly = start;
                    this["FlaFloatVoltage"].ReadOnly = start;
                    break;
                case PowerSupplyType.Constant_Voltage:
                    this["CvCurrent"].ReadOnly = start;
                    this["CvCutOffVoltage"].ReadOnly = start;
                    this["CvTco"].ReadOnly = start;
                    break;
                case PowerSupplyType.Taper_Current:
                    this["TcCurrent"].ReadOnly = start;
                    this["TcTimeLimit"].ReadOnly = start;
                    this["TcTco"].ReadOnly = start;
                    break;
                case PowerSupplyType.DeltaV:
                    this["DVCurrent"].ReadOnly = start;
                    this["DVDV"].ReadOnly = start;
                    this["DVTco"].ReadOnly = start;
                    break;
                case PowerSupplyType.DeltaT_DeltaTdT:
                    this["DTCurrent"].ReadOnly = start;
                    this["DTdTdt"].ReadOnly = start;
                    this["DTTco"].ReadOnly = start;
                    break;
                case PowerSupplyType.Trickle_Step_Current:
                    this["TscStep1Current"].ReadOnly = start;
                    this["TscStep1dTdt"].ReadOnly = start;
                    this["TscStep2Current"].ReadOnly = start;
                    this["TscStep2Duration"].ReadOnly = start;
                    this["TscStep3Current"].ReadOnly = start;
                    this["TscTco"].ReadOnly = start;
                    break;
                case PowerSupplyType.Discharge:
                    this["DisCurrent"].ReadOnly = start;
                    this["DisDuration"].ReadOnly = start;
                    break;
                // La_Verde covers only the series and parallel panel counts.
                case PowerSupplyType.La_Verde:
                    this["SpeNbrInSeries"].ReadOnly = start;
                    this["SpeNbrInParallel"].ReadOnly = start;
                    break;
            }

            // Load-side groups follow the same pattern. Load types without a case here, such as
            // Wind_Turbine and Four_Quadrant, change no entry in this switch.
            switch (LdType)
            {
                case LoadType.Mechanical_Load:
                    this["MlType"].ReadOnly = start;
                    this["MlInertia"].ReadOnly = start;
                    this["MlFrictionTorque"].ReadOnly = start;
                    break;
                case LoadType.Speed_Step:
                    this["SsStartSpeed"].ReadOnly = start;
                    this["SsFinishSpeed"].ReadOnly = start;
                    this["SsStepNumber"].ReadOnly = start;
                    this["SsStepTime"].ReadOnly = start;
                    break;
                case LoadType.Torque_Step:
                    this["TsStartTorque"].ReadOnly = start;
                    this["TsFinishTorque"].ReadOnly = start;
                    this["TsStepNumber"].ReadOnly = start;
                    this["TsStepTime"].ReadOnly = start;
                    break;
            }

            // The pulley ratio applies to every load type except the two turbines. For example,
            // with LdType Speed_Step, Start(true) locks the four Ss entries and PRatio, while with
            // Wind_Turbine this method locks neither PRatio nor any Wt entry.
            if ((LdType != LoadType.Wind_Turbine) && (LdType != LoadType.Hydraulic_Turbine))
            {
                this["PRatio"].ReadOnly = start;
            }

        }
    }
}
