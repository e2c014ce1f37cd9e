// Stand-in for the maker's framework (RaltaLia.Windows.Forms): the digital meter control.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace RaltaLia.Windows.Forms
{
  public class MeterEventArgs : EventArgs
  {
    public MeterEventArgs(ButtonTypeEnum buttonType) { ButtonType = buttonType; }

    public ButtonTypeEnum ButtonType { get; private set; }
  }

  /// <summary>
  /// Shows the description, the value formatted with Precision (a .NET format string such as "#0.0"), the unit of the
  /// current function/mode and an overload LED. While IsEditable and the current mode has a name (e.g. the energy
  /// meter's "Reset"), Dec/Inc buttons around that name step the mode and raise MeterSettingChanged.
  /// </summary>
  public class Meter : UserControl
  {
    public enum Range { OneA }

    public delegate void MeterSettingChangedHandler(object sender, MeterEventArgs e);

    public event MeterSettingChangedHandler MeterSettingChanged;

    private readonly Button decButton = new Button();
    private readonly Button incButton = new Button();
    private double value;
    private string description = "", precision = "", meterFunction = "";
    private DisplayState displayState;
    private DeviceType displayType = DeviceType.Digital;
    private LVMeterType meterType;
    private bool active = true, clipping, isEditable;

    public Meter()
    {
      DoubleBuffered = true;
      ResizeRedraw = true;
      DigitalValMin = -9999;
      DigitalValMax = 9999;
      AddButton(decButton, "<", ButtonTypeEnum.Dec);
      AddButton(incButton, ">", ButtonTypeEnum.Inc);
      UpdateMode();
    }

    private void AddButton(Button button, string text, ButtonTypeEnum type)
    {
      button.Text = text;
      button.Size = new Size(22, 22);
      button.Click += (s, e) => OnButton(type);
      Controls.Add(button);
    }

    private void OnButton(ButtonTypeEnum type)
    {
      if (Modes != null)
        Modes.CurrentModeIndex += type == ButtonTypeEnum.Inc ? 1 : -1;
      UpdateMode();
      MeterSettingChanged?.Invoke(this, new MeterEventArgs(type));
    }

    /// <summary>Selects the current mode's unit entry for the display type and shows the buttons if the mode has a name.</summary>
    private void UpdateMode()
    {
      if (Modes != null)
        Modes.CurrentUnits.SelectDevice(displayType);
      bool show = isEditable && Modes != null && Modes.CurrentModeName != "";
      decButton.Visible = incButton.Visible = show;
      Repaint();
    }

    private void Repaint()
    {
      if (InvokeRequired)
      {
        if (IsHandleCreated)
          BeginInvoke(new Action(Invalidate));
      }
      else
        Invalidate();
    }

    protected override void OnLayout(LayoutEventArgs e)
    {
      base.OnLayout(e);
      int y = ClientSize.Height - decButton.Height - 2;
      decButton.Location = new Point(3, y);
      incButton.Location = new Point(ClientSize.Width - incButton.Width - 3, y);
    }

    protected override void OnPaint(PaintEventArgs e)
    {
      base.OnPaint(e);
      Graphics g = e.Graphics;
      int w = ClientSize.Width, h = ClientSize.Height;
      var center = new StringFormat { Alignment = StringAlignment.Center, LineAlignment = StringAlignment.Center, Trimming = StringTrimming.EllipsisCharacter, FormatFlags = StringFormatFlags.NoWrap };
      using (var bold = new Font(Font, FontStyle.Bold))
        g.DrawString(description, bold, Brushes.Black, new RectangleF(0, 1, w, 16), center);

      var display = new Rectangle(3, 19, w - 6, Math.Max(10, h - 62));
      g.FillRectangle(Brushes.Black, display);
      using (var digits = new Font(FontFamily.GenericMonospace, 15f, FontStyle.Bold))
      using (var brush = new SolidBrush(active ? Color.Lime : Color.DimGray))
        g.DrawString(ValueText(), digits, brush, display, center);
      if (displayState == DisplayState.HalfLed)
        g.FillEllipse(Brushes.IndianRed, display.Right - 9, display.Top + 3, 6, 6);

      string unit = Modes != null && Modes.CurrentUnits != null ? Modes.CurrentUnits.CurrentSingleUnit : "";
      g.DrawString(unit, Font, Brushes.Black, new RectangleF(0, display.Bottom + 1, w, 16), center);
      if (decButton.Visible)
        g.DrawString(Modes.CurrentModeName, Font, Brushes.Black, new RectangleF(decButton.Right, decButton.Top, incButton.Left - decButton.Right, decButton.Height), center);
    }

    /// <summary>The value in its precision; outside DigitalValMin..Max it is clamped when Clipping, else shown as overflow.</summary>
    private string ValueText()
    {
      double v = value;
      if (v < DigitalValMin || v > DigitalValMax)
      {
        if (!clipping)
          return "----";
        v = Math.Min(Math.Max(v, DigitalValMin), DigitalValMax);
      }
      return v.ToString(precision);
    }

    public double Value { get { return value; } set { this.value = value; Repaint(); } }

    public double AnalogValue { get; set; }

    public double DigitalValMin { get; set; }

    public double DigitalValMax { get; set; }

    public string MeterName { get; set; }

    public string Description { get { return description; } set { description = value ?? ""; Repaint(); } }

    public string Precision { get { return precision; } set { precision = value ?? ""; Repaint(); } }

    /// <summary>Name of the current function (e.g. "E") once a MeterType is set.</summary>
    public string MeterFunction
    {
      get { return meterType != null ? meterType.Function.CurrentFunctionName : meterFunction; }
      set { meterFunction = value; }
    }

    public Range AnalogRange { get; set; }

    public DisplayState DisplayState { get { return displayState; } set { displayState = value; Repaint(); } }

    public DeviceType DisplayType
    {
      get { return displayType; }
      set { displayType = value; UpdateMode(); }
    }

    public LVMeterType MeterType
    {
      get { return meterType; }
      set
      {
        meterType = value;
        if (value != null && !string.IsNullOrEmpty(value.Description))
          description = value.Description;
        UpdateMode();
      }
    }

    public MeterMode Modes { get { return meterType != null ? meterType.Function.CurrentMode : null; } }

    public bool Active { get { return active; } set { active = value; Repaint(); } }

    public bool Clipping { get { return clipping; } set { clipping = value; Repaint(); } }

    public bool IsEditable { get { return isEditable; } set { isEditable = value; UpdateMode(); } }

    public bool IsMeteringEms { get; set; }

    public void SetPropertyFromResKey(Type resType, string key, string property)
    {
      LVThreadSafe.SetPropertyFromResKey(this, resType, key, property);
    }
  }
}
