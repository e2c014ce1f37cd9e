// Stand-in for the maker's framework (RaltaLia.Windows.Forms): enums of the meter, knob and graph controls.
namespace RaltaLia.Windows.Forms
{
  /// <summary>Direction of an axis (Horizontal, Vertical); North names the side a drawable is added from (see LVGraphicPanel).</summary>
  public enum Orientation { Horizontal, Vertical, North }

  /// <summary>How the mouse turns an LVKnobBtn: Circular follows the pointer around the knob's centre.</summary>
  public enum DragType { Circular }

  /// <summary>Device a meter unit entry belongs to (MeterUnits.AddUnit) and the meter's display kind.</summary>
  public enum DeviceType { LAB, PS, Digital }

  /// <summary>Overload LED of a meter: Off, or HalfLed (lit dimmed red).</summary>
  public enum DisplayState { Off, HalfLed }

  /// <summary>Which meter button was pressed.</summary>
  public enum ButtonTypeEnum { Dec, Inc }
}
