namespace Sytebex.Shell.ViewModel
{
    using System;
    using System.ComponentModel;

    public static class Utils
    {
        /// <summary>
        /// Sets a value indicating whether the System.ComponentModel.BindingList`1 raise
        /// ListChanged events.
        /// </summary>
        /// <typeparam name="T">Type of objects in list</typeparam>
        /// <param name="bindingList">BindingList to disable refresh</param>
        /// <param name="refresh">True - refresh list</param>
        /// <returns></returns>
        public static IDisposable NoRefresh<T>(this BindingList<T> bindingList, bool refresh = true)
        {
            return new GridNoRefresh<T>(bindingList, refresh);
        }
    }

    /// <summary>
    /// Suspends ListChanged events until disposed. Disposing twice has no effect.
    /// </summary>
    public class GridNoRefresh<T> : IDisposable
    {
        private BindingList<T> _bindingList;
        private bool _refresh;
        private bool _isDisposed;

        public GridNoRefresh(BindingList<T> bindingList, bool refresh)
        {
            _bindingList = bindingList;
            _refresh = refresh;
            _bindingList.RaiseListChangedEvents = false;
        }

        public void Dispose()
        {
            if (_isDisposed)
            {
                return;
            }
            _isDisposed = true;

            this._bindingList.RaiseListChangedEvents = true;
            if (this._refresh)
            {
                // A single reset after re-enabling updates the bound controls once, instead of
                // once per change.
                _bindingList.ResetBindings();
            }
        }
    }
}
