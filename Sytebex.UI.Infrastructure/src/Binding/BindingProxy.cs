/*
 * Builds an object whose bindable properties are assembled at runtime from properties of other
 * objects. AddProperty and AddFromType record each exposed name in Bindings, together with its
 * source instance and a descriptor. Given the proxy as component, that descriptor looks its own
 * name up in Bindings and forwards the call to the original property on that instance.
 * GetProperties and GetItemProperties publish those descriptors, so data binding and
 * TypeDescriptor see the assembled property set.
 */
namespace Sytebex.UI.Infrastructure.Binding {
	using System;
	using System.Collections.Generic;
	using System.ComponentModel;
	using System.Linq;
	using System.Linq.Expressions;
	using System.Reflection;
	using System.Windows.Forms;
	public class BindingProxy : ITypedList, ICustomTypeDescriptor {
		public void AddProperty<TSource, TValue>(TSource source, string name, Expression<Func<TSource, TValue>> propertySelector) {
			var propertyInfo = BindingHelpers.GetPropertyInfo(propertySelector);
			// The lookup is by instance, so descriptors from the source's own type description
			// apply; the exposed name may differ from the source property name.
			var source2PropertyDescriptor = TypeDescriptor.GetProperties(source)[propertyInfo.Name];
			var pd = this.CreatePropertyDescriptor(name, source2PropertyDescriptor);
			var bi = new BindingInfo {Instance = source, Name = name, PropertyDescriptor = pd};
			// Dictionary.Add throws ArgumentException if the name is already bound.
			this.Bindings.Add(name, bi);
		}
		public void AddFromType<TSource>(TSource source) {
			this.AddFromType("", source);
		}
		public void AddFromType<TSource>(string prefix, TSource source) {
			var descriptors = TypeDescriptor.GetProperties(source);
			foreach (PropertyDescriptor src in descriptors) {
				// The prefix keeps names from two sources apart: prefix "Customer" with property
				// Name gives "CustomerName".
				var name = prefix + src.Name;
				var pd = this.CreatePropertyDescriptor(name, src);
				var bi = new BindingInfo {Name = name, PropertyDescriptor = pd, Instance = source};
				this.Bindings.Add(name, bi);
			}
		}
		public object GetValue(string propertyName) {
			var bp = this.Bindings[propertyName];
			// The proxy itself is passed as the component, and the descriptor resolves it to the
			// bound instance; an unknown name throws KeyNotFoundException.
			return bp.PropertyDescriptor.GetValue(this);
		}
		public void SetValue(string propertyName, object value) {
			var bp = this.Bindings[propertyName];
			bp.PropertyDescriptor.SetValue(this, value);
		}
		protected virtual PropertyDescriptor CreatePropertyDescriptor(string name, PropertyDescriptor source) {
			return new BindingProxyPropertyDescriptor(name, source);
		}
		public PropertyDescriptorCollection GetItemProperties(PropertyDescriptor[] listAccessors) {
			// Non-empty accessors request a nested list, so this returns the item properties of
			// the first accessor's type instead of the bindings.
			return listAccessors == null || listAccessors.Length == 0
				? new PropertyDescriptorCollection(this.Bindings.Select(x => x.Value.PropertyDescriptor).ToArray())
				:
				ListBindingHelper.GetListItemProperties(listAccessors[0].PropertyType);
		}
		public string GetListName(PropertyDescriptor[] listAccessors) {
			return null;
		}
		public AttributeCollection GetAttributes() {
			return null;
		}
		public string GetClassName() {
			return null;
		}
		public string GetComponentName() {
			return null;
		}
		public TypeConverter GetConverter() {
			return null;
		}
		public EventDescriptor GetDefaultEvent() {
			return null;
		}
		public PropertyDescriptor GetDefaultProperty() {
			return null;
		}
		public object GetEditor(Type editorBaseType) {
			return null;
		}
		public EventDescriptorCollection GetEvents(Attribute[] attributes) {
			return EventDescriptorCollection.Empty;
		}
		public EventDescriptorCollection GetEvents() {
			return EventDescriptorCollection.Empty;
		}
		public PropertyDescriptorCollection GetProperties(Attribute[] attributes) {
			return this.GetItemProperties(null);
		}
		public PropertyDescriptorCollection GetProperties() {
			return this.GetItemProperties(null);
		}
		public object GetPropertyOwner(PropertyDescriptor pd) {
			return null;
		}
		protected readonly Dictionary<string, BindingInfo> Bindings = new Dictionary<string, BindingInfo>();
		protected class BindingInfo {
			public string Name {
				get;
				set;
			}
			public PropertyDescriptor PropertyDescriptor {
				get;
				set;
			}
			public object Instance {
				get;
				set;
			}
		}
		class BindingProxyPropertyDescriptor : AbstractProxyPropertyDescriptor {
			public BindingProxyPropertyDescriptor(string name, PropertyDescriptor source) : base(name, source) {}
			public override object GetRealInstance(object component) {
				// This works only when the component is a BindingProxy that holds a binding under
				// this descriptor's name.
				var x = (BindingProxy) component;
				return x.Bindings[this.Name].Instance;
			}
		}
	}
}
