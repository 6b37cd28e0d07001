/*
 * Manages a list of import/export templates stored in ImportExportSettings and edited through one
 * shared TemplateViewModel. Before any switch, add or navigation away, the current template goes
 * through TrySaveCurrent. If it validates, the edits are applied and written to the settings; if
 * not, the ValidationFailedHandler subscribers decide whether to keep editing or discard. Settings
 * and CurrentTemplateViewModel must be assigned before these methods are used.
 */
using System;
using System.Linq;
using Sytebex.Data.Helpers;
using Sytebex.Data.Model;
using Sytebex.ImportExport;
using Sytebex.ImportExport.Templates;
using Sytebex.UI.Infrastructure.Binding;
using Sytebex.Shell.Model.Message;
using Sytebex.Shell.Properties;

namespace Sytebex.Shell.ViewModel
{
    public class TemplateManagerViewModel : GalaSoft.MvvmLight.ViewModelBase
    {
        private Template _currentTemplate;

        public TemplateManagerViewModel()
        {
            TemplateList = new BindingProxyList<Template>();
            TemplateList.AddPropertyDescriptors();

            // Lets this view model veto navigation away from the import/export page while the
            // current template can't be saved.
            Messages.Validation.BeforeNavigationChange.Register(this, SectionChangedTask);
        }

        public bool IsUserAggreedToUndoChangesOnExit { get; set; }
        public TemplateViewModel CurrentTemplateViewModel { get; set; }
        public ImportExportSettings Settings { get; set; }

        public Template CurrentTemplate
        {
            get { return _currentTemplate; }
            set { SetCurrentTemplate(value); }
        }
        public bool IsNewTemplate { get; set; }
        public BindingProxyList<Template> TemplateList { get; set; }

        public void SetCurrentTemplate(Template template)
        {
            // Re-selecting the same template is a no-op, which avoids a save and a change
            // notification.
            if (Equals(_currentTemplate, template))
                return;

            // If saving fails, the old template stays current. The change notification below still
            // fires, so a bound selector snaps back to the template that is really current.
            if (TrySaveCurrent())
            {
                IsNewTemplate = false;
                _currentTemplate = template;
                CurrentTemplateViewModel.Template = _currentTemplate;
            }

            RaisePropertyChanged("CurrentTemplate");
        }

        public void Save(Template template)
        {
            // Settings are reloaded before editing, so the write starts from the stored list and
            // not from a stale copy.
            Settings.Reload();

            if (Settings.TemplateList == null)
                Settings.TemplateList = new TemplateList();

            var list = Settings.TemplateList;

            // Replaces any stored template that compares equal to this one. A template that has no
            // match is simply appended.
            var previousInstance = list.FirstOrDefault(x => x.Equals(template));
            if (previousInstance != null) // Remove previous instance
                list.Remove(previousInstance);

            list.Add(template);

            Settings.Save();
        }
        /// <summary>
        /// Deletes the current template from the stored settings and rebuilds the UI list, sorted
        /// by name, from what is stored. The rebuild also drops a new template that was only in the
        /// UI list and never saved.
        /// </summary>
        public void Remove()
        {
            Settings.Reload();

            if (Settings.TemplateList == null)
                Settings.TemplateList = new TemplateList();

            var list = Settings.TemplateList;

            var previousInstance = list.FirstOrDefault(x => x.Equals(CurrentTemplate));
            if (previousInstance != null) // Remove previous instance
                list.Remove(previousInstance);

            Settings.Save();

            // Update UI
            _currentTemplate = null;
            // The current template is cleared first, so resetting the list can't leave a deleted
            // template selected.
            TemplateList.Reset(list.OrderBy(x => x.Name));

            if (TemplateList.Count == 0) // Notify null value
                RaisePropertyChanged("CurrentTemplate");
        }
        /// <summary>
        /// The current template must save or be discarded before a new one is created. The new one
        /// is added to the UI list only and reaches the settings on its first successful save.
        /// </summary>
        public void Add()
        {
            if (TrySaveCurrent())
            {
                var template = new Template()
                {
                    Name = "New Template",
                    IsExport = true,
                    IsImport = true
                };

                TemplateList.Add(template);

                _currentTemplate = template;
                CurrentTemplateViewModel.Template = template;

                // Marks the template as unsaved, so that discarding it after a failed validation
                // removes it instead of reverting it.
                IsNewTemplate = true;

                RaisePropertyChanged("CurrentTemplate");
            }
        }

        /// <summary>
        /// Returns true when nothing is selected, when the edits validate and are saved, or when a
        /// handler lets them be discarded. It returns false only when a handler clears
        /// DiscardChanges.
        /// </summary>
        public bool TrySaveCurrent()
        {
            if (_currentTemplate == null)
                return true;

            string message;
            if (CurrentTemplateViewModel.IsValid(out message))
            {
                CurrentTemplateViewModel.Apply();
                var template = CurrentTemplateViewModel.Template;

                Save(template);

                IsNewTemplate = false;
                return true;
            }

            var args = new ValidationFailedArgs {Message = message};

            OnValidationFailedHandler(args);

            if (!args.DiscardChanges)
                return false;

            // A new template has no stored state to go back to, so it is removed. An existing one
            // is reloaded into the editor, which rebuilds the editor from the untouched original.
            if (IsNewTemplate)
            {
                Remove();
            }
            else
            {
                CurrentTemplateViewModel.Template = _currentTemplate; // Undo changes.
            }

            return true;
        }

        public event ValidationFailed ValidationFailedHandler;
        public void OnValidationFailedHandler(ValidationFailedArgs args)
        {
            var handler = ValidationFailedHandler;
            if (handler != null) handler(this, args);
        }
        /// <summary>
        /// Reloads templates from settings, sorted by name, and selects the first. Because the
        /// assignment goes through SetCurrentTemplate, the previously current template is saved
        /// first, and an empty list selects null.
        /// </summary>
        public void Reset()
        {
            Settings.Reload();

            TemplateList list = Settings.TemplateList ?? new TemplateList();
            TemplateList.Reset((list.OrderBy(x => x.Name)));

            CurrentTemplate = TemplateList.FirstOrDefault();
        }

        // Messages
        private void SectionChangedTask(NavigationChangeMessage msg)
        {
            // The save check runs only while the import/export page is current.
            if (Application.Context.GlobalState.CurrentPage == SectionNavigationState.ImportExport)
            {
                if (!TrySaveCurrent())
                    msg.CallbackIsAllowed = false;
            }
        }
    }

    /// <summary>
    /// Describes a failed validation and whether its edits may be dropped.
    /// </summary>
    public class ValidationFailedArgs
    {
        public ValidationFailedArgs()
        {
            // Changes are discarded by default, so when nothing subscribes to the event, invalid
            // edits are thrown away instead of blocking.
            DiscardChanges = true;
            Message = "";
        }

        public String Message { get; set; }
        public bool DiscardChanges { get; set; }
    }
}
