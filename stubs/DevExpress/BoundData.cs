// Stand-in for the DevExpress data layer: reads the rows and fields of a DataSource for the grid, tree list, look-up and report stand-ins.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;

namespace DevExpress.Data
{
    /// <summary>Rows of a bound data source and the fields of each row, read through property descriptors.</summary>
    internal static class BoundData
    {
        public static IList GetList(object dataSource, string dataMember = null)
        {
            if (dataSource == null) return null;
            if (dataSource is DataSet dataSet)
            {
                if (dataSet.Tables.Count == 0) return null;
                var table = string.IsNullOrEmpty(dataMember) ? dataSet.Tables[0] : dataSet.Tables[FirstPart(dataMember)];
                return table?.DefaultView;
            }
            if (dataSource is DataTable dataTable) return dataTable.DefaultView;
            if (dataSource is BindingSource bindingSource) return bindingSource.List;
            if (dataSource is IListSource listSource) return listSource.GetList();
            if (dataSource is IList list) return list;
            if (dataSource is IEnumerable enumerable && !(dataSource is string)) return enumerable.Cast<object>().ToList();
            return new List<object> { dataSource };
        }

        public static string FirstPart(string member)
        {
            var dot = member.IndexOf('.');
            return dot < 0 ? member : member.Substring(0, dot);
        }

        public static string LastPart(string member)
        {
            var dot = member.LastIndexOf('.');
            return dot < 0 ? member : member.Substring(dot + 1);
        }

        public static PropertyDescriptorCollection GetProperties(IList list)
        {
            if (list == null) return PropertyDescriptorCollection.Empty;
            if (list is ITypedList typed) return typed.GetItemProperties(null);
            if (list.Count > 0 && list[0] != null) return TypeDescriptor.GetProperties(list[0]);
            var itemType = list.GetType().GetInterfaces().Concat(new[] { list.GetType() })
                .Where(t => t.IsGenericType && t.GetGenericTypeDefinition() == typeof(IList<>))
                .Select(t => t.GetGenericArguments()[0]).FirstOrDefault();
            return itemType != null ? TypeDescriptor.GetProperties(itemType) : PropertyDescriptorCollection.Empty;
        }

        /// <summary>A field of a row: a property descriptor of the row's list (ITypedList) when the list gives one, else a property of the row.</summary>
        public static PropertyDescriptor FindProperty(object row, string field, IList list = null)
        {
            if (row == null || string.IsNullOrEmpty(field)) return null;
            return (list is ITypedList typed ? typed.GetItemProperties(null).Find(field, true) : null) ?? TypeDescriptor.GetProperties(row).Find(field, true);
        }

        /// <summary>Value of a field of a row: a DataRow or DataRowView column, or a public property (of the row's list, when given); a dotted path walks nested properties.</summary>
        public static object GetValue(object row, string field, IList list = null)
        {
            if (row == null || string.IsNullOrEmpty(field)) return null;
            if (row is DataRow dataRow)
                return dataRow.Table.Columns.Contains(field) ? dataRow[field] : null;
            if (row is DataRowView rowView)
                return rowView.Row.Table.Columns.Contains(field) ? rowView[field] : null;
            var property = FindProperty(row, field, list);
            if (property != null) return property.GetValue(row);
            if (field.Contains("."))
            {
                object current = row;
                foreach (var part in field.Split('.'))
                {
                    current = GetValue(current, part);
                    if (current == null) break;
                }
                return current;
            }
            return null;
        }

        public static void SetValue(object row, string field, object value, IList list = null)
        {
            if (row == null || string.IsNullOrEmpty(field)) return;
            if (row is DataRow dataRow)
            {
                dataRow[field] = value ?? DBNull.Value;
                return;
            }
            if (row is DataRowView rowView)
            {
                rowView[field] = value ?? DBNull.Value;
                return;
            }
            var property = FindProperty(row, field, list);
            if (property == null || property.IsReadOnly) return;
            property.SetValue(row, ConvertTo(value, property.PropertyType));
        }

        public static object ConvertTo(object value, Type type)
        {
            if (value == null || value == DBNull.Value) return type.IsValueType && Nullable.GetUnderlyingType(type) == null ? Activator.CreateInstance(type) : null;
            var target = Nullable.GetUnderlyingType(type) ?? type;
            if (target.IsInstanceOfType(value)) return value;
            if (target.IsEnum) return value is string text ? Enum.Parse(target, text) : Enum.ToObject(target, value);
            if (value is IConvertible && typeof(IConvertible).IsAssignableFrom(target)) return Convert.ChangeType(value, target);
            return value;
        }
    }
}
