/*
 * Mapping modes, Headers or Ordinal; Headers is zero, the default value.
 */
namespace Sytebex.ImportExport
{
    public enum MapType
    {
        Headers = 0,
        Ordinal = 1
    }
}
