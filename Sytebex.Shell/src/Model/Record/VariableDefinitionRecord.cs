/*
 * Maps a variable definition to an editable record and back, filling gaps in its reading dates.
 * ApplyDomainToMe reloads the project and fetches the definition's register items and variables
 * through the data reader. It then derives FirstReadingDate and LastReadingDate, falling back to
 * the project dates and then to today. ProduceDomainFromMe first calls
 * UpdateFirstReadingDateFromRegisterItems, which can move FirstReadingDate earlier, and then
 * copies the fields into a new VariableDefinition.
 */
namespace Sytebex.Shell.Model.Record
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    using Sytebex.Data.Model;
    using Sytebex.Shell.Utils;

    public class VariableDefinitionRecord : AbstractRecord
    {
        /// <summary>
        /// Setting Project or Level marks the record dirty, including when ApplyDomainToMe assigns
        /// them while loading.
        /// </summary>
        public Project Project
        {
            get
            {
                return this._project;
            }

            set
            {
                this._project = value;
                this.IsDirty = true;
            }
        }

        public Level Level
        {
            get
            {
                return this._level;
            }

            set
            {
                this._level = value;
                this.IsDirty = true;
            }
        }

        public string Name { get; set; }

        public string Description { get; set; }

        public string Abbreviation { get; set; }

        public string Unit { get; set; }

        public DateTime FirstReadingDate { get; set; }

        public DateTime LastReadingDate { get; set; }

        public IList<Variable> Variables { get; set; }

        public IList<VariableRegister> VariableRegisterItems { get; set; }

        protected override void ApplyDomainToMe(object entity)
        {
            var variableDefinition = (VariableDefinition)entity;
            this.Id = variableDefinition.Id;
            this.Level = variableDefinition.Level;
            // The project is fetched again by Id, so only Project.Id on the entity is used here.
            this.Project = Application.DataReader.GetProjectById(variableDefinition.Project.Id);
            this.Name = variableDefinition.Name;
            this.Description = variableDefinition.Description;
            this.Abbreviation = variableDefinition.Abbreviation;
            this.Unit = variableDefinition.Unit;

            // The year-one date stands for an unset date in the checks below; today is the last
            // fallback.
            var dateMinValue = new DateTime(1, 1, 1);
            var dateMaxValue = DateTime.Today;

            // An unset first date falls back to the project start date, or to today when the
            // project start is unset too.
            if (variableDefinition.FirstReadingStartDate == dateMinValue)
            {
                this.FirstReadingDate = this.Project.StartDate == dateMinValue ? dateMaxValue : this.Project.StartDate;
            }
            else
            {
                this.FirstReadingDate = variableDefinition.FirstReadingStartDate;
            }

            this.VariableRegisterItems =
              Application.DataReader.GetVariableRegisterItemsByVariableDefinitionId(this.Id);
            // The latest register EndDate is the last reading date. With no register items, or
            // when that latest date is unset, the project end date is used, and then today.
            var lastReadingDate = this.VariableRegisterItems.Count > 0
                                      ? this.VariableRegisterItems.Max(x => x.EndDate)
                                      : dateMinValue;
            this.LastReadingDate = lastReadingDate == dateMinValue
                                       ? this.Project.EndDate == dateMinValue ? dateMaxValue : this.Project.EndDate
                                       : lastReadingDate;

            // Variables are matched on this record's Id, so Id must already be set, as it is at
            // the top of this method.
            this.Variables = Application.DataReader.GetAllVariables(x => x.VariableDefinition.Id == this.Id);
        }

        public override object ProduceDomainFromMe()
        {
            // Runs before copying so that the entity gets the possibly earlier FirstReadingDate.
            this.UpdateFirstReadingDateFromRegisterItems();
            var variableDefinition = new VariableDefinition();
            variableDefinition.Id = this.Id;
            variableDefinition.Level = this.Level;
            variableDefinition.Project = this.Project;
            variableDefinition.Name = this.Name;
            variableDefinition.Description = this.Description;
            variableDefinition.Abbreviation = this.Abbreviation;
            variableDefinition.Unit = this.Unit;
            variableDefinition.FirstReadingStartDate = this.FirstReadingDate;
            variableDefinition.VariableRegisterItems = this.VariableRegisterItems;
            variableDefinition.Variables = this.Variables;
            return variableDefinition;
        }

        public override Type GetMappedType()
        {
            return typeof(VariableDefinition);
        }

        public override string GetDefaultName()
        {
            return "New Variable Definition";
        }

        public override object GetNewDomainObject(Type parentEntityType, long parentEntityId, object parameter)
        {
            // Only a Project parent is accepted; any other type raises DevelopmentException.
            if (parentEntityType != typeof(Project))
            {
                throw new DevelopmentException("Unsupported parent entity type");
            }

            var project = new VariableDefinition() { Name = this.GetDefaultName(), Project = new Project() { Id = parentEntityId }, Level = Level.Project };
            return project;
        }

        /// <summary>
        /// Moves FirstReadingDate back so that the earliest register period is covered;
        /// VariableRegisterItems must be non-null, as ApplyDomainToMe leaves it. Nothing changes
        /// when there are no items, or when the earliest EndDate is not before the current first
        /// date. The gap between the two smallest distinct end dates sets the period length,
        /// snapped to 30, 90 or 365 days when it falls near them. Example: end dates Jan 31, Feb 28
        /// and Mar 31 with FirstReadingDate Mar 1 give 28+1 = 29 days, so the first date becomes
        /// Jan 31 minus 30, which is Jan 1.
        /// </summary>
        public void UpdateFirstReadingDateFromRegisterItems()
        {
            if (this.VariableRegisterItems.Count == 0)
            {
                return;
            }

            var startDate = this.FirstReadingDate;
            var minEndDate = this.VariableRegisterItems.Min(x => x.EndDate);
            if (minEndDate < startDate)
            {
                // When every item shares one end date there is no gap to measure, so that date
                // itself becomes the first reading date.
                if (this.VariableRegisterItems.All(x => x.EndDate == minEndDate))
                {
                    this.FirstReadingDate = minEndDate;
                }
                else
                {
                    // This is the next larger end date after the minimum, not the overall maximum.
                    var maxEndDate = this.VariableRegisterItems.Where(x => x.EndDate > minEndDate).Min(y => y.EndDate);
                    var days = maxEndDate.Subtract(minEndDate).Days + 1;

                    // date is relative
                    if (days > 25 && days < 45)
                    {
                        // one month
                        startDate = minEndDate.AddDays(-30);
                    }
                    else if (days > 75 && days < 100)
                    {
                        // three months
                        startDate = minEndDate.AddDays(-90);
                    }
                    else if (days > 350)
                    {
                        // one year
                        startDate = minEndDate.AddDays(-365);
                    }
                    else
                    {
                        // number of days
                        startDate = minEndDate.AddDays(-days);
                    }

                    this.FirstReadingDate = startDate;
                }

                // The change is pushed to the view model and flagged dirty on both this record and
                // the project info.
                this.RaisePropertyChangedOnViewModel("FirstReadingDate");
                this.OverrideDefaultIsDirty(true);
                Application.Context.ProjectInfo.IsDirty = true;
            }
        }

        private Project _project;

        /// <summary>
        /// New records default to project level, matching what GetNewDomainObject sets.
        /// </summary>
        private Level _level = Level.Project;
    }
}
