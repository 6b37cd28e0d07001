/*
 * Defines a Notifier that raises MyEvent with an integer payload, plus two subscribers: one
 * attaches a strong handler, the other attaches through WeakDelegates.MakeWeak.
 */
namespace Sytebex.UI.Infrastructure.Events {
	using System;
	public class MyEventArgs : EventArgs {
		public int Value {
			get;
			set;
		}
	}
	public class Notifier {
		public event EventHandler<MyEventArgs> MyEvent;
		public void OnMyEvent(MyEventArgs args) {
			// Copying to a local stops a concurrent unsubscribe from nulling the field between the
			// check and the call.
			var evt = this.MyEvent;
			if (evt != null)
				evt(this, args);
		}
		public void RaiseEvent(int value) {
			this.OnMyEvent(new MyEventArgs {Value = value});
		}
	}
	public class Subscriber : ISubscriber {
		public void Subscribe(Notifier notifier) {
			notifier.MyEvent += this.notifier_MyEvent;
		}
		void notifier_MyEvent(object sender, MyEventArgs args) {}
	}
	public class WeakSubscriber : ISubscriber {
		public void Subscribe(Notifier notifier) {
			// The unregister lambda captures only the notifier, so the notifier never holds this
			// subscriber strongly.
			notifier.MyEvent += WeakDelegates.MakeWeak(new EventHandler<MyEventArgs>(this.notifier_MyEvent), eh => notifier.MyEvent -= eh);
		}
		void notifier_MyEvent(object sender, MyEventArgs args) {}
	}
}
