/*
 * Describes one bill field that can be imported or exported; two fields count as equal when their
 * field types match, whatever their names, descriptions or flags.
 */
namespace Sytebex.ImportExport.Bills
{
    using System;

    [Serializable]
    public class BillField : IField
    {
        /// <summary>
        /// Callers using the IField interface see the enum value cast to int.
        /// </summary>
        int IField.FieldType { get { return (int)this.FieldType; } }

        public BillImportExportFieldType FieldType { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }

        public ProcessingMethod ProcessingMethod { get; set; }

        public bool IsImport { get; set; }
        public bool IsExport { get; set; }

        public override bool Equals(object obj)
        {
            var field = obj as BillField;

            // A null or non-BillField obj makes field null, so the lifted comparison is false.
            return this.FieldType == field?.FieldType;
        }

        public override int GetHashCode()
        {
            return (int)this.FieldType ^ (int)this.FieldType;
        }
    }
}
