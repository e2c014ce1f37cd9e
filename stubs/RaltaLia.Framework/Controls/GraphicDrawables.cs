// Stand-in for the maker's framework (RaltaLia.Windows.GuiComponents): a linear axis through the centre of a graph
// panel and a curve of points placed by two such axes.
using System;
using System.Collections.Generic;
using System.Drawing;
using RaltaLia.Windows.Forms;
using Orientation = RaltaLia.Windows.Forms.Orientation;

namespace RaltaLia.Windows.GuiComponents
{
  /// <summary>
  /// Linear axis from Min to Max drawn through the middle of its panel. A division every Spacing carries a grid line
  /// across DivInOtherAxis percent of the other direction (every NoOtherDiv-th division; 0 = none) and NbrSubDivision
  /// small ticks between divisions; numbers are written at divisions when ShowNumbers (first and last only when
  /// ShowFirstNumber / ShowLastNumber).
  /// </summary>
  public class LVGraphicCenterLinAxis : IGraphicDrawable
  {
    public float Min { get; set; } = -100;
    public float Max { get; set; } = 100;
    public float Spacing { get; set; } = 50;
    public Orientation Orientation { get; set; }
    public bool ShowNumbers { get; set; }
    public bool ShowFirstNumber { get; set; }
    public bool ShowLastNumber { get; set; }
    public int DivInOtherAxis { get; set; } = 100;
    public int NoOtherDiv { get; set; } = 1;
    public int NbrSubDivision { get; set; }

    private bool Vertical { get { return Orientation == Orientation.Vertical; } }

    /// <summary>Pixel coordinate (x for a horizontal axis, y for a vertical one) of value v in area.</summary>
    internal float ToPixel(float v, Rectangle area)
    {
      float f = (v - Min) / (Max - Min);
      return Vertical ? area.Bottom - 1 - f * (area.Height - 1) : area.Left + f * (area.Width - 1);
    }

    void IGraphicDrawable.Draw(Graphics g, Rectangle area)
    {
      float mid = Vertical ? area.Left + area.Width / 2f : area.Top + area.Height / 2f;
      float half = (Vertical ? area.Width : area.Height) * DivInOtherAxis / 200f;
      Action<Pen, float, float> across = (pen, at, len) =>
      {
        if (Vertical) g.DrawLine(pen, mid - len, at, mid + len, at); else g.DrawLine(pen, at, mid - len, at, mid + len);
      };
      int count = Spacing > 0 ? (int)Math.Floor((Max - Min) / Spacing + 1e-6) : 0;
      using (var font = new Font(FontFamily.GenericSansSerif, 7f))
        for (int k = 0; k <= count; k++)
        {
          float v = Min + k * Spacing, at = ToPixel(v, area);
          if (NoOtherDiv > 0 && k % NoOtherDiv == 0)
            across(Pens.LightGray, at, half);
          for (int s = 1; k < count && s <= NbrSubDivision; s++)
            across(Pens.Gray, ToPixel(v + s * Spacing / (NbrSubDivision + 1), area), 2);
          across(Pens.Black, at, 3);
          if (ShowNumbers && (k > 0 || ShowFirstNumber) && (k < count || ShowLastNumber))
          {
            string text = v.ToString("0.##");
            SizeF size = g.MeasureString(text, font);
            g.DrawString(text, font, Brushes.Black, Vertical ? mid - size.Width - 3 : at - size.Width / 2, Vertical ? at - size.Height / 2 : mid + 3);
          }
        }
      if (Vertical) g.DrawLine(Pens.Black, mid, area.Top, mid, area.Bottom); else g.DrawLine(Pens.Black, area.Left, mid, area.Right, mid);
    }
  }

  /// <summary>Points (x on HorizontalAxis, y on VerticalAxis) drawn as dots of DotRadius joined by lines, while DoDraw.</summary>
  public class LVGraphicPointCurve : IGraphicDrawable
  {
    private readonly List<PointF> points = new List<PointF>();

    public LVGraphicCenterLinAxis HorizontalAxis { get; set; }
    public LVGraphicCenterLinAxis VerticalAxis { get; set; }
    public float DotRadius { get; set; } = 2;
    public bool DoDraw { get; set; }

    public void ClearData()
    {
      lock (points) points.Clear();
    }

    public void AddData(float x, float y)
    {
      lock (points) points.Add(new PointF(x, y));
    }

    void IGraphicDrawable.Draw(Graphics g, Rectangle area)
    {
      if (!DoDraw || HorizontalAxis == null || VerticalAxis == null)
        return;
      PointF[] px;
      lock (points) px = points.ConvertAll(p => new PointF(HorizontalAxis.ToPixel(p.X, area), VerticalAxis.ToPixel(p.Y, area))).ToArray();
      g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
      if (px.Length > 1)
        g.DrawLines(Pens.Blue, px);
      foreach (PointF p in px)
        g.FillEllipse(Brushes.Blue, p.X - DotRadius, p.Y - DotRadius, 2 * DotRadius, 2 * DotRadius);
    }
  }
}
