using System;
using System.Collections.Generic;
using Sytebex.Shell.Model.Observable;

namespace Sytebex.Shell.Model.Message
{
    /// <summary>
    /// A change to the project tree, sent to its receivers. Both constructors are private, so
    /// instances come only from the static Make...Message factories.
    /// </summary>
    public class ProjectTreeChangeMessage
    {
        /// <summary>
        /// Single-entity form. MultiplyEntities is false, SelectedTreeNodes stays null and
        /// MakeSelected starts true.
        /// </summary>
        private ProjectTreeChangeMessage(long id, Type entityType, string newName, long parentId, Type parentEntityType, ProjectTreeChangeType changeType, object sender)
        {
            Id = id;
            EntityType = entityType;
            MultiplyEntities = false;
            NewName = newName;
            ParentId = parentId;
            ParentEntityType = parentEntityType;
            ChangeType = changeType;
            Sender = sender;
            MakeSelected = true;
        }

        /// <summary>
        /// Multi-node form. Id is -1 and EntityType is null, so receivers must check
        /// MultiplyEntities before reading them and use SelectedTreeNodes instead. MakeSelected
        /// starts false.
        /// </summary>
        private ProjectTreeChangeMessage(IList<TreeItemWrapper> selectedTreeNodes, long parentId, Type parentEntityType, ProjectTreeChangeType changeType, object sender)
        {
            Id = -1;
            EntityType = null;
            SelectedTreeNodes = selectedTreeNodes;
            MultiplyEntities = true;
            ParentId = parentId;
            ParentEntityType = parentEntityType;
            ChangeType = changeType;
            Sender = sender;
            MakeSelected = false;
        }

        public long Id { get; private set; }
        public Type EntityType { get; private set; }
        public IList<TreeItemWrapper> SelectedTreeNodes { get; private set; }
        public bool MultiplyEntities { get; private set; }
        /// <summary>
        /// Empty for the select, data-object and refresh messages and null for single delete. The
        /// weather messages carry the station name here.
        /// </summary>
        public string NewName { get; private set; }
        /// <summary>
        /// -1 means no parent. Only create-node sets a real parent. The weather messages put the
        /// station id here instead.
        /// </summary>
        public long ParentId { get; private set; }
        public Type ParentEntityType { get; private set; }
        /// <summary>
        /// Unlike the other data properties, this has a public setter, so it can change after the
        /// message is built.
        /// </summary>
        public bool MakeSelected { get; set; }
        public object Sender { get; set; }
        public ProjectTreeChangeType ChangeType { get; private set; }

        /// <summary>
        /// Sends a message that a project tree node is selected
        /// </summary>
        /// <param name="id"> Entity id</param>
        /// <param name="entityType"> Entity type</param>
        /// <param name="sender">The sender of the message</param>
        /// <returns>A message</returns>
        public static ProjectTreeChangeMessage MakeSelectNodeMessage(long id, Type entityType, object sender)
        {
            return new ProjectTreeChangeMessage(id, entityType, string.Empty, -1, null, ProjectTreeChangeType.SelectNode, sender);
        }

        /// <summary>
        /// Sends a message to rename a project tree node
        /// </summary>
        /// <param name="id"> Entity id</param>
        /// <param name="entityType"> Entity type</param>
        /// <param name="newName">New name</param>
        /// <param name="sender">The sender of the message</param>
        /// <returns>A message</returns>
        public static ProjectTreeChangeMessage MakeNameChangeMessage(long id, Type entityType, string newName, object sender)
        {
            return new ProjectTreeChangeMessage(id, entityType, newName, -1, null, ProjectTreeChangeType.RenameNode, sender);
        }

        /// <summary>
        /// Sends a message to update a project tree node
        /// </summary>
        /// <param name="id"> Entity id</param>
        /// <param name="entityType"> Entity type</param>
        /// <param name="newName">New name</param>
        /// <param name="sender">The sender of the message</param>
        /// <returns>A message</returns>
        public static ProjectTreeChangeMessage MakeUpdateNodeDataMessage(long id, Type entityType, string newName, object sender)
        {
            return new ProjectTreeChangeMessage(id, entityType, newName, -1, null, ProjectTreeChangeType.UpdateNodeData, sender);
        }

        /// <summary>
        /// Sends a message to update an underlying data object, like in the case of ProjectGroup
        /// </summary>
        /// <param name="id"> Entity id</param>
        /// <param name="entityType"> Entity type</param>
        /// <param name="sender">The sender of the message</param>
        /// <returns>A message</returns>
        public static ProjectTreeChangeMessage MakeUpdateDataObjectMessage(long id, Type entityType, object sender)
        {
            return new ProjectTreeChangeMessage(id, entityType, string.Empty, -1, null, ProjectTreeChangeType.UpdateDataObject, sender);
        }

        /// <summary>
        /// Sends a message to refresh the reports of a report group
        /// </summary>
        /// <param name="id"> Entity id</param>
        /// <param name="entityType"> Entity type</param>
        /// <param name="sender">The sender of the message</param>
        /// <returns>A message</returns>
        public static ProjectTreeChangeMessage MakeRefreshReportGroupReportsMessage(long id, Type entityType, object sender)
        {
            return new ProjectTreeChangeMessage(id, entityType, string.Empty, -1, null, ProjectTreeChangeType.RefreshReportGroupReports, sender);
        }

        /// <summary>
        /// Sends a message to create a new project tree node
        /// </summary>
        /// <param name="id"> Entity id</param>
        /// <param name="entityType"> Entity type</param>
        /// <param name="newName">New name</param>
        /// <param name="parentId">Entity's parent id</param>
        /// <param name="parentEntityType">Entity's parent type</param>
        /// <param name="sender">The sender of the message</param>
        /// <returns>A message</returns>
        public static ProjectTreeChangeMessage MakeCreateNodeMessage(long id, Type entityType, string newName, long parentId, Type parentEntityType, object sender)
        {
            return new ProjectTreeChangeMessage(id, entityType, newName, parentId, parentEntityType, ProjectTreeChangeType.CreateNode, sender);
        }

        /// <summary>
        /// Sends a message to delete a project tree node
        /// </summary>
        /// <param name="id"> Entity id</param>
        /// <param name="entityType"> Entity type</param>
        /// <param name="sender">The sender of the message</param>
        /// <returns>A message</returns>
        public static ProjectTreeChangeMessage MakeDeleteNodeMessage(long id, Type entityType, object sender)
        {
            // NewName is null here, while the other single-node factories pass an empty string.
            return new ProjectTreeChangeMessage(id, entityType, null, -1, null, ProjectTreeChangeType.DeleteNode, sender);
        }
        
        
        /// <summary>
        /// Sends a message to delete several selected project tree nodes
        /// </summary>
        /// <param name="selectedTreeNodes"> Selected tree nodes</param>
        /// <param name="sender">The sender of the message</param>
        /// <returns>A message</returns>
        public static ProjectTreeChangeMessage MakeDeleteSelectedNodesMessage(IList<TreeItemWrapper> selectedTreeNodes, object sender)
        {
            // ParentId is -1 and ParentEntityType is null. The list is stored as given, so later
            // changes to it show through the message.
            return new ProjectTreeChangeMessage(selectedTreeNodes, -1, null,ProjectTreeChangeType.DeleteSelectedNodes, sender);
        }

        /// <summary>
        /// Sends a message to update the associated weather station for a site
        /// </summary>
        /// <param name="id"> Entity id</param>
        /// <param name="entityType"> Entity type</param>
        /// <param name="weatherName"> Weather Name</param>
        /// <param name="weatherId"> Weather Station Id</param>
        /// <param name="sender">The sender of the message</param>
        /// <returns>A message</returns>
        public static ProjectTreeChangeMessage MakeSiteWeatherNodeMessage(long id, Type entityType, string weatherName, long weatherId, object sender)
        {
            // The station id travels in ParentId and the station name in NewName. ParentEntityType
            // stays null.
            return new ProjectTreeChangeMessage(id, entityType, weatherName, weatherId, null, ProjectTreeChangeType.SiteWeatherNode, sender);
        }


        /// <summary>
        /// Sends a message to update the associated TMY weather station for a site
        /// </summary>
        /// <param name="id"> Entity id</param>
        /// <param name="entityType"> Entity type</param>
        /// <param name="weatherName"> Weather Name</param>
        /// <param name="weatherId"> Weather Station Id</param>
        /// <param name="sender">The sender of the message</param>
        /// <returns>A message</returns>
        public static ProjectTreeChangeMessage MakeSiteWeatherTMYNodeMessage(long id, Type entityType, string weatherName, long weatherId, object sender)
        {
            // Uses the same fields as the plain weather message. Only ChangeType differs.
            return new ProjectTreeChangeMessage(id, entityType, weatherName, weatherId, null, ProjectTreeChangeType.SiteWeatherNodeTMY, sender);
        }
    }
}
