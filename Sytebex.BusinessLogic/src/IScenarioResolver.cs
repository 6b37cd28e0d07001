using Sytebex.Data.Model;
using System.Collections.Generic;

namespace Sytebex.BusinessLogic
{
    /// <summary>
    /// Interface of class that provides scenario resolution -- produces output values of energy
    /// spending from calculation model and source bill.
    /// </summary>
    public interface IScenarioResolver
    {
        /// <summary>
        /// Resolves calculation model for bill with specified period dates.
        /// </summary>
        /// <param name="sourceBills">Source model for energy calculation.</param>        
        /// <returns>Calculated energy spending amount.</returns>
        IList<CalculatedBill> ResolveScenario(IList<Bill> sourceBills);
    }
}
