// Stand-in for the DevExpress PDF processor: documents are the plain text files the report exports write; appending joins them, encryption settings are kept as values.
using System;
using System.IO;
using System.Security;
using System.Text;
using DevExpress.XtraPrinting;

namespace DevExpress.Pdf
{
    public enum PdfDocumentDataExtractionPermissions { NotAllowed, Accessibility, Allowed }
    public enum PdfDocumentModificationPermissions { NotAllowed, DocumentAssembly, Allowed }
    public enum PdfDocumentInteractivityPermissions { NotAllowed, FormFillingAndSigning, Allowed }

    public class PdfEncryptionOptions
    {
        public SecureString OwnerPassword { get; set; }
        public SecureString UserPassword { get; set; }
        public PrintingPermissions PrintingPermissions { get; set; }
        public PdfDocumentDataExtractionPermissions DataExtractionPermissions { get; set; }
        public PdfDocumentModificationPermissions ModificationPermissions { get; set; }
        public PdfDocumentInteractivityPermissions InteractivityPermissions { get; set; }
    }

    public class PdfSaveOptions
    {
        public PdfEncryptionOptions EncryptionOptions { get; set; }
    }

    /// <summary>Creates a document, appends documents to it (their pages follow, after a page separator) and saves it.</summary>
    public class PdfDocumentProcessor : IDisposable
    {
        readonly StringBuilder content = new StringBuilder();
        public void CreateEmptyDocument(string path, PdfSaveOptions options) { content.Clear(); SaveDocument(path, options); }
        public void CreateEmptyDocument(string path) { CreateEmptyDocument(path, null); }
        public void LoadDocument(string path) { content.Clear(); content.Append(File.ReadAllText(path)); }
        public void AppendDocument(string path)
        {
            var text = File.ReadAllText(path);
            if (content.Length > 0)
            {
                if (content[content.Length - 1] != '\n') content.AppendLine();
                content.AppendLine(PrintingSystemBase.PageSeparator);
            }
            content.Append(text);
        }
        public void SaveDocument(string path) { SaveDocument(path, null); }
        /// <summary>
        /// This stub ignores the options and writes plain text, so no encryption or permissions are
        /// saved, unlike DevExpress, which applies the encryption options when saving.
        /// </summary>
        public void SaveDocument(string path, PdfSaveOptions options) { File.WriteAllText(path, content.ToString()); }
        public void Dispose() { }
    }
}
