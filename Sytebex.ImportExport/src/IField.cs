/*
 * Describes a file field: its name, description, integer type code, processing method, and flags
 * for import and export use.
 */
namespace Sytebex.ImportExport
{
    public interface IField
    {
        string Name { get; }
        string Description { get; }
        int FieldType { get; }
        ProcessingMethod ProcessingMethod { get; }
        bool IsImport { get; }
        bool IsExport { get; }
    }
}
