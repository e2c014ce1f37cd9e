// Stand-in for the maker's framework (RaltaLia.Windows.Forms): the rotary knob control.
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace RaltaLia.Windows.Forms
{
  public class KnobButtonEventArgs : EventArgs
  {
    public KnobButtonEventArgs(float value) { Value = value; }

    public float Value { get; private set; }
  }

  public delegate void KnobButtonChanged(KnobButtonEventArgs e);

  /// <summary>
  /// A knob drawn as a circle with tick marks and a pointer. Value runs from MinValue to MaxValue while the pointer
  /// turns from MinAngle to MaxAngle (degrees clockwise from the bottom; a span over 360 makes a multi-turn knob;
  /// Invert turns the other way). Dragging around the centre or the wheel (FineStep per notch) changes it.
  /// </summary>
  public class LVKnobBtn : Control
  {
    public event KnobButtonChanged ValueChanged;

    private float value, minValue, maxValue = 100, fineStep = 1, minAngle = 30, maxAngle = 330, radius = 40;
    private float dragValue, lastMouseAngle;
    private bool dragging;
    private string minText = "", maxText = "";

    public LVKnobBtn()
    {
      SetStyle(ControlStyles.SupportsTransparentBackColor | ControlStyles.Selectable, true);
      DoubleBuffered = true;
      ResizeRedraw = true;
      TextFont = Font;
      ThickMarkDegre = 30;
    }

    public float Value
    {
      get { return value; }
      set { if (SetValueNoEvent(value)) ValueChanged?.Invoke(new KnobButtonEventArgs(this.value)); }
    }

    /// <summary>Sets the value (clamped to the range) without raising ValueChanged; returns whether it changed.</summary>
    public bool SetValueNoEvent(float newValue)
    {
      newValue = Math.Min(Math.Max(newValue, minValue), maxValue);
      if (newValue == value)
        return false;
      value = newValue;
      Invalidate();
      return true;
    }

    public float MinValue { get { return minValue; } set { minValue = value; Invalidate(); } }
    public float MaxValue { get { return maxValue; } set { maxValue = value; Invalidate(); } }
    public float FineStep { get { return fineStep; } set { fineStep = value; } }
    public float MinAngle { get { return minAngle; } set { minAngle = value; Invalidate(); } }
    public float MaxAngle { get { return maxAngle; } set { maxAngle = value; Invalidate(); } }
    public float Radius { get { return radius; } set { radius = value; Invalidate(); } }
    public float ThickMarkDegre { get; set; }
    public bool ThickMarkVisible { get; set; }
    public bool Invert { get; set; }
    public bool ShowArrows { get; set; }
    public DragType DragType { get; set; }
    public Font TextFont { get; set; }
    public string MinText { get { return minText; } set { minText = value ?? ""; Invalidate(); } }
    public string MaxText { get { return maxText; } set { maxText = value ?? ""; Invalidate(); } }

    public void SetPropertyFromResKey(Type resType, string key, string property)
    {
      LVThreadSafe.SetPropertyFromResKey(this, resType, key, property);
    }

    private PointF Center { get { return new PointF(Width / 2f, radius + 4); } }

    /// <summary>Point at distance r from the centre at the knob angle a (degrees clockwise from the bottom, mirrored when Invert).</summary>
    private PointF At(float a, float r)
    {
      double rad = a * Math.PI / 180;
      PointF c = Center;
      return new PointF(c.X - (Invert ? -1 : 1) * (float)(r * Math.Sin(rad)), c.Y + (float)(r * Math.Cos(rad)));
    }

    private float MouseAngle(Point p)
    {
      PointF c = Center;
      return (float)(Math.Atan2((Invert ? -1 : 1) * (c.X - p.X), p.Y - c.Y) * 180 / Math.PI);
    }

    protected override void OnPaint(PaintEventArgs e)
    {
      base.OnPaint(e);
      Graphics g = e.Graphics;
      g.SmoothingMode = SmoothingMode.AntiAlias;
      PointF c = Center;
      var knob = new RectangleF(c.X - radius, c.Y - radius, 2 * radius, 2 * radius);
      using (var fill = new LinearGradientBrush(knob, Color.WhiteSmoke, Color.DarkGray, 45f))
        g.FillEllipse(fill, knob);
      g.DrawEllipse(Pens.DimGray, knob);
      if (ThickMarkVisible && ThickMarkDegre > 0)
        for (float a = 0; a < 360; a += ThickMarkDegre)
          g.DrawLine(Pens.DimGray, At(a, radius * 0.85f), At(a, radius));
      float span = maxValue > minValue ? (value - minValue) / (maxValue - minValue) : 0;
      using (var pointer = new Pen(Enabled ? Color.Firebrick : Color.Gray, 3f))
        g.DrawLine(pointer, At(minAngle + span * (maxAngle - minAngle), radius * 0.2f), At(minAngle + span * (maxAngle - minAngle), radius * 0.75f));

      float y = c.Y + radius + 4;
      g.DrawString(minText, TextFont, Brushes.Black, 2, y);
      SizeF max = g.MeasureString(maxText, TextFont);
      g.DrawString(maxText, TextFont, Brushes.Black, Width - max.Width - 2, y);
      if (ShowArrows)
      {
        float ay = y + max.Height + 5;
        g.FillPolygon(Brushes.DimGray, new[] { new PointF(4, ay), new PointF(12, ay - 4), new PointF(12, ay + 4) });
        g.FillPolygon(Brushes.DimGray, new[] { new PointF(Width - 4, ay), new PointF(Width - 12, ay - 4), new PointF(Width - 12, ay + 4) });
      }
    }

    protected override void OnMouseDown(MouseEventArgs e)
    {
      base.OnMouseDown(e);
      Focus();
      dragging = e.Button == MouseButtons.Left;
      dragValue = value;
      lastMouseAngle = MouseAngle(e.Location);
    }

    protected override void OnMouseMove(MouseEventArgs e)
    {
      base.OnMouseMove(e);
      if (!dragging || maxAngle == minAngle)
        return;
      float a = MouseAngle(e.Location), delta = a - lastMouseAngle;
      lastMouseAngle = a;
      if (delta > 180) delta -= 360;
      if (delta < -180) delta += 360;
      dragValue = Math.Min(Math.Max(dragValue + delta * (maxValue - minValue) / (maxAngle - minAngle), minValue), maxValue);
      Value = fineStep > 0 ? minValue + (float)Math.Round((dragValue - minValue) / fineStep) * fineStep : dragValue;
    }

    protected override void OnMouseUp(MouseEventArgs e)
    {
      base.OnMouseUp(e);
      dragging = false;
    }

    protected override void OnMouseWheel(MouseEventArgs e)
    {
      base.OnMouseWheel(e);
      Value += Math.Sign(e.Delta) * fineStep;
    }
  }
}
