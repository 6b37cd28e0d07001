/*
 * Backs a site editing screen with a site record editor and a grid of site events linked to it as
 * a child editor. New event rows are created for the current site, dated today, with the Windows
 * user name. Removed rows go onto the parent's deletion list, and restored rows come off that list
 * and return to their index.
 */
using Sytebex.Shell.Model.Record;
using System;
using System.ComponentModel;
using Sytebex.Shell.Utils;
using Sytebex.Shell.ViewModel.BindingSupport;
using Sytebex.UI.Infrastructure.Binding;

namespace Sytebex.Shell.ViewModel
{
    public class SiteViewModel
    {
        public SiteViewModel()
        {
            SiteRecordViewModel = new SiteRecordViewModel(new SiteRecord());

            SiteEvents = new GridBindingList<RecordViewModel>();
            SiteEvents.AddingNew += EventsAddingNewEventHandler;
            SiteEvents.RemovingItem += EventsRemovingItemHandler;
            SiteEvents.RestoringItem += EventsRestoringItemHandler;

            //Add the link to the Site 
            var childViewModelEventsLink = new RecordViewModeLink(
                new SiteEventItemRecordViewModel.Refresher(),
                SiteEvents);
            SiteRecordViewModel.AddChildEditor(childViewModelEventsLink);
        }

        private void EventsAddingNewEventHandler(object sender, AddingNewEventArgs e)
        {
            // The site entity is read by the record's id each time a row is added.
            var itemRecord = new SiteEventItemRecord
            {
                Site = Shell.Application.DataReader.GetSiteById(SiteRecordViewModel.SiteRecord.Id),
                Date = DateTime.Today,
                UserName = Environment.UserName
            };
            var siteEventItemRecordVM = new SiteEventItemRecordViewModel(itemRecord);
            siteEventItemRecordVM.ParentRecordViewModel = SiteRecordViewModel;
            e.NewObject = siteEventItemRecordVM;
        }

        private void EventsRemovingItemHandler(object o, RemovingEventHandlerArgs e)
        {
            SiteEvents[e.Index].AddToParentEditorChildDeletionList();
        }

        /// <summary>
        /// The order matters: the row leaves the deletion list before it is reinserted into the
        /// grid.
        /// </summary>
        private void EventsRestoringItemHandler(object o, RestoringEventHandlerArgs e)
        {
            var recordViewModel = e.Item as SiteEventItemRecordViewModel;
            recordViewModel.RemoveFromParentEditorChildDeletionList();
            SiteEvents.Insert(e.Index, recordViewModel);
        }

        public SiteRecordViewModel SiteRecordViewModel { get; set; }

        public GridBindingList<RecordViewModel> SiteEvents { get; set; }
    }
}
