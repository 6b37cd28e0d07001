// Stand-in for DevExpress.XtraEditors.DXErrorProvider: errors of controls and of data objects, shown through a Windows Forms ErrorProvider.
using System.ComponentModel;
using System.Windows.Forms;

namespace DevExpress.XtraEditors.DXErrorProvider
{
    public enum ErrorType { None, Default, Information, Warning, Critical, User1, User2, User3, User4, User5, User6, User7, User8, User9 }

    public class ErrorInfo
    {
        public ErrorInfo() { ErrorText = string.Empty; }
        public ErrorInfo(string errorText, ErrorType errorType) { ErrorText = errorText; ErrorType = errorType; }
        public string ErrorText { get; set; }
        public ErrorType ErrorType { get; set; }
    }

    /// <summary>An object that tells the errors of its properties.</summary>
    public interface IDXDataErrorInfo
    {
        void GetPropertyError(string propertyName, ErrorInfo info);
        void GetError(ErrorInfo info);
    }

    /// <summary>Shows error marks beside controls.</summary>
    public class DXErrorProvider : Component
    {
        readonly ErrorProvider provider = new ErrorProvider();
        public DXErrorProvider() { }
        public DXErrorProvider(IContainer container) { container?.Add(this); }
        public ContainerControl ContainerControl { get { return provider.ContainerControl; } set { provider.ContainerControl = value; } }
        /// <summary>
        /// Errors come only from IDataErrorInfo here, while DevExpress also asks objects that
        /// implement IDXDataErrorInfo.
        /// </summary>
        public object DataSource { get { return provider.DataSource; } set { provider.DataSource = value; } }
        public string DataMember { get { return provider.DataMember; } set { provider.DataMember = value; } }
        public void SetError(Control control, string errorText) { provider.SetError(control, errorText ?? string.Empty); }
        /// <summary>
        /// The error type is ignored, so every error shows the one ErrorProvider icon and not the
        /// DevExpress icon for its type.
        /// </summary>
        public void SetError(Control control, string errorText, ErrorType errorType) { SetError(control, errorText); }
        public string GetError(Control control) { return provider.GetError(control); }
        public void ClearErrors() { provider.Clear(); }
        public void UpdateBinding() { provider.UpdateBinding(); }
        protected override void Dispose(bool disposing) { if (disposing) provider.Dispose(); base.Dispose(disposing); }
    }
}
