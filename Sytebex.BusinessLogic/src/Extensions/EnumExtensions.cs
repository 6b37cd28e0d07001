/*
 * Reads, through reflection, the DescriptionAttribute on the enum field named by the value's
 * ToString, and returns its Description. When the field has no such attribute, it returns the
 * plain name.
 */
using System;
using System.ComponentModel;

namespace Sytebex.BusinessLogic.Extensions
{
    public static class EnumExtensions
    {
        public static string GetEnumDescription(this Enum value)
        {
            var fi = value.GetType().GetField(value.ToString());

            var attributes = (DescriptionAttribute[])fi.GetCustomAttributes(typeof(DescriptionAttribute), false);

            if (attributes != null && attributes.Length > 0)
                return attributes[0].Description;
            else
                return value.ToString();
        }
    }
}
