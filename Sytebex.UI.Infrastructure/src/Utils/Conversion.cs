// Written from its caller (BindingProxyList): widens a typed selector expression to one returning object.
namespace Sytebex.UI.Infrastructure.Utils {
	using System;
	using System.Linq.Expressions;
	public static class Conversion {
		public static Expression<Func<T, object>> CastToObject<T, TResult>(Expression<Func<T, TResult>> selector) {
			return Expression.Lambda<Func<T, object>>(Expression.Convert(selector.Body, typeof (object)), selector.Parameters);
		}
	}
}
