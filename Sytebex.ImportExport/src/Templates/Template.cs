/*
 * Defines serializable import and export templates: a named set of column mappings with delimiter,
 * text qualifier, first data row and unit system, plus a list type for holding them. A new
 * template gets a fresh GUID, the bill import/export type, a comma delimiter and a double-quote
 * qualifier. Equality and hashing use only the GUID, so two templates with different settings but
 * the same GUID compare equal.
 */
using System;
using System.Collections.Generic;
using Sytebex.Data.Model;
using Sytebex.ImportExport.Bills;


namespace Sytebex.ImportExport.Templates
{
    [Serializable]
    public class TemplateList : List<Template>
    {
    }

    /// <summary>
    /// One column mapping: position, heading, format, target field, required flag and fixed text.
    /// </summary>
    [Serializable]
    public class Mapping
    {
        public int Ordinal { get; set; }
        public string Heading { get; set; }
        public string Format { get; set; }
        public IField Field { get; set; }
        public bool IsRequired { get; set; }
        public string FixedText { get; set; }
    }

    [Serializable]
    public class Template
    {
        public Template()
        {
            Mappings = new List<Mapping>();
            Guid = Guid.NewGuid();
            TemplateType = ImportExportTemplateType.BillImportExport;
            Delimiter = ",";
            TextQualifier = "\"";
        }

        public Guid Guid { get; set; }
        public string Name { get; set; }
        public ImportExportTemplateType TemplateType { get; set; }
        public bool IsImport { get; set; }
        public bool IsExport { get; set; }
        public int FisrtDataRow { get; set; }
        public bool IgnoreHeadings { get; set; }
        public IList<Mapping> Mappings { get; set; }
        public string Delimiter { get; set; }
        public string TextQualifier { get; set; }
        public string Description { get; set; }
        public UnitSystem UnitSystem { get; set; }
        public bool IsReadOnly { get; set; }

        /// <summary>
        /// Null and objects that are not templates return false; otherwise only the GUIDs are
        /// compared, consistent with GetHashCode.
        /// </summary>
        public override bool Equals(Object obj)
        {
            Template template = obj as Template;
            if (template == null)
                return false;

            return Guid == template.Guid;
        }

        public override int GetHashCode()
        {
            return Guid.GetHashCode();
        }
    }
}
