// Stand-in for Microsoft.Office.Interop.Excel: the enumerations that CyriRel passes to the Excel stand-in.
namespace Microsoft.Office.Interop.Excel
{
    /// <summary>Whether Workbook.Close writes the workbook back to its file first.</summary>
    public enum XlSaveAction
    {
        xlSaveChanges,
        xlDoNotSaveChanges
    }

    /// <summary>
    /// The format Workbook.SaveAs writes: the workbook formats keep every sheet (as the plain
    /// sectioned text file), the text and CSV formats keep the first sheet only.
    /// </summary>
    public enum XlFileFormat
    {
        xlWorkbookNormal,
        xlCSVWindows,
        xlTextWindows
    }

    /// <summary>Access mode of Workbook.SaveAs; the plain files know no sharing, so it changes nothing.</summary>
    public enum XlSaveAsAccessMode
    {
        xlNoChange
    }
}
