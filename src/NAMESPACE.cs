namespace RaltaLia.Instruments.RalneVan
{
  /// <summary>
  /// This namespace defines an instrument designed to display measurements, like voltage, current, power, speed, torque, etc. from the Variable Bank.
  /// </summary>
  [System.Runtime.CompilerServices.CompilerGenerated]
  public class NAMESPACE
  {
  }
}
