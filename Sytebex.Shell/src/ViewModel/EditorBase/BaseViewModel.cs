using GalaSoft.MvvmLight;
using System;
using System.Collections.Generic;
using Sytebex.Shell.Model;
using System.Windows.Forms;

namespace Sytebex.Shell.ViewModel.EditorBase
{
    
    /// <summary>
    /// Adds bulk property notification for names registered by derived view models.
    /// </summary>
    public class BaseViewModel : ViewModelBase
    {
        protected void RegisterProperty(string property)
        {
            this._properties.Add(property);
        }

        /// <summary>
        /// Updates viewmodel and notifies binding target about all properties.
        /// </summary>
        protected virtual void Update()
        {
            // Wait-cursor state is saved and restored in finally, so a throwing handler cannot
            // leave the busy cursor on.
            bool saveUseWaitCursor = System.Windows.Forms.Application.UseWaitCursor;
            Cursor saveCursor = Cursor.Current;
            System.Windows.Forms.Application.UseWaitCursor = true;
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                // Runs before notifications so that computed values are current when bindings
                // re-read them.
                OnUpdated();
                foreach (var property in this._properties)
                {
                    this.RaisePropertyChanged(property);
                }
            }
            finally
            {
                System.Windows.Forms.Application.UseWaitCursor = saveUseWaitCursor;
                Cursor.Current = saveCursor;
            }
        }
        /// <summary>
        /// Occurs when the computed property values are refreshed.
        /// </summary>
        /// <remarks>
        /// It is raised by <see cref="Update"/> before the properties defined by RegisterProperty are notified. Use it to update calculated
        /// properties involving other properties and/or "Named" fields.
        /// </remarks>
        public event EventHandler Updated;

        protected virtual void OnUpdated()
        {
            if (this.Updated != null)
                this.Updated(this, EventArgs.Empty);
        }

        
        /// <summary>
        /// Names may repeat, and each occurrence raises its own notification.
        /// </summary>
        private IList<string> _properties = new List<string>();

    }
}
