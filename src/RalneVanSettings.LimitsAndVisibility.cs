/*
 * Keeps the instrument's settings consistent with the chosen power supply, load module and pulley
 * ratio, and ramps the solar irradiance sent to the emulator. UpdateMaxAndMin rewrites the Bottom
 * and Up bounds of the one speed or torque setting tied to the current load type, and pulls its
 * value back inside them. UpdateVisibility recomputes which settings and control selectors are
 * shown, from loadSwitch, PSType, LdType and the control modes. MaskSettings hides that same set
 * of settings in one pass. OnIrradianceTick is a timer handler that moves an intermediate
 * irradiance toward speIrradiance in fixed steps, pushing each step to the acquisition controller
 * until the target is reached.
 */
using System;
using RaltaLia.Settings;
using RaltaLia.Localization;
using RaltaLia.LVDacEms.LVEmsCommon;
using static RaltaLia.LVDacEms.LVEmsCommon.LVEms8960;
using RaltaLia.AcqInterfaces;
using System.Windows.Forms;

namespace RaltaLia.Instruments.RalneVan
{
    public partial class RalneVanSettings : Setting
    {
        /// <summary>
        /// Three inputs are read here: units, for torque scaling; the PRatio setting, which picks
        /// the set of limit constants; and LdType, which picks the single setting touched. Only the
        /// setting tied to the current load type gets new bounds, and the other speed and torque
        /// settings keep whatever bounds they had. A change of PRatio, units or load type therefore
        /// needs another call before the bounds follow it. Load types with no case below leave
        /// every bound untouched.
        /// </summary>
        private void UpdateMaxAndMin()
        {
            // Updates maximum and minimum mechanical values according to current type of pulley ratio.
            float torqueCoef = 1;
            // Torque limits in imperial units (codes other than 0 and 1, as in Write) are scaled by
            // this factor; speed limits are never scaled. With PR_24_24 in imperial units, the
            // torque ceiling becomes 3.0 * 8.850744 = 26.552232 lbf·in.
            if (this.units != 0 && this.units != 1)
            {
                torqueCoef = 8.850744F;
            }

            // The 24:12 limits are the starting values, so a PRatio value matched by none of the
            // cases still yields a full set of limits; the PR_24_12 case below therefore repeats
            // these defaults.
            float maxTorque = T_MAX_24_12;
            float minTorque = T_MIN_24_12;
            float maxSpeed = SPEED_MAX_24_12;
            float minSpeed = SPEED_MIN_24_12;
            // An enum cast does not reject undefined values; any such value falls through every
            // case and keeps the 24:12 defaults.
            switch ((PulleyRatio)this["PRatio"].Value)
            {
                case PulleyRatio.PR_24_12:
                    maxTorque = T_MAX_24_12;
                    minTorque = T_MIN_24_12;
                    maxSpeed = SPEED_MAX_24_12;
                    minSpeed = SPEED_MIN_24_12;
                    break;
                case PulleyRatio.PR_24_24:
                    maxTorque = T_MAX_24_24;
                    minTorque = T_MIN_24_24;
                    maxSpeed = SPEED_MAX_24_24;
                    minSpeed = SPEED_MIN_24_24;
                    break;
                case PulleyRatio.PR_24_32:
                    maxTorque = T_MAX_24_32;
                    minTorque = T_MIN_24_32;
                    maxSpeed = SPEED_MAX_24_32;
                    minSpeed = SPEED_MIN_24_32;
                    break;
            }

            switch (this.LdType)
            {
                case LoadType.Quad:
                    // The range is zero to maxTorque * torqueCoef. A stored value above that
                    // product is replaced by the product itself.
                    this["TqTorque2Quad"].Bottom = 0.0F;
                    this["TqTorque2Quad"].Up = maxTorque * torqueCoef;
                    if ((float)this["TqTorque2Quad"].Value > (maxTorque * torqueCoef))
                    {
                        this["TqTorque2Quad"].Value = maxTorque * torqueCoef;
                    }
                    break;
                case LoadType.PMCW:
                    this["SpPrimeMoverCW"].Bottom = 0.0F;
                    // Speed limits use maxSpeed unscaled, whatever the unit system.
                    this["SpPrimeMoverCW"].Up = maxSpeed;
                    if ((float)this["SpPrimeMoverCW"].Value > maxSpeed)
                    {
                        this["SpPrimeMoverCW"].Value = maxSpeed;
                    }
                    break;
                case LoadType.PMCCW:
                    // Counter-clockwise settings take the mirrored range: the lower bound comes
                    // from the limit table and the upper bound is zero. The value check mirrors
                    // the clockwise case and compares against the lower bound.
                    this["SpPrimeMoverCCW"].Bottom = minSpeed;
                    this["SpPrimeMoverCCW"].Up = 0.0F;
                    if ((float)this["SpPrimeMoverCCW"].Value < minSpeed)
                    {
                        this["SpPrimeMoverCCW"].Value = minSpeed;
                    }
                    break;
                // Same bounds and clamp as PMCW, applied to the CS variant's own setting.
                case LoadType.CSPMCW:
                    this["SpCSPrimeMoverCW"].Bottom = 0.0F;
                    this["SpCSPrimeMoverCW"].Up = maxSpeed;
                    if ((float)this["SpCSPrimeMoverCW"].Value > maxSpeed)
                    {
                        this["SpCSPrimeMoverCW"].Value = maxSpeed;
                    }
                    break;
                case LoadType.CSPMCCW:
                    this["SpCSPrimeMoverCCW"].Bottom = minSpeed;
                    this["SpCSPrimeMoverCCW"].Up = 0.0F;
                    if ((float)this["SpCSPrimeMoverCCW"].Value < minSpeed)
                    {
                        this["SpCSPrimeMoverCCW"].Value = minSpeed;
                    }
                    break;
                case LoadType.QuadSpeed:
                    // The four-quadrant speed spans both directions, so both edges are written and
                    // both are enforced: a value above maxSpeed is lowered first, then a value
                    // below minSpeed is raised. Bottom takes minSpeed here rather than zero,
                    // unlike the single-direction cases.
                    this["SpSpeed4Quad"].Up = maxSpeed;
                    if ((float)this["SpSpeed4Quad"].Value > maxSpeed)
                    {
                        this["SpSpeed4Quad"].Value = maxSpeed;
                    }
                    this["SpSpeed4Quad"].Bottom = minSpeed;
                    if ((float)this["SpSpeed4Quad"].Value < minSpeed)
                    {
                        this["SpSpeed4Quad"].Value = minSpeed;
                    }
                    break;
                case LoadType.CTPMCW:
                    // Torque counterpart of PMCW; the ceiling is scaled by torqueCoef like the
                    // Quad torque case.
                    this["TqCTPrimeMoverCW"].Bottom = 0.0F;
                    this["TqCTPrimeMoverCW"].Up = maxTorque * torqueCoef;
                    if ((float)this["TqCTPrimeMoverCW"].Value > (maxTorque * torqueCoef))
                    {
                        this["TqCTPrimeMoverCW"].Value = maxTorque * torqueCoef;
                    }
                    break;
                case LoadType.CTPMCCW:
                    // The floor is minTorque scaled by the same coefficient, so in imperial units
                    // both the bound and any clamped value are in the scaled unit.
                    this["TqCTPrimeMoverCCW"].Bottom = minTorque * torqueCoef;
                    this["TqCTPrimeMoverCCW"].Up = 0.0F;
                    if ((float)this["TqCTPrimeMoverCCW"].Value < (minTorque * torqueCoef))
                    {
                        this["TqCTPrimeMoverCCW"].Value = minTorque * torqueCoef;
                    }
                    break;
            }
        }

        /// <summary>
        /// Results depend only on loadSwitch, PSType, LdType, mlType, WtType and the control-mode
        /// properties. Every flag handled here is assigned outright rather than toggled, so the
        /// method can be called any number of times and the last call wins. When loadSwitch is
        /// false only power supply settings can show, and when it is true only load module settings
        /// can, apart from OpStatus and ThermistorType.
        /// </summary>
        private void UpdateVisibility()
        {

            // These two are set visible again because MaskSettings hides them; running this method
            // afterwards restores them.
            this["OpStatus"].Visible = true;
            this["ThermistorType"].Visible = true;

            // Updates the knob controls according to the power supply type and load module controls.
            this["VoltageCtrl"].Visible = false;
            this["CurrentCtrl"].Visible = false;
            this["SolarIrradianceCtrl"].Visible = false;

            // All seven control selectors are cleared first so that the switches below reopen one
            // of them or none. Without this, a selector shown for a previous power supply or load
            // type would stay visible.
            this["TorqueCtrl"].Visible = false;
            this["SpeedCtrl"].Visible = false;
            this["WindCtrl"].Visible = false;
            this["VaneCtrl"].Visible = false;

            // loadSwitch picks which module's controls are offered: false selects the power supply
            // branch, true the load module branch.
            if (!this.loadSwitch)
            {
                switch (this.PSType)
                {
                    // Only these fixed-form voltage sources get the voltage selector; ACPSVariable
                    // and the battery charger types have no case and so show no selector.
                    case PowerSupplyType.DCPSVariable:
                    case PowerSupplyType.DCPSPositive:
                    case PowerSupplyType.DCPSNegative:
                    case PowerSupplyType.ACPSFixed:
                    case PowerSupplyType.ACPSSixtyHz:
                        this["VoltageCtrl"].Visible = true;
                        break;
                    case PowerSupplyType.DCPSCurrent:
                    case PowerSupplyType.DCPSCurrentPositive:
                    case PowerSupplyType.DCPSCurrentNegative:
                        this["CurrentCtrl"].Visible = true;
                        break;
                    case PowerSupplyType.SolarPowerEmulator:
                        this["SolarIrradianceCtrl"].Visible = true;
                        break;
                    default:
                        break;
                }
            }
            else
            {
                switch (this.LdType)
                {
                    // Torque-driven load types share the torque selector and speed-driven ones the
                    // speed selector. MechanicalLoad, SpeedStep, TorqueStep and Bicycle have no
                    // case and show none.
                    case LoadType.Quad:
                    case LoadType.CTPMCCW:
                    case LoadType.CTPMCW:
                        this["TorqueCtrl"].Visible = true;
                        break;
                    case LoadType.PMCCW:
                    case LoadType.PMCW:
                    case LoadType.CSPMCCW:
                    case LoadType.CSPMCW:
                    case LoadType.QuadSpeed:
                        this["SpeedCtrl"].Visible = true;
                        break;
                    case LoadType.WindTurbine:
                        this["WindCtrl"].Visible = true;
                        break;
                    case LoadType.HountingTopHorizontal:
                        this["VaneCtrl"].Visible = true;
                        break;
                }
            }

            // Updates the setting visibilities according to the power supply type and load module controls.
            this["Voltage"].Visible = (!this.loadSwitch) && this.PSType == PowerSupplyType.DCPSVariable &&
                this.VoltageCtrl == KnobControl.Virtual;
            // Each voltage or current value shows only in power supply mode, only for its own
            // PSType, and only while its matching control is set to Virtual. With any other
            // control mode the value stays hidden.
            this["VoltagePlus"].Visible = (!this.loadSwitch) && this.PSType == PowerSupplyType.DCPSPositive &&
                this.VoltageCtrl == KnobControl.Virtual;
            this["VoltageNeg"].Visible = (!this.loadSwitch) && this.PSType == PowerSupplyType.DCPSNegative &&
                this.VoltageCtrl == KnobControl.Virtual;
            this["Current"].Visible = (!this.loadSwitch) && this.PSType == PowerSupplyType.DCPSCurrent &&
                this.CurrentCtrl == KnobControl.Virtual;
            this["CurrentPlus"].Visible = (!this.loadSwitch) && this.PSType == PowerSupplyType.DCPSCurrentPositive &&
                this.CurrentCtrl == KnobControl.Virtual;
            this["CurrentNeg"].Visible = (!this.loadSwitch) && this.PSType == PowerSupplyType.DCPSCurrentNegative &&
                this.CurrentCtrl == KnobControl.Virtual;

            // For ACPSVariable, frequency and offset show whenever power supply mode is on, while
            // the amplitude also needs the voltage control set to Virtual.
            this["ACSourceVoltage"].Visible = (!this.loadSwitch) && this.PSType == PowerSupplyType.ACPSVariable
                && this.VoltageCtrl == KnobControl.Virtual;
            this["ACSourceFrequency"].Visible = (!this.loadSwitch) && this.PSType == PowerSupplyType.ACPSVariable;
            this["ACSourceOffset"].Visible = (!this.loadSwitch) && this.PSType == PowerSupplyType.ACPSVariable;
            this["ACSource50HzVoltage"].Visible = (!this.loadSwitch) && this.PSType == PowerSupplyType.ACPSFixed
                && this.VoltageCtrl == KnobControl.Virtual;
            this["ACSource60HzVoltage"].Visible = (!this.loadSwitch) && this.PSType == PowerSupplyType.ACPSSixtyHz
                && this.VoltageCtrl == KnobControl.Virtual;

            // Charger parameters carry no control-mode term: each group appears whenever its
            // charger type is selected in power supply mode.
            this["FloFloatVoltage"].Visible = (!this.loadSwitch) && this.PSType == PowerSupplyType.FloatingVoltageCharger;
            this["FlaMaxCurrent"].Visible = (!this.loadSwitch) && this.PSType == PowerSupplyType.FlaBatteryCharger;
            this["FlaGassingVoltage"].Visible = (!this.loadSwitch) && this.PSType == PowerSupplyType.FlaBatteryCharger;
            this["FlaCCurrent"].Visible = (!this.loadSwitch) && this.PSType == PowerSupplyType.FlaBatteryCharger;
            this["FlaFloatVoltage"].Visible = (!this.loadSwitch) && this.PSType == PowerSupplyType.FlaBatteryCharger;
            this["CvCurrent"].Visible = (!this.loadSwitch) && this.PSType == PowerSupplyType.CvBatteryCharger;
            this["CvCutOffVoltage"].Visible = (!this.loadSwitch) && this.PSType == PowerSupplyType.CvBatteryCharger;
            this["CvTco"].Visible = (!this.loadSwitch) && this.PSType == PowerSupplyType.CvBatteryCharger;
            this["TcCurrent"].Visible = (!this.loadSwitch) && this.PSType == PowerSupplyType.TcBatteryCharger;
            this["TcTimeLimit"].Visible = (!this.loadSwitch) && this.PSType == PowerSupplyType.TcBatteryCharger;
            this["TcTco"].Visible = (!this.loadSwitch) && this.PSType == PowerSupplyType.TcBatteryCharger;
            this["DVCurrent"].Visible = (!this.loadSwitch) && this.PSType == PowerSupplyType.DvBatteryCharger;
            this["DVDV"].Visible = (!this.loadSwitch) && this.PSType == PowerSupplyType.DvBatteryCharger;
            this["DVTco"].Visible = (!this.loadSwitch) && this.PSType == PowerSupplyType.DvBatteryCharger;
            this["DTCurrent"].Visible = (!this.loadSwitch) && this.PSType == PowerSupplyType.DTBatteryCharger;
            this["DTdTdt"].Visible = (!this.loadSwitch) && this.PSType == PowerSupplyType.DTBatteryCharger;
            this["DTTco"].Visible = (!this.loadSwitch) && this.PSType == PowerSupplyType.DTBatteryCharger;

            // The three-step charger shows its cut-off and all three steps together; no step is
            // shown without the others.
            this["TscTco"].Visible = (!this.loadSwitch) && this.PSType == PowerSupplyType.TscBatteryCharger;
            this["TscStep1Current"].Visible = (!this.loadSwitch) && this.PSType == PowerSupplyType.TscBatteryCharger;
            this["TscStep1dTdt"].Visible = (!this.loadSwitch) && this.PSType == PowerSupplyType.TscBatteryCharger;
            this["TscStep2Current"].Visible = (!this.loadSwitch) && this.PSType == PowerSupplyType.TscBatteryCharger;
            this["TscStep2Duration"].Visible = (!this.loadSwitch) && this.PSType == PowerSupplyType.TscBatteryCharger;
            this["TscStep3Current"].Visible = (!this.loadSwitch) && this.PSType == PowerSupplyType.TscBatteryCharger;

            this["DisCurrent"].Visible = (!this.loadSwitch) && this.PSType == PowerSupplyType.DischargeOnlyBatteryCharger;
            this["DisDuration"].Visible = (!this.loadSwitch) && this.PSType == PowerSupplyType.DischargeOnlyBatteryCharger;
            this["DisCutOffVoltage"].Visible = (!this.loadSwitch) && this.PSType == PowerSupplyType.DischargeOnlyBatteryCharger;

            // Only irradiance follows the slider mode; the series and parallel counts show for any
            // solar emulator selection.
            this["SpeIrradiance"].Visible = (!this.loadSwitch) && this.PSType == PowerSupplyType.SolarPowerEmulator
                && this.SolarIrradianceCtrl == SliderControl.Virtual;
            this["SpeNbrInSeries"].Visible = (!this.loadSwitch) && this.PSType == PowerSupplyType.SolarPowerEmulator;
            this["SpeNbrInParallel"].Visible = (!this.loadSwitch) && this.PSType == PowerSupplyType.SolarPowerEmulator;

            // Updates the setting visibilities according to the load module type and load module controls.
            this["TqTorque2Quad"].Visible = this.loadSwitch && this.LdType == LoadType.Quad && this.TorqueCtrl == KnobControl.Virtual;
            // Speed and torque values match the selector choice in the switch above: each needs
            // load mode, its exact LdType and the matching control in Virtual mode.
            this["SpPrimeMoverCW"].Visible = this.loadSwitch && this.LdType == LoadType.PMCW && this.SpeedCtrl == KnobControl.Virtual;
            this["SpPrimeMoverCCW"].Visible = this.loadSwitch && this.LdType == LoadType.PMCCW && this.SpeedCtrl == KnobControl.Virtual;
            this["SpCSPrimeMoverCW"].Visible = this.loadSwitch && this.LdType == LoadType.CSPMCW && this.SpeedCtrl == KnobControl.Virtual;
            this["SpCSPrimeMoverCCW"].Visible = this.loadSwitch && this.LdType == LoadType.CSPMCCW && this.SpeedCtrl == KnobControl.Virtual;
            this["SpSpeed4Quad"].Visible = this.loadSwitch && this.LdType == LoadType.QuadSpeed && this.SpeedCtrl == KnobControl.Virtual;
            this["TqCTPrimeMoverCW"].Visible = this.loadSwitch && this.LdType == LoadType.CTPMCW && this.TorqueCtrl == KnobControl.Virtual;
            this["TqCTPrimeMoverCCW"].Visible = this.loadSwitch && this.LdType == LoadType.CTPMCCW && this.TorqueCtrl == KnobControl.Virtual;

            this["MlType"].Visible = this.loadSwitch && this.LdType == LoadType.MechanicalLoad;
            this["MlInertia"].Visible = this.loadSwitch && this.LdType == LoadType.MechanicalLoad;
            // Friction torque is offered only for the three mechanical load kinds tested here;
            // other MlType choices hide it while the type and inertia stay visible.
            this["MlFrictionTorque"].Visible = this.loadSwitch && this.LdType == LoadType.MechanicalLoad && (this.mlType == MechanicalLoadType.CurveType ||
                this.mlType == MechanicalLoadType.MachineType || this.mlType == MechanicalLoadType.VistLongType);

            // Step profiles show all four parameters as a group for their own load type.
            this["SsStartSpeed"].Visible = this.loadSwitch && this.LdType == LoadType.SpeedStep;
            this["SsFinishSpeed"].Visible = this.loadSwitch && this.LdType == LoadType.SpeedStep;
            this["SsStepNumber"].Visible = this.loadSwitch && this.LdType == LoadType.SpeedStep;
            this["SsStepTime"].Visible = this.loadSwitch && this.LdType == LoadType.SpeedStep;

            this["TsStartTorque"].Visible = this.loadSwitch && this.LdType == LoadType.TorqueStep;
            this["TsFinishTorque"].Visible = this.loadSwitch && this.LdType == LoadType.TorqueStep;
            this["TsStepNumber"].Visible = this.loadSwitch && this.LdType == LoadType.TorqueStep;
            this["TsStepTime"].Visible = this.loadSwitch && this.LdType == LoadType.TorqueStep;

            this["WtType"].Visible = this.loadSwitch && this.LdType == LoadType.WindTurbine;
            // Wind speed follows the wind slider mode, while inertia and gear ratio are hidden
            // when the turbine type is ProfileAtControlTab.
            this["WtWindSpeed"].Visible = this.loadSwitch && this.LdType == LoadType.WindTurbine && this.WindCtrl == SliderControl.Virtual;
            this["WtAirDensity"].Visible = this.loadSwitch && this.LdType == LoadType.WindTurbine;
            this["WtInertia"].Visible = this.loadSwitch && this.LdType == LoadType.WindTurbine && this.WtType != WindTurbineType.ProfileAtControlTab;
            this["WtGearRatio"].Visible = this.loadSwitch && this.LdType == LoadType.WindTurbine && this.WtType != WindTurbineType.ProfileAtControlTab;

            // RecordData is shared by both step profiles and hidden for every other load type.
            this["RecordData"].Visible = this.loadSwitch && (this.LdType == LoadType.SpeedStep || this.LdType == LoadType.TorqueStep);

            // The pulley ratio shows for every load type once load mode is on, including types
            // whose limits UpdateMaxAndMin does not adjust.
            this["PRatio"].Visible = this.loadSwitch;

            this["HtType"].Visible = loadSwitch && this.LdType == LoadType.HountingTopHorizontal;
            this["HtVaneSpeedMax"].Visible = loadSwitch && this.LdType == LoadType.HountingTopHorizontal;
            this["HtInertia"].Visible = this.loadSwitch && this.LdType == LoadType.HountingTopHorizontal;
			
			// All ten bicycle parameters share one condition, so they appear and disappear
			// together.
			this["BiMass"].Visible = this.loadSwitch && this.LdType == LoadType.Bicycle;
			this["BiWheelDiam"].Visible = this.loadSwitch && this.LdType == LoadType.Bicycle;
			this["BiCoeffRoll"].Visible = this.loadSwitch && this.LdType == LoadType.Bicycle;
			this["BiGearRatio"].Visible = this.loadSwitch && this.LdType == LoadType.Bicycle;
			this["BiArea"].Visible = this.loadSwitch && this.LdType == LoadType.Bicycle;
			this["BiDrag"].Visible = this.loadSwitch && this.LdType == LoadType.Bicycle;
			this["BiAirDensity"].Visible = this.loadSwitch && this.LdType == LoadType.Bicycle;
			this["BiWindSpeed"].Visible = this.loadSwitch && this.LdType == LoadType.Bicycle;
			this["BiRoadGrade"].Visible = this.loadSwitch && this.LdType == LoadType.Bicycle;
			this["BiPowerRider"].Visible = this.loadSwitch && this.LdType == LoadType.Bicycle;
		}

        /// <summary>
        /// Hides every setting that UpdateVisibility assigns, including the two it always shows and
        /// all control selectors, so nothing in this group stays visible. A later UpdateVisibility
        /// call recomputes every one of these flags and so undoes the mask. A setting added to
        /// UpdateVisibility needs a matching line here, or it stays visible while the rest are
        /// masked.
        /// </summary>
        private void MaskSettings()
        {
            // Masks settings which are not handled by the model.
            this["ThermistorType"].Visible = false;
            // OpStatus and ThermistorType are hidden here even though UpdateVisibility always sets
            // them visible.
            this["OpStatus"].Visible = false;

            // PS knob control settings.
            this["VoltageCtrl"].Visible = false;
            this["CurrentCtrl"].Visible = false;
            this["SolarIrradianceCtrl"].Visible = false;

            // LM knob control settings.
            this["TorqueCtrl"].Visible = false;
            this["SpeedCtrl"].Visible = false;
            this["WindCtrl"].Visible = false;
            this["VaneCtrl"].Visible = false;

            // PS mask settings.
            this["Voltage"].Visible = false;
            this["VoltagePlus"].Visible = false;
            this["VoltageNeg"].Visible = false;
            this["Current"].Visible = false;
            this["CurrentPlus"].Visible = false;
            this["CurrentNeg"].Visible = false;
            this["ACSourceVoltage"].Visible = false;
            this["ACSourceFrequency"].Visible = false;
            this["ACSourceOffset"].Visible = false;
            this["ACSource50HzVoltage"].Visible = false;
            this["ACSource60HzVoltage"].Visible = false;
            this["FloFloatVoltage"].Visible = false;
            this["FlaMaxCurrent"].Visible = false;
            this["FlaGassingVoltage"].Visible = false;
            this["FlaCCurrent"].Visible = false;
            this["FlaFloatVoltage"].Visible = false;
            this["CvCurrent"].Visible = false;
            this["CvCutOffVoltage"].Visible = false;
            this["CvTco"].Visible = false;
            this["TcCurrent"].Visible = false;
            this["TcTimeLimit"].Visible = false;
            this["TcTco"].Visible = false;
            this["DVCurrent"].Visible = false;
            this["DVDV"].Visible = false;
            this["DVTco"].Visible = false;
            this["DTCurrent"].Visible = false;
            this["DTdTdt"].Visible = false;
            this["DTTco"].Visible = false;
            this["TscTco"].Visible = false;
            this["TscStep1Current"].Visible = false;
            this["TscStep1dTdt"].Visible = false;
            this["TscStep2Current"].Visible = false;
            this["TscStep2Duration"].Visible = false;
            this["TscStep3Current"].Visible = false;
            this["DisCurrent"].Visible = false;
            this["DisDuration"].Visible = false;
            this["DisCutOffVoltage"].Visible = false;
            this["SpeIrradiance"].Visible = false;
            this["SpeNbrInSeries"].Visible = false;
            this["SpeNbrInParallel"].Visible = false;

            // LM mask settings.
            this["TqTorque2Quad"].Visible = false;
            this["SpPrimeMoverCW"].Visible = false;
            this["SpPrimeMoverCCW"].Visible = false;
            this["SpCSPrimeMoverCW"].Visible = false;
            this["SpCSPrimeMoverCCW"].Visible = false;
            this["SpSpeed4Quad"].Visible = false;
            this["TqCTPrimeMoverCW"].Visible = false;
            this["TqCTPrimeMoverCCW"].Visible = false;
            this["MlType"].Visible = false;
            this["MlInertia"].Visible = false;
            this["MlFrictionTorque"].Visible = false;
            this["SsStartSpeed"].Visible = false;
            this["SsFinishSpeed"].Visible = false;
            this["SsStepNumber"].Visible = false;
            this["SsStepTime"].Visible = false;
            this["TsStartTorque"].Visible = false;
            this["TsFinishTorque"].Visible = false;
            this["TsStepNumber"].Visible = false;
            this["TsStepTime"].Visible = false;
            this["WtType"].Visible = false;
            this["WtWindSpeed"].Visible = false;
            this["WtAirDensity"].Visible = false;
            this["WtInertia"].Visible = false;
            this["WtGearRatio"].Visible = false;
            this["RecordData"].Visible = false;

            // The pulley ratio selector is hidden together with the load module settings.
            this["PRatio"].Visible = false;

            this["HtType"].Visible = false;
            this["HtVaneSpeedMax"].Visible = false;
            this["HtInertia"].Visible = false;
			
			// The bicycle settings close the list, matching the last group in UpdateVisibility.
			this["BiMass"].Visible = false;
			this["BiWheelDiam"].Visible = false;
			this["BiCoeffRoll"].Visible = false;
			this["BiGearRatio"].Visible = false;
			this["BiArea"].Visible = false;
			this["BiDrag"].Visible = false;
			this["BiAirDensity"].Visible = false;
			this["BiWindSpeed"].Visible = false;
			this["BiRoadGrade"].Visible = false;
			this["BiPowerRider"].Visible = false;
		}

        /// <summary>
        /// Moves tempIrradiance one IRRADIANCE_STEP_MAX toward speIrradiance per tick and sends
        /// each intermediate value to the controller. Direction comes from the sign of
        /// speIrradiance minus lastIrradiance, where lastIrradiance is the last target reached. For
        /// example, with lastIrradiance 200, tempIrradiance at 200, a step of 100 and a target of
        /// 500, the ticks send 300, then 400, then 500. The third tick also records the target as
        /// reached and stops the timer; with a target of 450 the third tick sends 450 instead.
        /// </summary>
        private void OnIrradianceTick(object sender, EventArgs e)
        {
            // The controller is looked up on every tick from the application's acquisition
            // factory, using instance index 0. The explicit cast throws if the returned object
            // does not implement IEmsDaiController.
            IEmsDaiController iEmsDaiController = (IEmsDaiController)RalneVan.GetApp().Module.AcqFactory.GetMultiInstanceOf(typeof(IEmsDaiController), 0);

            // Math.Sign yields -1, 0 or 1, so the step carries the direction; when target and last
            // value are equal it adds nothing.
            tempIrradiance += Math.Sign(speIrradiance - lastIrradiance) * IRRADIANCE_STEP_MAX;
            // The stop test accepts reaching or passing the target, so a step that overshoots
            // still ends the ramp. When the target equals lastIrradiance one half always holds,
            // and the ramp ends on the first tick with tempIrradiance set straight to the target.
            if ((speIrradiance >= lastIrradiance && tempIrradiance >= speIrradiance) ||
                (speIrradiance <= lastIrradiance && tempIrradiance <= speIrradiance))
            {
                // Snapping keeps an overshoot value from being sent, and copying the target into
                // lastIrradiance gives the next ramp the reference that sets its direction.
                tempIrradiance = speIrradiance;
                lastIrradiance = speIrradiance;

                // Stopping the timer is what ends the ramp; the final value is still sent below on
                // this same tick.
                timerIrradiance.Stop();
            }

            // Each tick sends exactly one value, including the tick that stops the timer.
            iEmsDaiController.Set8960SpeIrradiance(tempIrradiance);
        }
    }
}
