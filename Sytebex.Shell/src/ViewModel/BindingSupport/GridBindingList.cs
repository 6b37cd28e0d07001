/*
 * Exposes list items to a grid through proxy property descriptors. Each descriptor turns a row
 * item into its underlying model object with a getter, so grid edits go through
 * `AbstractVmProxyPropertyDescriptor.SetValue` on the model, not the row wrapper.
 */
using System;
using System.ComponentModel;

using Sytebex.UI.Infrastructure.Binding;

namespace Sytebex.Shell.ViewModel.BindingSupport
{
    #region Classes

    public class GridBindingList<T> : BindingProxyList<T>
    {
        #region Public Methods

        /// <summary>
        /// The base list calls this for each proxied property and passes the getter that unwraps a
        /// row item.
        /// </summary>
        protected override PropertyDescriptor CreatePropertyDescriptor(string name, PropertyDescriptor source, Func<T, object> getter)
        {
            return new BindingProxyPropertyDescriptor(name, source, getter);
        }

        #endregion

        private class BindingProxyPropertyDescriptor : AbstractVmProxyPropertyDescriptor
        {
            #region Constructors and Destructors

            public BindingProxyPropertyDescriptor(string name, PropertyDescriptor source, Func<T, object> getter)
                : base(name, source)
            {
                _getter = getter;
            }

            #endregion

            #region Public Methods

            public override object GetRealInstance(Object component)
            {
                // get the original model instance (edit the model not the bound wrapper)
                if ((_getter != null) && (component != null))
                {
                    // The component is cast to `T`, so a component of another type throws here.
                    return _getter((T)component);
                }
                // With no getter, or a null component, the component itself is edited.
                return component;
            }

            #endregion

            #region Fields

            private readonly Func<T, object> _getter;

            #endregion
        }
    }

    #endregion
}
