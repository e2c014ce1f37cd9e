// Stand-in for the maker's framework (RaltaLia.Windows.Forms): the meter's model of functions, modes and units,
// filled by the program's subclasses (MeterFunctions.cs, MeterModes.cs, MeterUnits.cs).
using System.Collections.Generic;

namespace RaltaLia.Windows.Forms
{
  /// <summary>Unit entries of one mode, one per device type; the meter selects the entry of its device.</summary>
  public abstract class MeterUnits
  {
    private readonly List<KeyValuePair<DeviceType, string>> units = new List<KeyValuePair<DeviceType, string>>();

    /// <summary>Adds a unit for a device; the full scale and the flag concern an analog display, which this meter has not.</summary>
    protected void AddUnit(string fullScale, string unit, DeviceType device, bool enabled)
    {
      units.Add(new KeyValuePair<DeviceType, string>(device, unit));
    }

    private int current;

    public string CurrentSingleUnit { get { return current < units.Count ? units[current].Value : ""; } }

    /// <summary>Selects the entry of the given device; a digital display uses the PS (8960) entry.</summary>
    internal void SelectDevice(DeviceType device)
    {
      if (device == DeviceType.Digital)
        device = DeviceType.PS;
      current = System.Math.Max(0, units.FindIndex(u => u.Key == device));
    }

    public abstract double Convert(double val, int unitFrom, int unitTo);
  }

  /// <summary>Modes of one function (name shown between the meter's Dec/Inc buttons) with their units.</summary>
  public abstract class MeterMode
  {
    private readonly List<KeyValuePair<string, MeterUnits>> modes = new List<KeyValuePair<string, MeterUnits>>();
    private int current;

    protected abstract void InitMode();

    protected void AddMode(string name, MeterUnits units, bool enabled)
    {
      modes.Add(new KeyValuePair<string, MeterUnits>(name, units));
    }

    internal int CurrentModeIndex
    {
      get { return current; }
      set { current = modes.Count == 0 ? 0 : (value % modes.Count + modes.Count) % modes.Count; }
    }

    internal string CurrentModeName { get { return modes.Count == 0 ? "" : modes[current].Key; } }

    public MeterUnits CurrentUnits { get { return modes.Count == 0 ? null : modes[current].Value; } }
  }

  /// <summary>Functions a meter can measure (name such as "E", "I"), each with its modes.</summary>
  public class LVMeterFunction
  {
    private readonly List<KeyValuePair<string, MeterMode>> functions = new List<KeyValuePair<string, MeterMode>>();

    protected void AddFunction(string name, int index, MeterMode mode)
    {
      functions.Insert(System.Math.Min(index, functions.Count), new KeyValuePair<string, MeterMode>(name, mode));
    }

    public int CurrentFunctionIndex { get; set; }

    internal string CurrentFunctionName { get { return functions[CurrentFunctionIndex].Key; } }

    internal MeterMode CurrentMode { get { return functions[CurrentFunctionIndex].Value; } }
  }

  /// <summary>What a meter shows: a description and its function set, starting at the given function.</summary>
  public class LVMeterType
  {
    public LVMeterType(string description, int functionIndex, LVMeterFunction function)
    {
      Description = description;
      Function = function;
      function.CurrentFunctionIndex = functionIndex;
    }

    internal string Description { get; private set; }

    internal LVMeterFunction Function { get; private set; }
  }
}
