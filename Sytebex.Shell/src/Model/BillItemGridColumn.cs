/*
 * Plain settable data holder for one grid column: header and super-header text, binding path,
 * TouType, tooltip and default visibility.
 */
using Sytebex.Data.Model;

namespace Sytebex.Shell.Model
{
  public class BillItemGridColumn
  {
    public string Header { get; set; }

    public string SuperHeader { get; set; }

    public string BindingPath { get; set; }

    public TouType TouType { get; set; }

    public string Tooltip { get; set; }

    public bool DefaultVisible { get; set; }
  }
}
