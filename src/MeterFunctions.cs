using RaltaLia.Instruments.RalneVan.Resources.Translation;
using RaltaLia.Windows.Forms;
namespace RaltaLia.Instruments.RalneVan
{
  #region LV8960VoltageFunction

  /// <summary>
  /// LVMeterFunction that contains the functions for the Voltage Meter.
  /// </summary>
  public class LV8960VoltageFunction : LVMeterFunction
  {
    /// <summary>
    /// Constructor: Intializes function to Voltage, and mode set to Continous.
    /// </summary>
    public LV8960VoltageFunction() : base()
    {
      // Registers the voltage mode as function 0, under the label "E".
      AddFunction("E", 0, new MeterModeVoltage());
      // Selects the function just added, which is the only one this meter has.
      CurrentFunctionIndex = 0;
    }
  }
  #endregion LV8960VoltageFunction

  #region LV8960CurrentFunction

  /// <summary>
  /// LVMeterFunction that contains the functions for the Current Meter.
  /// </summary>
  public class LV8960CurrentFunction : LVMeterFunction
  {
    /// <summary>
    /// Constructor: Intializes function to Current, and mode set to Continous.
    /// </summary>
    public LV8960CurrentFunction() : base()
    {
      // Current is labelled "I". Its mode lists amperes, with a 5 A full scale for PS.
      AddFunction("I", 0, new MeterModeCurrent());
      CurrentFunctionIndex = 0;
    }
  }
  #endregion LV8960CurrentFunction

  #region LV8960PowerFunction

  /// <summary>
  /// LVMeterFunction that contains the functions for the Power Meter.
  /// </summary>
  public class LV8960PowerFunction : LVMeterFunction
  {
    /// <summary>
    /// Constructor: Intializes function to Power, and mode set to Continous.
    /// </summary>
    public LV8960PowerFunction() : base()
    {
      // This overload reports watts, with a 1000 W full scale.
      AddFunction("P", 0, new MeterModePower());
      CurrentFunctionIndex = 0;
    }
    /// <summary>
    /// Constructor: Intializes function to Power, and mode set to Continous.
    /// </summary>
    public LV8960PowerFunction(int units) : base()
    {
      // This overload selects the horsepower units instead, with a 2 hp full scale.
      AddFunction("P", 0, new MeterModePower(units));
      CurrentFunctionIndex = 0;
    }
  }
  #endregion LV8960PowerFunction

  #region LV8960EnergyFunction

  /// <summary>
  /// LVMeterFunction that contains the functions for the Energy Meter.
  /// </summary>
  public class LV8960EnergyFunction : LVMeterFunction
  {
    /// <summary>
    /// Constructor: Intializes function to Energy, and mode set to Continous.
    /// </summary>
    public LV8960EnergyFunction() : base()
    {
      // Energy is labelled "W". Its mode is the only one that carries a name, the Reset string.
      AddFunction("W", 0, new MeterModeEnergy());
      CurrentFunctionIndex = 0;
    }
  }
  #endregion LV8960EnergyFunction

  #region LV8960TemperatureFunction

  /// <summary>
  /// LVMeterFunction that contains the functions for the Temperature Meter.
  /// </summary>
  public class LV8960TemperatureFunction : LVMeterFunction
  {
    /// <summary>
    /// Constructor: Intializes function to Temperature, and mode set to Continous.
    /// </summary>
    public LV8960TemperatureFunction() : base()
    {
      // This overload gives temperature in ˚C, with 100 as the full scale.
      AddFunction("T", 0, new MeterModeTemperature());
      CurrentFunctionIndex = 0;
    }
    /// <summary>
    /// Constructor: Intializes function to Temperature, and mode set to Continous.
    /// </summary>
    public LV8960TemperatureFunction(int units) : base()
    {
      // This overload selects ˚F, with 200 as the full scale.
      AddFunction("T", 0, new MeterModeTemperature(units));
      CurrentFunctionIndex = 0;
    }
  }
  #endregion 
  #region LV8960TorqueFunction

  /// <summary>
  /// LVMeterFunction that contains the functions for the Torque Meter.
  /// </summary>
  public class LV8960TorqueFunction : LVMeterFunction
  {
    /// <summary>
    /// Constructor: Intializes function to Torque, and mode set to Continous.
    /// </summary>
    public LV8960TorqueFunction() : base()
    {
      // This overload gives torque in N•m, with 5 as the full scale.
      AddFunction("T", 0, new MeterModeTorque());
      CurrentFunctionIndex = 0;
    }
    /// <summary>
    /// Constructor: Intializes function to Torque, and mode set to Continous.
    /// </summary>
    public LV8960TorqueFunction(int units) : base()
    {
      // This overload selects lbf•in, with 30 as the full scale.
      AddFunction("T", 0, new MeterModeTorque(units));
      CurrentFunctionIndex = 0;
    }
  }
  #endregion 
  #region LV8960SpeedFunction

  /// <summary>
  /// LVMeterFunction that contains the functions for the Speed Meter.
  /// </summary>
  public class LV8960SpeedFunction : LVMeterFunction
  {
    /// <summary>
    /// Constructor: Intializes function to Speed, and mode set to Continous.
    /// </summary>
    public LV8960SpeedFunction() : base()
    {
      // Speed is read in r/min, with 5000 as the full scale.
      AddFunction("N", 0, new MeterModeSpeed());
      CurrentFunctionIndex = 0;
    }
  }
  #endregion 
  #region LV8960VanePositionFunction

  /// <summary>
  /// LVMeterFunction that contains the functions for the Vane Position Meter.
  /// </summary>
  public class LV8960VanePositionFunction : LVMeterFunction
  {
    /// <summary>
    /// Constructor: Intializes function to Vane Position, and mode set to Continous.
    /// </summary>
    public LV8960VanePositionFunction() : base()
    {
      // Vane position is read in %, and neither entry gives a full-scale value.
      AddFunction("N", 0, new MeterModeVanePos());
      CurrentFunctionIndex = 0;
    }
  }
  #endregion
}
