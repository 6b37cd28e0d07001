namespace Sytebex.Tools.MxImport
{
    /// <summary>
    /// The wait form that FormMxImport's splash screen manager shows while a Metrix project is imported.
    /// </summary>
    public class WaitForm : DevExpress.XtraWaitForm.WaitForm
    {
    }
}
