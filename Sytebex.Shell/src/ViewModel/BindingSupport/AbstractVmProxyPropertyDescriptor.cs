/*
 * Writes bound values through to the object that the `GetRealInstance` override chooses, turning
 * `DBNull` into null. When that object is an `AbstractRecord`, it marks the record and the project
 * dirty and raises change notifications on both the UI and the view model. Subclasses decide how a
 * bound component maps to that object.
 */
using System;
using System.ComponentModel;

using Sytebex.Shell.Model.Record;
using Sytebex.UI.Infrastructure.Binding;

namespace Sytebex.Shell.ViewModel.BindingSupport
{
    #region Classes

    public abstract class AbstractVmProxyPropertyDescriptor : AbstractProxyPropertyDescriptor
    {
        #region Constructors and Destructors

        protected AbstractVmProxyPropertyDescriptor(string name, PropertyDescriptor source)
            : base(name, source)
        {
        }

        #endregion

        #region Public Methods

        public override void SetValue(object component, object value)
        {
            var realInstance = GetRealInstance(component);
            // The value is stored before any flag or notification, so listeners read the new
            // value.
            Source.SetValue(realInstance, (Convert.IsDBNull(value) ? null : value));
            if (realInstance is AbstractRecord)
            {
                var record = realInstance as AbstractRecord;
                // Only records get dirty tracking and notifications; other targets are just
                // assigned.
                record.OverrideDefaultIsDirty(true);
                Application.Context.ProjectInfo.IsDirty = true;
                record.RaisePropertyChangedOnUi(Source.Name);
                record.RaisePropertyChangedOnViewModel(Source.Name);
            }
        }

        #endregion
    }

    #endregion
}
