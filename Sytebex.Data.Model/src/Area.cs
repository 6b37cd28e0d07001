/*
 * Models an area whose meters, history items, variables, event items and calculations are kept as
 * lists, each created empty by the default constructor. The copy constructor builds a detached
 * duplicate of a whole area. It copies the meters first, then the variables. Each variable copy is
 * then wired back into the tuning equation members reachable from the copied meters. Site,
 * NormalizedAreaHistoryItems and Calculations are not carried over, so the copy starts with empty
 * lists for the last two.
 */
using System.Collections.Generic;

namespace Sytebex.Data.Model
{
    public class Area : EqualableRecord<Area>, ICalculatableObject, ITreeItem
    {
        #region Constructors
        public Area()
        {
            Meters = new List<Meter>();
            AreaHistoryItems = new List<AreaHistoryItem>();
            NormalizedAreaHistoryItems = new List<NormalizedAreaHistoryItem>();
            Variables = new List<Variable>();
            Calculations = new List<Calculation>();
            EventItems = new List<AreaEventItem>();
        }

        /// <summary>
        /// AreaType, Country and State are shared by reference, while meters, history items,
        /// variables and event items become new objects whose Area points at this copy; Id keeps
        /// its default.
        /// </summary>
        public Area(Area orig) : this()
        {
            this.AreaType = orig.AreaType;
            this.Country = orig.Country;
            this.State = orig.State;
            Description = orig.Description;
            Name = orig.Name;
            orig.Meters.ForEachNullable(meter =>
            {
                var newMeter = new Meter(meter);
                newMeter.Area = this;
                Meters.Add(newMeter);
            });
            orig.AreaHistoryItems.ForEachNullable(histItem =>
            {

                var newAreaHistoryItem = new AreaHistoryItem(histItem);
                newAreaHistoryItem.Area = this;
                AreaHistoryItems.Add(newAreaHistoryItem);
            });
            // This loop relies on the meter loop above having already filled Meters with the
            // copies.
            orig.Variables.ForEachNullable(variable =>
            {
                var newVariable = new Variable(variable);
                newVariable.Area = this;
                Variables.Add(newVariable);
                // For each original variable, any tuning equation member under this area's meters
                // whose Variable has the same Id is repointed to the new copy, e.g. a member tied
                // to variable Id 7 ends up on the copy of variable 7.
                Meters.ForEachNullable(meter =>
                {
                    meter.Tunings.ForEachNullable(tuning =>
                    {
                        tuning.TuningEquationMembers.ForEachNullable(member =>
                        {
                            if(member.Variable != null && member.Variable.Id == variable.Id)
                            {
                                member.Variable = newVariable;
                            }
                        });
                    });
                });
            });
            orig.EventItems.ForEachNullable(eventItem =>
            {
                // Event items are built empty and filled by CopyTo, which copies Date, UserName,
                // Note and Description but not Id.
                var newEventItem = new AreaEventItem();
                newEventItem.Area = this;
                eventItem.CopyTo(newEventItem);
                EventItems.Add(newEventItem);
            });
        }
        #endregion

        public virtual Site Site { get; set; }

        public virtual AreaType AreaType { get; set; }

        public virtual IList<Meter> Meters { get; set; }

        public virtual IList<AreaHistoryItem> AreaHistoryItems { get; set; }

        public virtual IList<Variable> Variables { get; set; }

        public virtual Country Country { get; set; }

        public virtual State State { get; set; }

        public virtual string Description { get; set; }

        public virtual IList<NormalizedAreaHistoryItem> NormalizedAreaHistoryItems { get; set; }

        public virtual IList<AreaEventItem> EventItems { get; set; }

        public virtual IList<Calculation> Calculations { get; set; }

        public virtual string Name { get; set; }

        public virtual DataObjectType DataObjectType => DataObjectType.Area;
    }
}
