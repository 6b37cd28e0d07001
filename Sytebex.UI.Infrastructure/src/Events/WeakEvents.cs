/*
 * Offers the same weak-handler wrapping as WeakDelegates without caching, plus a variant that
 * converts the wrapper delegate to another delegate type TDelegate via DelegateUtility.Cast. Each
 * MakeWeak uses reflection to build a generic wrapper closed over the handler's declaring type.
 * The wrapper keeps the target in a WeakReference, and MakeWeak returns the wrapper's delegate for
 * adding to the event. On each raise the wrapper calls the original method on the live target;
 * once the target is collected, it hands its own delegate to the unregister action a single time.
 */
namespace Sytebex.UI.Infrastructure.Events {
	using System;
	using Sytebex.UI.Infrastructure.Utils;
	public static class WeakEvents {
		public static bool IsWeak(this Delegate callback) {
			return callback.Method.DeclaringType.IsSubclassOf(typeof (WeakReference));
		}
		public static EventHandler<TEventArgs> MakeWeak<TEventArgs>(this EventHandler<TEventArgs> eventHandler, Action<EventHandler<TEventArgs>> unregister) where TEventArgs : EventArgs {
			if (eventHandler == null)
				throw new ArgumentNullException("eventHandler");
			// Static methods and null targets are refused because the wrapper needs an instance to
			// hold weakly.
			if (eventHandler.Method.IsStatic || eventHandler.Target == null)
				throw new ArgumentException("Only instance methods are supported.", "eventHandler");
			// Closing over the declaring type lets the open delegate be typed with that class as
			// its first parameter; a method inherited from a base class gives the base type.
			var wehType = typeof (WeakEventHandler<,>).MakeGenericType(eventHandler.Method.DeclaringType, typeof (TEventArgs));
			var wehConstructor = wehType.GetConstructor(new[] {typeof (EventHandler<TEventArgs>), typeof (Action<EventHandler<TEventArgs>>)});
			var weh = (IWeakEventHandler<TEventArgs>) wehConstructor.Invoke(new object[] {eventHandler, unregister});
			return weh.Handler;
		}
		public static TDelegate MakeWeak<TDelegate, TEventArgs>(this EventHandler<TEventArgs> eventHandler, Action<TDelegate> unregister) where TEventArgs : EventArgs {
			if (eventHandler == null)
				throw new ArgumentNullException("eventHandler");
			if (eventHandler.Method.IsStatic || eventHandler.Target == null)
				throw new ArgumentException("Only instance methods are supported.", "eventHandler");
			var wehType = typeof (CastedWeakEventHandler<,,>).MakeGenericType(eventHandler.Method.DeclaringType, typeof (TDelegate), typeof (TEventArgs));
			var wehConstructor = wehType.GetConstructor(new[] {typeof (EventHandler<TEventArgs>), typeof (Action<TDelegate>)});
			var weh = (ICastedWeakEventHandler<TDelegate>) wehConstructor.Invoke(new object[] {eventHandler, unregister});
			return weh.Handler;
		}
		public class CastedWeakEventHandler<T, TDelegate, TEventArgs>:ICastedWeakEventHandler<TDelegate> where T : class where TDelegate : class where TEventArgs : EventArgs {
			readonly TDelegate _handler;
			readonly Action<T, object, TEventArgs> _realHandler;
			readonly WeakReference _targetRef;
			Action<TDelegate> _unregister;
			public CastedWeakEventHandler(EventHandler<TEventArgs> eventHandler, Action<TDelegate> unregister) {
				this._targetRef = new WeakReference(eventHandler.Target);
				// This is created on every construction, without the cache WeakDelegates uses;
				// because the delegate takes the target as its first argument, the target itself
				// is never captured.
				this._realHandler = (Action<T, object, TEventArgs>) (object) Delegate.CreateDelegate(typeof (Action<T, object, TEventArgs>), eventHandler.Method);
				// The wrapper's own Invoke is converted to TDelegate, and that same converted
				// instance is later passed to unregister, so removal matches what was added.
				this._handler = DelegateUtility.Cast<TDelegate>(new EventHandler<TEventArgs>(this.Invoke));
				this._unregister = unregister;
			}
			public TDelegate Handler {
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
			public static implicit operator TDelegate(CastedWeakEventHandler<T, TDelegate, TEventArgs> handler) {
				return handler._handler;
			}
		}
		public class WeakEventHandler<T, TEventArgs>:IWeakEventHandler<TEventArgs> where T : class where TEventArgs : EventArgs {
			readonly EventHandler<TEventArgs> _handler;
			readonly Action<T, object, TEventArgs> _realHandler;
			readonly WeakReference _targetRef;
			Action<EventHandler<TEventArgs>> _unregister;
			public WeakEventHandler(EventHandler<TEventArgs> eventHandler, Action<EventHandler<TEventArgs>> unregister) {
				this._targetRef = new WeakReference(eventHandler.Target);
				// Uses the same open-instance delegate as CastedWeakEventHandler, which does not
				// capture the target.
				this._realHandler = (Action<T, object, TEventArgs>) (object) Delegate.CreateDelegate(typeof (Action<T, object, TEventArgs>), eventHandler.Method);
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
		public interface ICastedWeakEventHandler<TDelegate> {
			TDelegate Handler {
				get;
			}
		}
		public interface IWeakEventHandler<TEventArgs> where TEventArgs : EventArgs {
			EventHandler<TEventArgs> Handler {
				get;
			}
		}
	}
}
