/*
 * Supplies descriptors for a single binding proxy. Each descriptor finds the model instance
 * registered in the proxy's `Bindings` under the descriptor's name and directs writes there.
 */
using System;
using System.ComponentModel;

using Sytebex.UI.Infrastructure.Binding;

namespace Sytebex.Shell.ViewModel.BindingSupport
{
    #region Classes

    public class VmBindingProxy : BindingProxy
    {
        #region Public Methods

        protected override PropertyDescriptor CreatePropertyDescriptor(string name, PropertyDescriptor source)
        {
            return new BindingProxyPropertyDescriptor(name, source);
        }

        #endregion

        private class BindingProxyPropertyDescriptor : AbstractVmProxyPropertyDescriptor
        {
            #region Constructors and Destructors

            public BindingProxyPropertyDescriptor(string name, PropertyDescriptor source)
                : base(name, source)
            {
            }

            #endregion

            #region Public Methods

            public override object GetRealInstance(Object component)
            {
                // The component must be a `VmBindingProxy`, or the cast throws. `Name` is the name
                // given at construction and selects which binding's instance is edited.
                return ((VmBindingProxy)component).Bindings[Name].Instance;
            }

            #endregion
        }
    }

    #endregion
}
