/*
 * Turns a rich-text control into a marker that barely shows: at print time it shrinks to 0.1 by
 * 0.1, stops growing, and all of its RTF text is recolored white. The constructor sets an 8-point
 * font and hooks the handler that does this.
 */
using System.Drawing;
using System.Drawing.Printing;
using DevExpress.XtraReports.UI;
using DevExpress.XtraRichEdit;
using DevExpress.XtraRichEdit.API.Native;

namespace Sytebex.UI.Reporting.Infrastructure
{
    public class ReportSectionMarker: XRRichText
    {
       //****************************************************************************************************
       #region Sytebex.UI.Reporting - "NEW" AREA
        public ReportSectionMarker()
        {
            this.Font = new Font(this.Font.FontFamily, 8);
            this.BeforePrint += new PrintEventHandler(OnBeforePrint);
        }
        #endregion
       //****************************************************************************************************
       #region Sytebex.UI.Reporting - "NEW" AREA
        private void OnBeforePrint(object sender, PrintEventArgs e)
        {
            this.Font = new Font(this.Font, this.Font.Style);
            this.SizeF = new SizeF(0.1f, 0.1f);
            this.CanGrow = false;
            // Round-trips the RTF through a document server so that every character in the whole
            // document range turns white; the server is disposed when the block ends.
            using (RichEditDocumentServer server = new RichEditDocumentServer())
            {
                server.RtfText = Rtf;
                CharacterProperties cp = server.Document.BeginUpdateCharacters(server.Document.Range);
                cp.ForeColor = Color.White;
                server.Document.EndUpdateCharacters(cp);
                Rtf = server.RtfText; 
            }
        }
        #endregion
    }
}
