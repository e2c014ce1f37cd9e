using System;


using RaltaLia.Instruments.RalneVan.Resources.Translation;
using RaltaLia.Windows.Forms;

namespace RaltaLia.Instruments.RalneVan
{
  #region MeterUnitsNone

  /// <summary>
  /// Units with empty names and symbols, used by MeterModeNone.
  /// </summary>
  public class MeterUnitsNone : MeterUnits
  {
    public MeterUnitsNone() : base()
    {
      // Every units class adds two entries in the same order, LAB then PS. The first argument
      // holds the full-scale value.
      AddUnit("", "", DeviceType.LAB, true);
      AddUnit("", "", DeviceType.PS, true);
    }

    /// <summary>
    /// Converts value from the unit provided by unitFrom to the unit provided by unitTo.
    /// </summary>
    /// <param name="val">Value to convert.</param>
    /// <param name="unitFrom">Unit Index "from".</param>
    /// <param name="unitTo">Unit Index to convert to.</param>
    /// <returns>New value converted from intial value.</returns>
    public override double Convert(double val, int unitFrom, int unitTo)
    {
      throw new Exception("The method or operation is not implemented.");
    }
  }
  #endregion MeterUnitsNone

  #region MeterUnitsVoltage

  /// <summary>
  /// Voltage units use volts for both device types.
  /// </summary>
  public class MeterUnitsVoltage : MeterUnits
  {
    public MeterUnitsVoltage() : base()
    {
      // The LAB entry leaves the full-scale value empty in every class here.
      AddUnit("", "V", DeviceType.LAB, true);
      // The PS entry gives 200 V as the full scale.
      AddUnit("200", "V", DeviceType.PS, true);
    }

    /// <summary>
    /// Converts value from the unit provided by unitFrom to the unit provided by unitTo.
    /// </summary>
    /// <param name="val">Value to convert.</param>
    /// <param name="unitFrom">Unit Index "from".</param>
    /// <param name="unitTo">Unit Index to convert to.</param>
    /// <returns>New value converted from intial value.</returns>
    public override double Convert(double val, int unitFrom, int unitTo)
    {
      throw new Exception ("The method or operation is not implemented.");
    }
  }
  #endregion MeterUnitsVoltage

  #region MeterUnitsCurrent

  public class MeterUnitsCurrent : MeterUnits
  {
    public MeterUnitsCurrent():base()
    {
      // Current units use amperes for both device types.
      AddUnit("", "A", DeviceType.LAB, true);
      // The PS entry gives 5 A as the full scale.
      AddUnit("5", "A", DeviceType.PS, true);
    }

    /// <summary>
    /// Converts value from the unit provided by unitFrom to the unit provided by unitTo.
    /// </summary>
    /// <param name="val">Value to convert.</param>
    /// <param name="unitFrom">Unit Index "from".</param>
    /// <param name="unitTo">Unit Index to convert to.</param>
    /// <returns>New value converted from intial value.</returns>
    public override double Convert(double val, int unitFrom, int unitTo)
    {
      throw new Exception("The method or operation is not implemented.");
    }
  }
  #endregion MeterUnitsCurrent

  #region MeterUnitsPower

  public class MeterUnitsPower : MeterUnits
  {
    public MeterUnitsPower() : base()
    {
      // Watts, with the PS full scale at 1000 W.
      AddUnit("", "W", DeviceType.LAB, true);
      AddUnit("1000", "W", DeviceType.PS, true);
    }
    /// <summary>
    /// Horsepower version. For comparison, 1000 W is about 1.34 hp, while the full scale here is 2
    /// hp.
    /// </summary>
    public MeterUnitsPower(int units) : base()
    {
      AddUnit("", "hp", DeviceType.LAB, true);
      AddUnit("2", "hp", DeviceType.PS, true);
    }
    /// <summary>
    /// Converts value from the unit provided by unitFrom to the unit provided by unitTo.
    /// </summary>
    /// <param name="val">Value to convert.</param>
    /// <param name="unitFrom">Unit Index "from".</param>
    /// <param name="unitTo">Unit Index to convert to.</param>
    /// <returns>New value converted from intial value.</returns>
    public override double Convert(double val, int unitFrom, int unitTo)
    {
      throw new Exception("The method or operation is not implemented.");
    }
  }
  #endregion MeterUnitsPower

  #region MeterUnitsEnergy

  public class MeterUnitsEnergy : MeterUnits
  {
    public MeterUnitsEnergy() : base()
    {
      // Energy is in W•h, with the PS full scale at 1000 W•h.
      AddUnit("", "W•h", DeviceType.LAB, true);
      AddUnit("1000", "W•h", DeviceType.PS, true);
    }

    /// <summary>
    /// Converts value from the unit provided by unitFrom to the unit provided by unitTo.
    /// </summary>
    /// <param name="val">Value to convert.</param>
    /// <param name="unitFrom">Unit Index "from".</param>
    /// <param name="unitTo">Unit Index to convert to.</param>
    /// <returns>New value converted from intial value.</returns>
    public override double Convert(double val, int unitFrom, int unitTo)
    {
      throw new Exception("The method or operation is not implemented.");
    }
  }
  #endregion MeterUnitsEnergy
  
  #region MeterUnitsTemperature
  
  public class MeterUnitsTemperature : MeterUnits
  {
    public MeterUnitsTemperature() : base()
    {
      // Celsius, with the PS full scale at 100 ˚C.
      AddUnit("", "˚C", DeviceType.LAB, true);
      AddUnit("100", "˚C", DeviceType.PS, true);
    }
    
    /// <summary>
    /// Fahrenheit version, selected whenever the int overload is used.
    /// </summary>
    public MeterUnitsTemperature(int units) : base()
    {
      // The PS full scale is 200 ˚F, which is about 93 ˚C, against 100 ˚C in the Celsius version.
      AddUnit("", "˚F", DeviceType.LAB, true);
      AddUnit("200", "˚F", DeviceType.PS, true);
    }

    /// <summary>
    /// Converts value from the unit provided by unitFrom to the unit provided by unitTo.
    /// </summary>
    /// <param name="val">Value to convert.</param>
    /// <param name="unitFrom">Unit Index "from".</param>
    /// <param name="unitTo">Unit Index to convert to.</param>
    /// <returns>New value converted from intial value.</returns>
    public override double Convert(double val, int unitFrom, int unitTo)
    {
      throw new Exception ("The method or operation is not implemented.");
    }
  }
  #endregion MeterUnitsTemperature
  
  #region MeterUnitsTorque
  
  public class MeterUnitsTorque : MeterUnits
  {
    public MeterUnitsTorque() : base()
    {
      // Newton-metres, with the PS full scale at 5 N•m.
      AddUnit("", "N•m", DeviceType.LAB, true);
      AddUnit("5", "N•m", DeviceType.PS, true);
    }

     public MeterUnitsTorque(int units) : base()
    {
      // The PS full scale is 30 lbf•in, which is about 3.4 N•m, against 5 N•m in the metric
      // version.
      AddUnit("", "lbf•in", DeviceType.LAB, true);
      AddUnit("30", "lbf•in", DeviceType.PS, true);
    }
   
    /// <summary>
    /// Converts value from the unit provided by unitFrom to the unit provided by unitTo.
    /// </summary>
    /// <param name="val">Value to convert.</param>
    /// <param name="unitFrom">Unit Index "from".</param>
    /// <param name="unitTo">Unit Index to convert to.</param>
    /// <returns>New value converted from intial value.</returns>
    public override double Convert(double val, int unitFrom, int unitTo)
    {
      throw new Exception("The method or operation is not implemented.");
    }
  }
  #endregion MeterUnitsTorque
  #region MeterUnitsSpeed

  public class MeterUnitsSpeed : MeterUnits
  {
    public MeterUnitsSpeed() : base()
    {
      // Revolutions per minute, with the PS full scale at 5000 r/min.
      AddUnit("", "r/min", DeviceType.LAB, true);
      AddUnit("5000", "r/min", DeviceType.PS, true);
    }

    /// <summary>
    /// Converts value from the unit provided by unitFrom to the unit provided by unitTo.
    /// </summary>
    /// <param name="val">Value to convert.</param>
    /// <param name="unitFrom">Unit Index "from".</param>
    /// <param name="unitTo">Unit Index to convert to.</param>
    /// <returns>New value converted from intial value.</returns>
    public override double Convert(double val, int unitFrom, int unitTo)
    {
      throw new Exception("The method or operation is not implemented.");
    }
  }
  #endregion MeterUnitsSpeed

  #region MeterUnitsVanePos

  public class MeterUnitsVanePos : MeterUnits
  {
    public MeterUnitsVanePos() : base()
    {
      // Both entries leave the full-scale value empty. Position is given in percent.
      AddUnit("", "%", DeviceType.LAB, true);
      AddUnit("", "%", DeviceType.PS, true);
    }

    /// <summary>
    /// Converts value from the unit provided by unitFrom to the unit provided by unitTo.
    /// </summary>
    /// <param name="val">Value to convert.</param>
    /// <param name="unitFrom">Unit Index "from".</param>
    /// <param name="unitTo">Unit Index to convert to.</param>
    /// <returns>New value converted from intial value.</returns>
    public override double Convert(double val, int unitFrom, int unitTo)
    {
      throw new Exception("The method or operation is not implemented.");
    }
  }
  #endregion MeterUnitsVanePos

}
