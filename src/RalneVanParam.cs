/*
 * Declares seven mode enums, for voltage, current, energy, power, temperature, speed and torque,
 * each holding a single member of value zero.
 */
namespace RaltaLia.Instruments.RalneVan
{
  public enum VoltageMode
  {    
    DC = 0
  }

  public enum CurrentMode
  {
    DC = 0
  }

  public enum EnergyMode
  {    
    Reset = 0
  }

  public enum PowerMode
  {
    Power = 0
  }

  public enum TemperatureMode
  {
    C = 0
  }
  
  public enum SpeedMode
  {    
    None = 0
  }

  public enum TorqueMode
  {
    None = 0
  }


}
