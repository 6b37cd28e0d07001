/*
 * Defines Scenario, a meter scenario of one ScenarioType that holds three bill lists: calculated,
 * normalized and TMY bills. The copy constructor chains to the parameterless one to get empty
 * lists, copies the type, and duplicates each bill with its Scenario back-reference set to the new
 * scenario.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace Sytebex.Data.Model
{
    public class Scenario : EqualableRecord<Scenario>
    {
        public Scenario()
        {
            CalculatedBills = new List<CalculatedBill>();
            NormalizedBills = new List<NormalizedBill>();
            TMYBills = new List<TMYBill>();
        }

        /// <summary>
        /// Meter is not copied, so the new scenario's Meter stays null until a caller assigns it.
        /// </summary>
        public Scenario(Scenario orig)
            : this()
        {
            ScenarioType = orig.ScenarioType;

            orig.CalculatedBills.ForEachNullable(
                bill =>
                {
                    var copy = new CalculatedBill(bill);
                    copy.Scenario = this;
                    CalculatedBills.Add(copy);
                });

            orig.NormalizedBills.ForEachNullable(
                bill =>
                {
                    var copy = new NormalizedBill(bill);
                    copy.Scenario = this;
                    NormalizedBills.Add(copy);
                });

            orig.TMYBills.ForEachNullable(
                bill =>
                {
                    var copy = new TMYBill(bill);
                    copy.Scenario = this;
                    TMYBills.Add(copy);
                });
        }

        public virtual Meter Meter { get; set; }
        public virtual ScenarioType ScenarioType { get; set; }
        public virtual IList<CalculatedBill> CalculatedBills { get; set; }
        public virtual IList<NormalizedBill> NormalizedBills { get; set; }
        public virtual IList<TMYBill> TMYBills { get; set; }
    }
}
