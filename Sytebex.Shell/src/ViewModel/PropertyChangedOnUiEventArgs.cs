/*
 * Carries the name of a changed property as event data.
 */
using System;

namespace Sytebex.Shell.ViewModel
{
    public class PropertyChangedOnUiEventArgs : EventArgs
    {
        public string PropertyName { get; set; }
    }
}
