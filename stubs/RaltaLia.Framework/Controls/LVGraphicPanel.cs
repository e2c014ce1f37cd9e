// Stand-in for the maker's framework (RaltaLia.Windows.Forms): the graph panel (a main panel framed by four side panels).
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace RaltaLia.Windows.Forms
{
  /// <summary>Something a GraphicPanel draws into the rectangle of its panel.</summary>
  internal interface IGraphicDrawable
  {
    void Draw(Graphics g, Rectangle area);
  }

  /// <summary>
  /// Draws the drawables added to each panel inside that panel's rectangle; the main panel is the client area less
  /// the side panels' widths. With ScalePanel = ScaleMainpanel the main panel's drawables are scaled to the main
  /// panel, otherwise to the whole control.
  /// </summary>
  public class GraphicPanel : Control
  {
    public enum ScalePanelEnum { ScaleAllPanels, ScaleMainpanel }

    public enum PanelsEnum { Mainpanel, North, South, East, West }

    private readonly Dictionary<PanelsEnum, List<IGraphicDrawable>> drawables = new Dictionary<PanelsEnum, List<IGraphicDrawable>>();

    public GraphicPanel()
    {
      DoubleBuffered = true;
      ResizeRedraw = true;
      ScalePanel = ScalePanelEnum.ScaleMainpanel;
    }

    public Color MainPanelcolor { get; set; }
    public Color NorthPanelcolor { get; set; }
    public Color SouthPanelcolor { get; set; }
    public Color EastPanelcolor { get; set; }
    public Color WestPanelcolor { get; set; }
    public int NorthPanelWidth { get; set; }
    public int SouthPanelWidth { get; set; }
    public int EastPanelWidth { get; set; }
    public int WestPanelWidth { get; set; }
    public ScalePanelEnum ScalePanel { get; set; }
    public bool ScrollablePanel { get; set; }
    public bool SelectableCurve { get; set; }

    public void AddDrawableToPanel(object drawable, PanelsEnum panel)
    {
      if (!drawables.ContainsKey(panel))
        drawables[panel] = new List<IGraphicDrawable>();
      drawables[panel].Add((IGraphicDrawable)drawable);
      Invalidate();
    }

    /// <summary>Axes and curves belong to the main panel, whatever side is named: added there.</summary>
    public void AddDrawableToPanel(object drawable, Orientation side)
    {
      AddDrawableToPanel(drawable, PanelsEnum.Mainpanel);
    }

    /// <summary>
    /// A Refresh of a form repaints all its descendants on Windows, but Mono's invalidates only its direct children:
    /// a graph inside a group box repaints with that box.
    /// </summary>
    protected override void OnParentChanged(System.EventArgs e)
    {
      base.OnParentChanged(e);
      if (Parent != null)
        Parent.Invalidated += (sender, args) => Invalidate();
    }

    private Rectangle PanelRect(PanelsEnum panel)
    {
      int w = ClientSize.Width, h = ClientSize.Height, mh = h - NorthPanelWidth - SouthPanelWidth;
      switch (panel)
      {
        case PanelsEnum.North: return new Rectangle(0, 0, w, NorthPanelWidth);
        case PanelsEnum.South: return new Rectangle(0, h - SouthPanelWidth, w, SouthPanelWidth);
        case PanelsEnum.West: return new Rectangle(0, NorthPanelWidth, WestPanelWidth, mh);
        case PanelsEnum.East: return new Rectangle(w - EastPanelWidth, NorthPanelWidth, EastPanelWidth, mh);
        default: return new Rectangle(WestPanelWidth, NorthPanelWidth, w - WestPanelWidth - EastPanelWidth, mh);
      }
    }

    protected override void OnPaint(PaintEventArgs e)
    {
      base.OnPaint(e);
      var colors = new Dictionary<PanelsEnum, Color> { { PanelsEnum.North, NorthPanelcolor }, { PanelsEnum.South, SouthPanelcolor },
        { PanelsEnum.East, EastPanelcolor }, { PanelsEnum.West, WestPanelcolor }, { PanelsEnum.Mainpanel, MainPanelcolor } };
      foreach (var panel in colors)
        if (!panel.Value.IsEmpty)
          using (var brush = new SolidBrush(panel.Value))
            e.Graphics.FillRectangle(brush, PanelRect(panel.Key));
      foreach (var panel in drawables)
      {
        Rectangle area = panel.Key == PanelsEnum.Mainpanel && ScalePanel != ScalePanelEnum.ScaleMainpanel ? ClientRectangle : PanelRect(panel.Key);
        e.Graphics.SetClip(area);
        foreach (IGraphicDrawable d in panel.Value)
          d.Draw(e.Graphics, area);
      }
    }
  }

  /// <summary>The graph panel placed on forms; all behaviour is GraphicPanel's.</summary>
  public class LVGraphicPanel : GraphicPanel
  {
  }
}
