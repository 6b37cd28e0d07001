// Stand-in for DevExpress XtraRichEdit: a document server that holds rich text as RTF and its plain text; formatting calls are accepted.
using System;
using System.IO;
using System.Linq;
using System.Text;
using DevExpress.XtraRichEdit.API.Native;

namespace DevExpress.XtraRichEdit
{
    public enum DocumentFormat { Undefined, PlainText, Rtf, Html, Mht, OpenXml, WordML, Doc }

    /// <summary>Turns plain text into a minimal RTF document and back.</summary>
    internal static class RtfText
    {
        public static string FromPlainText(string text)
        {
            var builder = new StringBuilder(@"{\rtf1\ansi ");
            foreach (var c in text ?? string.Empty)
            {
                if (c == '\\' || c == '{' || c == '}') builder.Append('\\').Append(c);
                else if (c == '\n') builder.Append(@"\par ");
                else if (c == '\r') continue;
                else if (c > 127) builder.Append(@"\u").Append((int)c).Append('?');
                else builder.Append(c);
            }
            return builder.Append('}').ToString();
        }

        /// <summary>The text of an RTF document: control words and the groups of fonts, colours and styles are left out.</summary>
        public static string ToPlainText(string rtf)
        {
            if (string.IsNullOrEmpty(rtf) || !rtf.TrimStart().StartsWith(@"{\rtf", StringComparison.Ordinal)) return rtf ?? string.Empty;
            var builder = new StringBuilder();
            var skipDepth = -1;
            var depth = 0;
            for (var i = 0; i < rtf.Length; i++)
            {
                var c = rtf[i];
                if (c == '{') { depth++; continue; }
                if (c == '}') { if (depth == skipDepth) skipDepth = -1; depth--; continue; }
                if (c == '\\')
                {
                    if (i + 1 < rtf.Length && (rtf[i + 1] == '\\' || rtf[i + 1] == '{' || rtf[i + 1] == '}')) { if (skipDepth < 0) builder.Append(rtf[i + 1]); i++; continue; }
                    var start = ++i;
                    while (i < rtf.Length && char.IsLetter(rtf[i])) i++;
                    var word = rtf.Substring(start, i - start);
                    var numberStart = i;
                    if (i < rtf.Length && (rtf[i] == '-' || char.IsDigit(rtf[i]))) { i++; while (i < rtf.Length && char.IsDigit(rtf[i])) i++; }
                    var number = rtf.Substring(numberStart, i - numberStart);
                    if (i < rtf.Length && rtf[i] != ' ') i--;
                    if (word == "fonttbl" || word == "colortbl" || word == "stylesheet" || word == "info" || word == "pict" || word == "*") skipDepth = depth;
                    if (skipDepth >= 0) continue;
                    if (word == "par" || word == "line") builder.Append('\n');
                    else if (word == "tab") builder.Append('\t');
                    else if (word == "u" && number.Length > 0) { builder.Append((char)int.Parse(number)); if (i + 1 < rtf.Length && rtf[i + 1] == '?') i++; }
                    continue;
                }
                if (skipDepth >= 0 || c == '\r' || c == '\n') continue;
                builder.Append(c);
            }
            return builder.ToString().TrimEnd('\n');
        }
    }

    /// <summary>A document without a window: its content is loaded from and saved to files, and appended to.</summary>
    public class RichEditDocumentServer : IDisposable
    {
        public RichEditDocumentServer() { Document = new Document(this); }
        internal string Content { get; set; } = string.Empty;
        internal bool IsRtf { get; set; }
        public Document Document { get; private set; }
        public string RtfText
        {
            get { return IsRtf ? Content : DevExpress.XtraRichEdit.RtfText.FromPlainText(Content); }
            set { Content = value ?? string.Empty; IsRtf = true; }
        }
        public string Text
        {
            get { return IsRtf ? DevExpress.XtraRichEdit.RtfText.ToPlainText(Content) : Content; }
            set { Content = value ?? string.Empty; IsRtf = false; }
        }
        public void LoadDocument(string path) { LoadDocument(path, DocumentFormat.Undefined); }
        /// <summary>
        /// The format is ignored and the file's characters become plain Text, so an RTF or HTML
        /// file keeps its markup as text; DevExpress parses the file in the given or detected
        /// format.
        /// </summary>
        public void LoadDocument(string path, DocumentFormat format) { Text = File.ReadAllText(path); }
        /// <summary>
        /// Any format but Rtf, and Rtf when the content is plain, writes plain text here;
        /// DevExpress writes the document in the format asked for.
        /// </summary>
        public void SaveDocument(string path, DocumentFormat format) { File.WriteAllText(path, format == DocumentFormat.Rtf && IsRtf ? Content : Text); }
        public void Dispose() { }
    }
}

namespace DevExpress.XtraRichEdit.API.Native
{
    public class DocumentRange
    {
        internal DocumentRange(int start, int length) { Start = start; Length = length; }
        public int Start { get; private set; }
        public int Length { get; private set; }
    }

    /// <summary>Character formatting of a range; the stand-in keeps the values and changes no text.</summary>
    public class CharacterProperties
    {
        public System.Drawing.Color? ForeColor { get; set; }
        public System.Drawing.Color? BackColor { get; set; }
        public bool? Bold { get; set; }
        public bool? Italic { get; set; }
    }

    public class Document
    {
        readonly RichEditDocumentServer server;
        internal Document(RichEditDocumentServer server) { this.server = server; }
        public DocumentRange Range { get { return new DocumentRange(0, server.Text.Length); } }
        public string Text { get { return server.Text; } }
        /// <summary>
        /// Each call returns a fresh, empty set that EndUpdateCharacters drops, so no formatting
        /// reaches the document; DevExpress applies it to the range when the update ends.
        /// </summary>
        public CharacterProperties BeginUpdateCharacters(DocumentRange range) { return new CharacterProperties(); }
        public void EndUpdateCharacters(CharacterProperties properties) { }
        /// <summary>Starts a new section: a page separator line.</summary>
        public void AppendSection() { Append(DevExpress.XtraPrinting.PrintingSystemBase.PageSeparator); }
        /// <summary>
        /// The file is appended as raw text whatever the format; DevExpress parses it and inserts
        /// its formatted content.
        /// </summary>
        public void AppendDocumentContent(string path, DevExpress.XtraRichEdit.DocumentFormat format) { Append(File.ReadAllText(path)); }
        void Append(string text)
        {
            var current = server.Text;
            server.Text = current.Length == 0 || current.EndsWith("\n") ? current + text : current + Environment.NewLine + text;
            if (!server.Text.EndsWith("\n")) server.Text += Environment.NewLine;
        }
    }
}
