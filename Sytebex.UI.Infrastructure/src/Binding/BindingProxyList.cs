/*
 * Builds a bindable list whose columns are a hand-picked set of property descriptors rather than
 * the properties of T itself. Each Add method finds an existing descriptor, wraps it under a new
 * name through CreatePropertyDescriptor and appends it to Bindings. GetItemProperties then hands
 * exactly that set to Windows Forms binding. Wrappers built with an object selector carry a getter
 * that maps each list item to a nested object, so columns can show properties of related objects.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Linq.Expressions;
using System.Windows.Forms;
using Sytebex.UI.Infrastructure.Utils;

namespace Sytebex.UI.Infrastructure.Binding
{
    public class BindingProxyList<T> : ExtendedBindingList<T>, ITypedList
    {
        /// <summary>
        /// Registered column descriptors in the order they were added. Duplicates are not rejected
        /// and nothing is added automatically, so with none added the list exposes no columns.
        /// </summary>
        protected readonly IList<PropertyDescriptor> Bindings = new List<PropertyDescriptor>();

        public BindingProxyList() { }

        public BindingProxyList(IEnumerable<T> items)
        {
            Reset(items);
        }

        public void AddPropertyDescriptor<TProperty>(string name, Expression<Func<T, TProperty>> propertySelector)
        {
            var pi = BindingHelpers.GetPropertyInfo(propertySelector);
            // The TypeDescriptor indexer yields null when the declaring type has no property of
            // that name.
            PropertyDescriptor originalProp = TypeDescriptor.GetProperties(pi.DeclaringType)[pi.Name];
            // A null getter means the source property applies to the list item itself.
            PropertyDescriptor propertyDescriptor = CreatePropertyDescriptor(name, originalProp, null);
            Bindings.Add(propertyDescriptor);
        }

        public void AddPropertyDescriptor<TObject, TProperty>(string name, Expression<Func<T, TObject>> objectSelector,
            Expression<Func<TObject, TProperty>> propertySelector)
        {
            var pi = BindingHelpers.GetPropertyInfo(propertySelector);
            PropertyDescriptor originalProp = TypeDescriptor.GetProperties(pi.DeclaringType)[pi.Name];
            Func<T, object> getter = Conversion.CastToObject(objectSelector).Compile();
            PropertyDescriptor propertyDescriptor = CreatePropertyDescriptor(name, originalProp, getter);
            Bindings.Add(propertyDescriptor);
        }

        public void AddPropertyDescriptor<TObject>(string name, Expression<Func<T, TObject>> objectSelector, string propertyName)
        {
            // The property is looked up by string on TObject, so a misspelled name is not caught
            // at compile time.
            var originalProp = TypeDescriptor.GetProperties(typeof (TObject))[propertyName];
            Func<T, object> getter = Conversion.CastToObject(objectSelector).Compile();
            PropertyDescriptor propertyDescriptor = CreatePropertyDescriptor(name, originalProp, getter);
            Bindings.Add(propertyDescriptor);
        }

        public void AddPropertyDescriptors()
        {
            AddPropertyDescriptors(string.Empty);
        }

        public void AddPropertyDescriptors(string prefix)
        {
            // Adds one wrapper per descriptor reported for T, each named prefix plus the original
            // name; for example, prefix "Item" and property "Price" give "ItemPrice".
            PropertyDescriptorCollection propertyDescriptors = TypeDescriptor.GetProperties(typeof (T));
            AddPropertyDescriptorsInternal(prefix, propertyDescriptors, null);
        }

        public void AddPropertyDescriptorsFromType<TObject>(string prefix, Expression<Func<T, TObject>> objectSelector)
        {
            PropertyDescriptorCollection propertyDescriptors = TypeDescriptor.GetProperties(typeof (TObject));
            // All wrappers from this call share one compiled getter that turns a list item into
            // its TObject.
            Func<T, object> getter = Conversion.CastToObject(objectSelector).Compile();
            AddPropertyDescriptorsInternal(prefix, propertyDescriptors, getter);
        }

        public Type GetTypeOfPropertyNamedAs(string name)
        {
            // Returns the type of the first descriptor whose name matches exactly (ordinal,
            // case-sensitive), or null if none does.
            foreach (var propDesc in Bindings)
            {
                if (propDesc.Name == name)
                {
                    return propDesc.PropertyType;
                }
            }
            return null;
        }

        /// <summary>
        /// Every Add method routes through here, so a subclass can substitute its own descriptor
        /// type.
        /// </summary>
        protected virtual PropertyDescriptor CreatePropertyDescriptor(string name, PropertyDescriptor source, Func<T, object> getter)
        {
            return new BindingProxyPropertyDescriptor(name, source, getter);
        }

        private void AddPropertyDescriptorsInternal(string prefix, IEnumerable propertyDescriptors, Func<T, object> getter)
        {
            foreach (PropertyDescriptor originalProp in propertyDescriptors)
            {
                string newName = prefix + originalProp.Name;
                PropertyDescriptor propertyDescriptor = CreatePropertyDescriptor(newName, originalProp, getter);
                Bindings.Add(propertyDescriptor);
            }
        }

        public PropertyDescriptorCollection GetItemProperties(PropertyDescriptor[] listAccessors)
        {
            PropertyDescriptorCollection properties;
            // A non-empty accessor chain means a child list is being bound, so the first
            // accessor's property type is described instead of the registered columns.
            if (listAccessors != null && listAccessors.Length > 0)
            {
                properties = ListBindingHelper.GetListItemProperties(listAccessors[0].PropertyType);
            }
            else
            {
                properties = new PropertyDescriptorCollection(Bindings.ToArray());
            }

            return properties;
        }

        public string GetListName(PropertyDescriptor[] listAccessors)
        {
            return null;
        }

        private class BindingProxyPropertyDescriptor : AbstractProxyPropertyDescriptor
        {
            private readonly Func<T, object> _getter;

            public BindingProxyPropertyDescriptor(string name, PropertyDescriptor source, Func<T, object> getter)
                : base(name, source)
            {
                _getter = getter;
            }

            /// <summary>
            /// Maps a list item to the object a column describes: the getter's result when one was
            /// given, otherwise the item itself. A component that is not a T makes the cast throw.
            /// </summary>
            public override object GetRealInstance(object component)
            {
                if (_getter != null)
                {
                    return _getter((T)component);
                }
                return component;
            }
        }
    }
}
