using RaltaLia.Instruments.RalneVan.Resources.Translation;
using RaltaLia.Windows.Forms;

namespace RaltaLia.Instruments.RalneVan
{
            #region MeterModeNone

    /// <summary>
    /// Meter mode for None
    /// </summary>
    public class MeterModeNone : MeterMode 
    {
      /// <summary>
      /// Each mode class adds exactly one mode, built from its matching units class.
      /// </summary>
      public MeterModeNone() : base()
        {
           // InitMode is called here, after the base constructor has run.
           InitMode() ;
    	
        }
    	
        /// <summary>
        /// Intializes Mode.
        /// </summary>
        protected override void InitMode ()
        {
            // The mode name is empty, and the units class has empty unit names as well.
            base.AddMode ("", new MeterUnitsNone(), true) ;
        }
    }
    #endregion
    #region MeterModeVoltage

    /// <summary>
    /// Meter mode for Voltage
    /// </summary>
    public class MeterModeVoltage : MeterMode 
    {
      public MeterModeVoltage() : base()
        {
           InitMode() ;
    	
        }
    	
        /// <summary>
        /// Intializes Mode.
        /// </summary>
        protected override void InitMode ()
        {
            // The flag true is passed for every mode added in this file.
            base.AddMode ("", new MeterUnitsVoltage(), true) ;
        }
    }
    #endregion
    #region MeterModeCurrent

    /// <summary>
    /// Meter mode for Current
    /// </summary>
    public class MeterModeCurrent : MeterMode 
    {
      public MeterModeCurrent() : base()
        {
           InitMode() ;
    	
        }
    	
        /// <summary>
        /// Intializes Mode.
        /// </summary>
        protected override void InitMode ()
        {
            base.AddMode ("", new MeterUnitsCurrent(), true) ;
        }
    }
    #endregion
    #region MeterModePower

    /// <summary>
    /// Meter mode for Power
    /// </summary>
    public class MeterModePower : MeterMode 
    {
      /// <summary>
      /// The default constructor selects the watt units.
      /// </summary>
      public MeterModePower() : base()
        {
           InitMode() ;
    	
        }
    	
      /// <summary>
      /// The units argument goes to MeterUnitsPower, which then uses horsepower.
      /// </summary>
      public MeterModePower(int units)
        : base()
        {
           // This calls the int overload rather than the virtual InitMode, so the watt units are
           // not added.
           InitMode(units) ;
    	
        }
    	
        /// <summary>
        /// Intializes Mode.
        /// </summary>
        protected override void InitMode ()
        {
            base.AddMode ("", new MeterUnitsPower(), true) ;
        }
    	
        /// <summary>
        /// Intializes Mode.
        /// </summary>
        /// <param name="units"></param>
        protected void InitMode (int units)
        {
            // This is a new overload, not an override, so only the constructors of this class
            // reach it.
            base.AddMode ("", new MeterUnitsPower(units), true) ;
        }
    }
    #endregion MeterModePower
    #region MeterModeEnergy

    /// <summary>
    /// Meter mode for Energy
    /// </summary>
    public class MeterModeEnergy : MeterMode 
    {
      public MeterModeEnergy() : base()
        {
           InitMode() ;
    	
        }
    	
        /// <summary>
        /// Intializes Mode.
        /// </summary>
        protected override void InitMode ()
        {
            // This is the only mode here with a non-empty name, the translated Reset string.
            base.AddMode (Strings.Reset, new MeterUnitsEnergy(), true) ;
        }
    }
    #endregion 
    #region MeterModeTemperature

    /// <summary>
    /// Meter mode for Temperature
    /// </summary>
    public class MeterModeTemperature : MeterMode 
    {
      public MeterModeTemperature() : base()
        {
           InitMode() ;
    	
        }
    	
      /// <summary>
      /// Passes units on to MeterUnitsTemperature, which selects ˚F instead of ˚C.
      /// </summary>
      public MeterModeTemperature(int units)
        : base()
        {
           InitMode(units) ;
    	
        }
        /// <summary>
        /// Intializes Mode.
        /// </summary>
        protected override void InitMode ()
        {
            base.AddMode ("", new MeterUnitsTemperature(), true) ;
        }
    	
        /// <summary>
        /// Intializes Mode.
        /// </summary>
        /// <param name="units"></param>
        protected void InitMode (int units)
        {
            // This is an overload, not an override, so the ˚C units are never added alongside.
            base.AddMode ("", new MeterUnitsTemperature(units), true) ;
        }
    }
    #endregion
    #region MeterModeTorque

    /// <summary>
    /// Meter mode for Torque
    /// </summary>
    public class MeterModeTorque : MeterMode 
    {
      public MeterModeTorque() : base()
        {
           InitMode() ;
    	
        }
    	
      /// <summary>
      /// Passes units on to MeterUnitsTorque, which selects lbf•in instead of N•m.
      /// </summary>
      public MeterModeTorque(int units)
        : base()
        {
           InitMode(units) ;
    	
        }
    	
        /// <summary>
        /// Intializes Mode.
        /// </summary>
        protected override void InitMode ()
        {
            base.AddMode ("", new MeterUnitsTorque(), true) ;
        }
    	
        /// <summary>
        /// Intializes Mode.
        /// </summary>
        /// <param name="units"></param>
        protected void InitMode (int units)
        {
            // This is an overload, not an override, so the N•m units are never added alongside.
            base.AddMode ("", new MeterUnitsTorque(units), true) ;
        }
    }
    #endregion MeterModeTorque
    #region MeterModeSpeed

    /// <summary>
    /// Meter mode for Speed
    /// </summary>
    public class MeterModeSpeed : MeterMode 
    {
      public MeterModeSpeed() : base()
        {
           InitMode() ;
    	
        }
    	
        /// <summary>
        /// Intializes Mode.
        /// </summary>
        protected override void InitMode ()
        {
            // Speed has a single units set, r/min, and no overload for other units.
            base.AddMode ("", new MeterUnitsSpeed(), true) ;
        }
    }
    #endregion MeterModeSpeed
    #region MeterModeVanePos

    /// <summary>
    /// Meter mode for Vane Position
    /// </summary>
    public class MeterModeVanePos : MeterMode 
    {
      public MeterModeVanePos() : base()
        {
           InitMode() ;
    	
        }
    	
        /// <summary>
        /// Intializes Mode.
        /// </summary>
        protected override void InitMode ()
        {
            // Vane position has a single units set, percent.
            base.AddMode ("", new MeterUnitsVanePos(), true) ;
        }
    }
    #endregion MeterModeVanePos
}
