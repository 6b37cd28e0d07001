/*
 * Keeps the main window's title and navigation in step with the current project. The constructor
 * creates three navigation objects and takes the shared VisualSettings and ProjectInfo from
 * Application.Context. It subscribes to their property changes and registers handlers for the new,
 * open and save project requests, for section navigation and for the project-closed event. Each
 * project handler writes the ProjectInfo fields and then rebuilds the title. The new and open
 * handlers also ask the async job manager to start, and opening queues a recalculation for the
 * first meter found. The title is rebuilt both by these direct calls and by the property-change
 * events.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using GalaSoft.MvvmLight;
using Sytebex.Data.Jobs;
using Sytebex.Data.Model;
using Sytebex.Shell.Model.Context;
using Sytebex.Shell.Model.Message;
using Sytebex.Shell.Utils;
using Sytebex.Shell.ViewModel.Delegation;

namespace Sytebex.Shell.ViewModel
{
    public class MainWindowViewModel : ViewModelBase
    {
        private string _windowText;

        public MainWindowViewModel()
        {
            MainNavigation = new MainWindowNavigation();
            Navigation = new ProjectEditorsNavigation();
            ImpExpNavigation = new ImportExportNavigation();
            
            // Both objects come from the application context, so changes made to them anywhere
            // raise the handlers below and update the title.
            VisualSettings = Application.Context.VisualSettings;
            ProjectInfo = Application.Context.ProjectInfo;
            VisualSettings.PropertyChanged += VisualSettingsPropertyChanged;
            ProjectInfo.PropertyChanged += ProjectInfoPropertyChanged;

            // Each registration uses this view model as recipient; the handler runs whenever
            // another part sends that message.
            Messages.Request.CreateNewProject.Register(
                this,
                NewProjectTask
                );
            
            Messages.Request.OpenProject.Register(
                this,
                OpenProjectTask
                );

            Messages.Request.NavigationChange.Register(
                this,
                SectionChangedTask
                );

            Messages.Request.SaveProject.Register(
                this,
                SaveProjectTask
                );

            Messages.Event.ProjectClosed.Register(
                this,
                ProjectClosedTask
                );

            // Sets the initial title before any project message arrives, so the window never
            // starts with a null title.
            RefreshWindowText();
        }

        public VisualSettings VisualSettings { get; private set; }

        public ProjectInfo ProjectInfo { get; private set; }

        public MainWindowNavigation MainNavigation { get; private set; }

        public ProjectEditorsNavigation Navigation { get; private set; }

        public ImportExportNavigation ImpExpNavigation { get; private set; }

        public string WindowText
        {
            get { return _windowText; }
            set
            {
                // MvvmLight's Set stores the value and raises PropertyChanged only when it differs
                // from the current one.
                Set(() => WindowText, ref _windowText, value);
            }
        }

        private void ProjectInfoPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only the name and path feed the title; every other ProjectInfo change is ignored.
            if (e.PropertyName == "ProjectName" || e.PropertyName == "ProjectPath")
            {
                RefreshWindowText();
            }
        }

        private void VisualSettingsPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "IsFullPathInTitle")
            {
                RefreshWindowText();
            }
        }

        private void RefreshWindowText()
        {
            var projectName = Application.Context.ProjectInfo.ProjectName;
            var projectPath = Application.Context.ProjectInfo.ProjectPath;
            // IsFullPathInTitle picks the path, otherwise the name; an empty choice, as after
            // closing a project, leaves only the fixed application name. For example, a path of
            // C:\p\a.x gives "C:\p\a.x - " followed by that name.
            var title = VisualSettings.IsFullPathInTitle ? projectPath : projectName;
            if (string.IsNullOrEmpty(title))
            {
                WindowText = "CyriRel";
            }
            else
            {
                WindowText = $"{title} - CyriRel";
            }
        }

        private void NewProjectTask(string dummy)
        {
            MainNavigation.MainNavigationState = MainNavigationState.ProjectPage;

            // A new project gets the default name and a path built from that name in the
            // application folder; IsNewProject marks it as not opened from a chosen file.
            ProjectInfo.ProjectName = Global.NEW_PROJECT_NAME;
            ProjectInfo.ProjectPath = Path.Combine(SmallUtils.GetApplicationPath(), $"{Global.NEW_PROJECT_NAME}.CyriRel");
            ProjectInfo.IsProjectOpened = true;
            ProjectInfo.IsNewProject = true;
            // The explicit refresh makes the title correct without relying on ProjectInfo raising
            // PropertyChanged for each assignment.
            RefreshWindowText();

            // Announces the project change with a null payload, then asks the async job manager to
            // start.
            Messages.Event.ProjectChanged.Send(null);
            Messages.Request.AsyncJobManagerOperation.Send(
                Messages.Request.AsyncJobManagerOperation.AsyncJobManagerOperationKind.Start
            );
        }

        private void OpenProjectTask(OpenProjectMessage msg)
        {
            MainNavigation.MainNavigationState = MainNavigationState.ProjectPage;
            
            ProjectInfo.ProjectName = SmallUtils.GetFileNameFromPath(msg.PathToFile);
            ProjectInfo.ProjectPath = msg.PathToFile;
            ProjectInfo.IsProjectOpened = true;
            ProjectInfo.IsNewProject = false;
            RefreshWindowText();

            Messages.Request.AsyncJobManagerOperation.Send(
                Messages.Request.AsyncJobManagerOperation.AsyncJobManagerOperationKind.Start
            );

            // Only the first meter the reader returns gets a high-priority recalculation job; with
            // no meters no job is sent.
            var meter = Application.DataReader.GetJustAllMeters().FirstOrDefault();
            if (meter != null)
            {
                var job = new RecalculateMeterJob(meter.Id, PriorityType.High, true);
                Application.DataEditor.SendJobsToServer(new List<IJob> { job });
            }
        }

        private void SaveProjectTask(SaveProjectMessage msg)
        {
            // Saving rebinds the project to the chosen file: the name comes from the path and
            // IsNewProject is cleared. The navigation state is left as it is.
            ProjectInfo.ProjectName = SmallUtils.GetFileNameFromPath(msg.PathToFile);
            ProjectInfo.ProjectPath = msg.PathToFile;
            ProjectInfo.IsProjectOpened = true;
            ProjectInfo.IsNewProject = false;
            RefreshWindowText();
        }

        private void ProjectClosedTask(string dummy)
        {
            // Returns to the welcome page; emptying name and path makes the title fall back to the
            // application name alone.
            MainNavigation.MainNavigationState = MainNavigationState.WelcomePage;
            
            ProjectInfo.ProjectName = "";
            ProjectInfo.ProjectPath = "";
            ProjectInfo.IsProjectOpened = false;
            RefreshWindowText();
        }

        private void SectionChangedTask(SectionNavigationState newState)
        {
            // The new section is stored on the navigation object and in the global state. For
            // ImportExport, the wizard-opened event carries the import/export navigation's current
            // state.
            MainNavigation.NavigationState = newState;

            Application.Context.GlobalState.CurrentPage = newState;

            if (newState == SectionNavigationState.ImportExport)
            {
                Messages.Event.ImpExpWizardOpened.Send(ImpExpNavigation.NavigationState);
            }
        }
    }
}
