/*
 * Groups a Project with its weather records and variable definitions; the constructor starts both
 * lists empty, while Project stays null until assigned.
 */
using Sytebex.Data.Model;
using System.Collections.Generic;

namespace Sytebex.ImportExport.Metrix
{
  public class LoadedData
  {
    public LoadedData()
    {
      Weathers = new List<Data.Model.Weather>();
      VariableDefs = new List<Data.Model.VariableDefinition>();
    }

    public Project Project { get; set; }
    public IList<Weather> Weathers { get; set; }
    public IList<VariableDefinition> VariableDefs { get; set; }
  }
}
