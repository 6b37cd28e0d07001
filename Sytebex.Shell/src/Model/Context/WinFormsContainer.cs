/*
 * Holds the main ribbon form and one dynamic-UI container for each of six views: site, area,
 * meter, variable, project notes and project events. The constructor only creates the containers;
 * their Initialize methods, which take the views, are not called here. UpdateDynamicUi passes one
 * ProjectSettings to all six containers in a fixed order.
 */
using DevExpress.XtraBars.Ribbon;
using Sytebex.Data.Model;

namespace Sytebex.Shell.Model.Context
{
    public class WinFormsContainer
    {
        public WinFormsContainer()
        {
            SiteControl = new DynamicUiSiteControl();
            AreaControl = new DynamicUiAreaControl();
            MeterControl = new DynamicUiMeterControl();
            VariableControl = new DynamicUiVariableControl();
            ProjectNotesControl = new DynamicUiProjectNotesControl();
            ProjectEventsControl = new DynamicUiProjectEventsControl();
        }

        /// <summary>
        /// Settable from outside, unlike the containers, which are fixed once the constructor has
        /// run.
        /// </summary>
        public RibbonForm MainForm { get; set; }
                
        public DynamicUiSiteControl SiteControl { get; private set; }
        public DynamicUiAreaControl AreaControl { get; private set; }
        public DynamicUiMeterControl MeterControl { get; private set; }
        public DynamicUiVariableControl VariableControl { get; private set; }
        public DynamicUiProjectNotesControl ProjectNotesControl { get; private set; }
        public DynamicUiProjectEventsControl ProjectEventsControl { get; private set; }

        public void UpdateDynamicUi(ProjectSettings projectSettings)
        {
            SiteControl.UpdateUi(projectSettings);
            AreaControl.UpdateUi(projectSettings);
            MeterControl.UpdateUi(projectSettings);
            VariableControl.UpdateUi(projectSettings);
            ProjectNotesControl.UpdateUi(projectSettings);
            ProjectEventsControl.UpdateUi(projectSettings);
}
    }
}
