/*
 * Presents a variable together with the descriptive fields of its definition. ApplyDomainToMe
 * copies the owner links, adjustments and definition from the entity, and caches the definition's
 * level, name, description, abbreviation, unit and first reading date in read-only properties.
 * ProduceDomainFromMe writes back the links, adjustments and definition, but not those cached
 * fields, which travel inside VariableDefinition. GetNewDomainObject builds a new variable under
 * one kind of parent.
 */
namespace Sytebex.Shell.Model.Record
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    using Sytebex.Data.Model;
    using Sytebex.Shell.Utils;

    public class VariableRecord : AbstractRecord
    {
        private Area _area;

        private Project _project;

        /// <summary>
        /// Setting Project or Area marks the record dirty; Site and Meter are plain properties
        /// without that effect.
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

        public Area Area
        {
            get
            {
                return this._area;
            }

            set
            {
                this._area = value;
                this.IsDirty = true;
            }
        }

        public Level Level { get; private set; }

        public DateTime FirstReadingStartDate { get; private set; }

        public string Name { get; private set; }

        public string Description { get; private set; }

        public string Abbreviation { get; private set; }

        public string Unit { get; private set; }

        public Site Site { get; set; }

        public Meter Meter { get; set; }

        public ISet<VariableAdjustment> VariableAdjustments { get; set; }

        public VariableDefinition VariableDefinition { get; set; }

        #region overrides

        /// <summary>
        /// Project and Area go through their setters here, so loading marks the record dirty.
        /// </summary>
        protected override void ApplyDomainToMe(object entity)
        {
            var variable = (Variable)entity;
            this.Id = variable.Id;
            this.Project = variable.Project;
            this.Area = variable.Area;
            this.Site = variable.Site;
            this.Meter = variable.Meter;
            // The entity must carry a loaded VariableDefinition, since six fields are read from
            // it.
            this.Level = variable.VariableDefinition.Level;
            this.FirstReadingStartDate = variable.VariableDefinition.FirstReadingStartDate;
            this.Name = variable.VariableDefinition.Name;
            this.Description = variable.VariableDefinition.Description;
            this.Abbreviation = variable.VariableDefinition.Abbreviation;
            this.Unit = variable.VariableDefinition.Unit;

            this.VariableAdjustments = variable.VariableAdjustments;
            this.VariableDefinition = variable.VariableDefinition;
        }

        public override object ProduceDomainFromMe()
        {
            var variable = new Variable();
            variable.Id = this.Id;
            variable.Project = this.Project;
            variable.Area = this.Area;
            variable.Site = this.Site;
            variable.Meter = this.Meter;
            variable.VariableAdjustments = this.VariableAdjustments;
            variable.VariableDefinition = this.VariableDefinition;
            return variable;
        }

        public override Type GetMappedType()
        {
            return typeof(Variable);
        }

        public override string GetDefaultName()
        {
            // All definitions are loaded and matched by Id. VariableDefinition must therefore be
            // set, and a definition with that Id must be among those returned.
            var definitions = Application.DataReader.GetAllVariableDefinitions();
            var myDef =
                definitions
                    .Where(x => x.Id == this.VariableDefinition.Id)
                    .FirstOrDefault();

            return myDef.Name;
        }

        public override object GetNewDomainObject(Type parentEntityType, long parentEntityId, object parameter)
        {
            var variable = new Variable();
            // Exactly one owner link is filled, chosen by parentEntityType; any other type leaves
            // all four empty.
            if (parentEntityType == typeof(Project))
            {
                variable.Project = new Project() { Id = parentEntityId };
            }
            else if (parentEntityType == typeof(Site))
            {
                variable.Site = new Site() { Id = parentEntityId };
            }
            else if (parentEntityType == typeof(Area))
            {
                variable.Area = new Area() { Id = parentEntityId };
            }
            else if (parentEntityType == typeof(Meter))
            {
                variable.Meter = new Meter() { Id = parentEntityId };
            }

            // parameter must be a boxed long holding the definition Id, because the unboxing cast
            // does not convert other numeric types.
            variable.VariableDefinition = new VariableDefinition() { Id = (long)parameter };

            return variable;
        }

        #endregion
    }
}
