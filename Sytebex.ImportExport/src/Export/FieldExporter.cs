/*
 * Turns one mapped field of a source object into text: fixed text takes precedence over the
 * field's value, and the format comes from the file field or else from the processing method's
 * default.
 */
namespace Sytebex.ImportExport.Export
{
    public static class FieldExporter
    {
        public static string Export<T>(ExportFieldMap<T> map, T source, ExportContext context)
        {
            // A non-empty FixedText means GetValue is never called.
            var value = string.IsNullOrEmpty(map.FileField.FixedText) ? map.ExportField.GetValue(source, context) : map.FileField.FixedText;

            // A null value, such as GetValue returning null, yields an empty cell rather than an
            // exception.
            if (value == null) return string.Empty;

            var format = map.FileField.Format;

            if (string.IsNullOrEmpty(format))
                format = GetDefaultFormat(map.ExportField.ProcessingMethod);

            // The placeholder is built by substitution, so format "d" gives "{0:d}", which writes
            // a DateTime as a short date in the current culture.
            return string.IsNullOrEmpty(format) ? string.Format("{0}", value) : string.Format("{0:format}".Replace("format", format), value);
        }

        public static string GetDefaultFormat(ProcessingMethod processingMethod)
        {
            switch (processingMethod)
            {
                // Only DateTime has a default format; every other method falls back to plain
                // "{0}".
                case ProcessingMethod.DateTime: return "d";
                default: return string.Empty;
            }
        }
    }
}
