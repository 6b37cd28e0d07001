// Written from its caller (WeakEvents): recasts a delegate to another delegate type of the same signature.
namespace Sytebex.UI.Infrastructure.Utils {
	using System;
	public static class DelegateUtility {
		public static TDelegate Cast<TDelegate>(Delegate source) where TDelegate : class {
			if (source == null)
				return null;
			return (TDelegate) (object) Delegate.CreateDelegate(typeof (TDelegate), source.Target, source.Method);
		}
	}
}
