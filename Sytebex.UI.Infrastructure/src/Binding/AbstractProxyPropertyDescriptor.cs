/*
 * Forwards each PropertyDescriptor operation to a wrapped source descriptor, but first maps the
 * incoming component to another object through GetRealInstance. Subclasses choose that mapping.
 * One descriptor can then be listed on a proxy object while reads, writes, resets and change
 * subscriptions reach a different underlying instance.
 */
namespace Sytebex.UI.Infrastructure.Binding {
	using System;
	using System.ComponentModel;
	public abstract class AbstractProxyPropertyDescriptor : PropertyDescriptor {
		protected readonly PropertyDescriptor Source;
		public abstract object GetRealInstance(object component);
		protected AbstractProxyPropertyDescriptor(string name, PropertyDescriptor source) : base(name, null) {
			this.Source = source;
		}
		/// <summary>
		/// Type metadata comes from Source unchanged, so ComponentType reports the underlying
		/// object's type, not the proxy's.
		/// </summary>
		public override Type ComponentType {
			get {
				return this.Source.ComponentType;
			}
		}
		public override Type PropertyType {
			get {
				return this.Source.PropertyType;
			}
		}
		public override bool IsReadOnly {
			get {
				return this.Source.IsReadOnly;
			}
		}
		public override bool SupportsChangeEvents {
			get {
				return this.Source.SupportsChangeEvents;
			}
		}
		public override bool CanResetValue(object component) {
			return this.Source.CanResetValue(GetRealInstance(component));
		}
		public override object GetValue(object component) {
			return this.Source.GetValue(GetRealInstance(component));
		}
		public override void ResetValue(object component) {
			this.Source.ResetValue(GetRealInstance(component));
		}
		public override void SetValue(object component, object value) {
			var instance = GetRealInstance(component);
			this.Source.SetValue(instance, value);
		}
		public override bool ShouldSerializeValue(object component) {
			return this.Source.ShouldSerializeValue(GetRealInstance(component));
		}
		public override void RemoveValueChanged(object component, EventHandler handler) {
			this.Source.RemoveValueChanged(GetRealInstance(component), handler);
		}
		/// <summary>
		/// Handlers attach to the resolved instance, so RemoveValueChanged must resolve the same
		/// instance to detach them.
		/// </summary>
		public override void AddValueChanged(object component, EventHandler handler) {
			this.Source.AddValueChanged(GetRealInstance(component), handler);
		}
	}
}
