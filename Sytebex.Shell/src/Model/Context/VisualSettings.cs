/*
 * Observable view settings: auto-collapse, auto-expand on selection, full path in the title, and
 * the main window title. Each setter raises PropertyChanged through Set only on a real change.
 */
using GalaSoft.MvvmLight;
using Sytebex.Shell.Properties;

namespace Sytebex.Shell.Model.Context
{
    public class VisualSettings : ObservableObject
    {
        private bool _isAutoCollapseOthers;
        private bool _isAutoExpandOnSelection;
        private bool _isFullPathInTitle;
        /// <summary>
        /// Starts null until a title is assigned, unlike the false defaults of the flags.
        /// </summary>
        private string _mainWindowTitle;

        public bool IsFullPathInTitle
        {
            get { return _isFullPathInTitle; }
            set { Set(() => IsFullPathInTitle, ref _isFullPathInTitle, value); }
        }

        public bool IsAutoExpandOnSelection
        {
            get { return _isAutoExpandOnSelection; }
            set { Set(() => IsAutoExpandOnSelection, ref _isAutoExpandOnSelection, value); }
        }

        public bool IsAutoCollapseOthers
        {
            get { return _isAutoCollapseOthers; }
            set { Set(() => IsAutoCollapseOthers, ref _isAutoCollapseOthers, value); }
        }

        public string MainWindowTitle
        {
            get { return _mainWindowTitle; }
            set { Set(() => MainWindowTitle, ref _mainWindowTitle, value); }
        }
    }
}
