/*
 * Wraps an instance event handler so that the event source keeps only a weak reference to the
 * handler's target. MakeWeak builds a WeakEventHandler closed over the handler's declaring type.
 * Its Invoke calls the original method on the target while the target lives, and after collection
 * calls the supplied unregister once with the wrapper's delegate. Constructors and open-instance
 * delegates are obtained through Cache lookups keyed by types and method.
 */
namespace Sytebex.UI.Infrastructure.Events {
	using System;
	using System.Reflection;
	using Sytebex.UI.Infrastructure.Utils;
	public static class WeakDelegates {
		public static EventHandler<TEventArgs> MakeWeak<TEventArgs>(this EventHandler<TEventArgs> eventHandler, Action<EventHandler<TEventArgs>> unregister) where TEventArgs : EventArgs {
			if (eventHandler == null)
				throw new ArgumentNullException("eventHandler");
			var method = eventHandler.Method;
			if (method.IsStatic || eventHandler.Target == null)
				throw new ArgumentException("Only instance methods are supported.", "eventHandler");
			var wehInfo = Cache.GetOrAdd(method.DeclaringType, typeof(TEventArgs),
				() => typeof (WeakEventHandler<,>).MakeGenericType(method.DeclaringType, typeof (TEventArgs)).GetConstructor(new[] {typeof (EventHandler<TEventArgs>), typeof (Action<EventHandler<TEventArgs>>)}));
			var weh = (IWeakEventHandler<TEventArgs>) wehInfo.Invoke(new object[] {eventHandler, unregister});
			return weh.Handler;
		}
		static readonly Cache<ConstructorInfo, Type, Type> Cache = new Cache<ConstructorInfo, Type, Type>();
		public class WeakEventHandler<T, TEventArgs>:IWeakEventHandler<TEventArgs> where T : class where TEventArgs : EventArgs {
			static readonly Cache<Delegate, Type, MethodInfo> Cache = new Cache<Delegate, Type, MethodInfo>();
			readonly EventHandler<TEventArgs> _handler;
			readonly Action<T, object, TEventArgs> _realHandler;
			readonly WeakReference _targetRef;
			Action<EventHandler<TEventArgs>> _unregister;
			public WeakEventHandler(EventHandler<TEventArgs> eventHandler, Action<EventHandler<TEventArgs>> unregister) {
				this._targetRef = new WeakReference(eventHandler.Target);
				// An open-instance delegate takes the target as its first argument and captures
				// none, so one delegate per method can be shared by all wrappers.
				var mi = Cache.GetOrAdd(typeof (Action<T, object, TEventArgs>), eventHandler.Method, () => Delegate.CreateDelegate(typeof (Action<T, object, TEventArgs>), eventHandler.Method));
				this._realHandler = (Action<T, object, TEventArgs>) (object) mi;
				this._handler = this.Invoke;
				this._unregister = unregister;
			}
			public EventHandler<TEventArgs> Handler {
				get {
					return this._handler;
				}
			}
			public void Invoke(object sender, TEventArgs args) {
				var target = (T) this._targetRef.Target;
				if (target != null)
					this._realHandler(target, sender, args);
				else if (this._unregister != null) {
					this._unregister(this._handler);
					this._unregister = null;
				}
			}
			public static implicit operator EventHandler<TEventArgs>(WeakEventHandler<T, TEventArgs> handler) {
				return handler._handler;
			}
		}
		public interface IWeakEventHandler<TEventArgs> where TEventArgs : EventArgs {
			EventHandler<TEventArgs> Handler {
				get;
			}
		}
	}
}
