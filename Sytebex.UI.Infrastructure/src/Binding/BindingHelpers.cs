/*
 * Extracts the PropertyInfo named by a property-access lambda such as x => x.Name, and rejects
 * other expression shapes with ArgumentException.
 */
namespace Sytebex.UI.Infrastructure.Binding{
	using System;
	using System.Linq.Expressions;
	using System.Reflection;
	using System.Windows.Forms;
	public static class BindingHelpers {
		public static PropertyInfo GetPropertyInfo<TSource, TValue>(Expression<Func<TSource, TValue>> propertyLambda) {
			var type = typeof(TSource);
			// A boxed value property, as in Expression<Func<T, object>> over an int, has a Convert
			// body rather than a MemberExpression and fails here.
			if (!(propertyLambda.Body is MemberExpression member))
				throw new ArgumentException(string.Format("Expression '{0}' refers to a method, not a property.", propertyLambda));
			if (!(member.Member is PropertyInfo propInfo))
				throw new ArgumentException(string.Format("Expression '{0}' refers to a field, not a property.", propertyLambda));
			// Nested paths such as p => p.Address.City fail here, because City is reflected from
			// Address, which is neither TSource nor a base of it.
			if (type != propInfo.ReflectedType && !type.IsSubclassOf(propInfo.ReflectedType))
				throw new ArgumentException(string.Format("Expresion '{0}' refers to a property that is not from type {1}.", propertyLambda, type));
			return propInfo;
		}
		/// <summary>
		/// Runs the same checks without the owner test, so p =&gt; p.Address.City returns City.
		/// </summary>
		public static PropertyInfo GetPropertyInfo2<TSource, TValue>(Expression<Func<TSource, TValue>> propertyLambda) {
			if (!(propertyLambda.Body is MemberExpression member))
				throw new ArgumentException(string.Format("Expression '{0}' refers to a method, not a property.", propertyLambda));
			if (!(member.Member is PropertyInfo propInfo))
				throw new ArgumentException(string.Format("Expression '{0}' refers to a field, not a property.", propertyLambda));
			return propInfo;
		}

	}
}
