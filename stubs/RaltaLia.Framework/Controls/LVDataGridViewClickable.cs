// Stand-in for the maker's framework (RaltaLia.Instruments.LVDataTable): a data grid whose mouse clicks can be switched off.
using System.Windows.Forms;

namespace RaltaLia.Instruments.LVDataTable
{
  public class LVDataGridViewClickable : DataGridView
  {
    /// <summary>When false, mouse clicks neither select nor start editing cells.</summary>
    public bool IsClickable { get; set; } = true;

    protected override void OnMouseDown(MouseEventArgs e)
    {
      if (IsClickable)
        base.OnMouseDown(e);
    }
  }
}
