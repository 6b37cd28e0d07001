/*
 * Collects the results of a recursive pass over record editors: editors to save, editors to
 * delete, warning texts and one critical error. Warnings accumulate in order, while each
 * AddErrorToContext call replaces the earlier critical message and leaves the flag set.
 */
using System.Collections.Generic;

namespace Sytebex.Shell.ViewModel {

    public class RecursiveEditorAccumulator : IValidationContext {
        public RecursiveEditorAccumulator() {
            EditorsToSave = new List<RecordViewModel>();
            EditorsToDelete = new List<RecordViewModel>();
            WarningMessages = new List<string>();
        }

        public List<RecordViewModel> EditorsToSave { get; set; }
        public List<RecordViewModel> EditorsToDelete { get; set; }
        public List<string> WarningMessages { get; set; }
        public string CriticalErrorMessage { get; private set; }
        public bool IsCriticalErrorAdded { get; private set; }

        public void AddWarningToContext(string message) {
            WarningMessages.Add(message);
        }

        public void AddErrorToContext(string message) {
            CriticalErrorMessage = message;
            IsCriticalErrorAdded = true;
        }
    }

    class CriticalValidationException : System.Exception {
        public CriticalValidationException(RecursiveEditorAccumulator ctx) : base("CriticalValidationException") {
        }
    }
}
