/*
 * Project is a model record for one project. It owns lists of sites, variables, rate groups, notes
 * and event items, and carries location, description, settings, ownership, period and
 * last-modified fields. All members are virtual auto-properties with public setters except
 * DataObjectType, which reports a fixed kind.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace Sytebex.Data.Model
{
    /// <summary>
    /// Project has no copy constructor, so sites copy their Project reference rather than
    /// duplicating it.
    /// </summary>
    public class Project : EqualableRecord<Project>, ITreeItem, IDataObject
    {
        /// <summary>
        /// New projects default to a span from 1 Jan 2017 to 31 Dec 2026.
        /// </summary>
        public Project()
        {
            // Each collection starts as an empty list so items can be added at once, but the
            // public setters still let a caller swap in another list or null.
            Sites = new List<Site>();
            Variables = new List<Variable>();
            RateGroups = new List<RateGroup>();
            Notes = new List<ProjectNoteItem>();
            EventItems = new List<ProjectEventItem>();
            StartDate = new DateTime(2017, 1, 1);
            EndDate = new DateTime(2026, 12, 31);
        }

        public virtual IList<Site> Sites { get; set; }
        public virtual IList<Variable> Variables { get; set; }
        public virtual IList<RateGroup> RateGroups { get; set; }
        public virtual IList<ProjectNoteItem> Notes { get; set; }
        public virtual IList<ProjectEventItem> EventItems { get; set; }
        /// <summary>
        /// Starts false, and nothing in this class sets it.
        /// </summary>
        public virtual bool IsRecalculationRequired { get; set; }
        public virtual Country Country { get; set; }
        public virtual State State { get; set; }
        public virtual string Description { get; set; }
        public virtual ProjectSettings ProjectSettings { get; set; }
        public virtual string Name { get; set; }
        public virtual string Owner { get; set; }
        public virtual DateTime StartDate { get; set; }
        public virtual DateTime EndDate { get; set; }
        public virtual DateTime LastModified { get; set; }
        public virtual string LastModifiedBy { get; set; }
        public virtual DataObjectType DataObjectType
        {
            // Always returns Project, whatever the record holds.
            get { return DataObjectType.Project; }
        }
    }
}
