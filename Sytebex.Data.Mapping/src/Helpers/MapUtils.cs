/*
 * Builds database object names for the fluent mappings from entity type names and property
 * selector lambdas. Table names join type names directly, reference names join type and property
 * with an underscore, and index names put "IDX_" before the same parts. Every selector-based name
 * goes through GetName, which accepts only a direct property access.
 */
using System;
using System.Linq.Expressions;
using System.Reflection;

namespace Sytebex.Data.Helpers
{
	public static class MapUtils
	{
		public static string Table<T1, T2>()
		{
			var t1 = typeof(T1).Name;
			var t2 = typeof(T2).Name;
			return t1 + t2;
		}

		public static string Table<T>()
		{
			return typeof(T).Name;
		}

		public static string Col<T>()
		{
			return typeof(T).Name;
		}

		/// <summary>
		/// Gives a column name for a reference, e.g. Ref&lt;RateGroup&gt;(x =&gt; x.Project)
		/// returns "RateGroup_Project".
		/// </summary>
		public static string Ref<T>(Expression<Func<T, object>> propertySelector)
		{
			var t = typeof(T).Name;
			var p = GetName(propertySelector);
			return t + "_" + p;
		}

		/// <summary>
		/// The first selector adds only its property name and the second a full Ref, so selectors x
		/// =&gt; x.A and y =&gt; y.B with T2 Rate give "A_Rate_B".
		/// </summary>
		public static string Ref<T1, T2>(Expression<Func<T1, object>> propertySelector1, Expression<Func<T2, object>> propertySelector2)
		{
			var p = GetName(propertySelector1);
			var t = Ref(propertySelector2);
			return p + "_" + t;
		}

		public static string Col<T>(Expression<Func<T, object>> propertySelector)
		{
			return GetName(propertySelector);
		}

		public static string Idx<T>(Expression<Func<T, object>> propertySelector)
		{
			var t = typeof(T).Name;
			var p = GetName(propertySelector);
			return "IDX_" + t + "_" + p;
		}

		/// <summary>
		/// The maps pass the mapped entity as T1 and the referenced entity as T2, so
		/// Idx&lt;RateGroup, Project&gt;(x =&gt; x.Id) gives "IDX_RateGroup_Project_Id".
		/// </summary>
		public static string Idx<T1, T2>(Expression<Func<T2, object>> propertySelector)
		{
			var t1 = typeof(T1).Name;
			var t2 = typeof(T2).Name;
			var p = GetName(propertySelector);
			return "IDX_" + t1 + "_" + t2 + "_" + p;
		}

		public static string Idx<T1, T2>(Expression<Func<T1, object>> propertySelector1, Expression<Func<T2, object>> propertySelector2)
		{
			var t1 = typeof(T1).Name;
			var t2 = typeof(T2).Name;
			var p1 = GetName(propertySelector1);
			var p2 = GetName(propertySelector2);
			return "IDX_" + t1 + "_" + p1 + "_" + t2 + "_" + p2;
		}

		/// <summary>
		/// A null selector falls back to its bare type name: with T1 A, T2 B, a null first selector
		/// for TF1 C and y =&gt; y.Id for TF2 D, the result is "IDX_AB_C_D_Id".
		/// </summary>
		public static string Idx<T1, T2, TF1, TF2>(Expression<Func<TF1, object>> propertySelector1, Expression<Func<TF2, object>> propertySelector2)
		{
			var t = Table<T1, T2>();
			var p1 = propertySelector1 == null ? Col<TF1>() : Ref(propertySelector1);
			var p2 = propertySelector2 == null ? Col<TF2>() : Ref(propertySelector2);
			return "IDX_" + t + "_" + p1 + "_" + p2;
		}

		public static string Idx<T1, T2, TF2>(string field1, Expression<Func<TF2, object>> propertySelector2)
		{
			var t = Table<T1, T2>();
			var p2 = propertySelector2 == null ? Col<TF2>() : Ref(propertySelector2);
			return "IDX_" + t + "_" + field1 + "_" + p2;
		}

		public static string Idx<T1, T2, TF1>(Expression<Func<TF1, object>> propertySelector1, string field2)
		{
			var t = Table<T1, T2>();
			var p1 = propertySelector1 == null ? Col<TF1>() : Ref(propertySelector1);
			return "IDX_" + t + "_" + p1 + "_" + field2;
		}

		public static string GetName<TObject>(Expression<Func<TObject, object>> propertyRefExpr)
		{
			return GetPropertyNameCore(propertyRefExpr.Body);
		}

		/// <summary>
		/// A value-type property boxed to object arrives wrapped in a Convert node, so that wrapper
		/// is removed before looking for a member access; a field, method call or constant reaches
		/// the ArgumentException.
		/// </summary>
		static private string GetPropertyNameCore(Expression propertyRefExpr)
		{
			if (propertyRefExpr == null)
				throw new ArgumentNullException("propertyRefExpr", "propertyRefExpr is null.");

			MemberExpression memberExpr = propertyRefExpr as MemberExpression;
			if (memberExpr == null)
			{
				UnaryExpression unaryExpr = propertyRefExpr as UnaryExpression;
				if (unaryExpr != null && unaryExpr.NodeType == ExpressionType.Convert)
					memberExpr = unaryExpr.Operand as MemberExpression;
			}

			if (memberExpr != null && memberExpr.Member.MemberType == MemberTypes.Property)
				return memberExpr.Member.Name;

			throw new ArgumentException("No property reference expression was found.", "propertyRefExpr");
		}
	}
}
