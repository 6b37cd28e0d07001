/*
 * Builds a page header or footer panel with three slots, left, middle and right, each of which can
 * show a date/time or custom text, a page number or an image. The constructor creates a picture, a
 * label and a page-info control for each slot and fills the format tables, but lays nothing out.
 * At BeforePrint the panel reads ProjectSettings from its root report and stretches itself over
 * the band height and the printable page width. For each slot it then either hides the slot's
 * controls or passes that slot's settings to SetHeaderFooterControls, which shows one control,
 * fills it and places it. The isFooter flag, fixed at construction, decides whether header or
 * footer settings are read.
 */
using System;
using DevExpress.XtraReports.UI;
using Sytebex.Data.Model;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;

namespace Sytebex.UI.Reporting.Infrastructure
{
    public class ReportPageHeaderFooter : XRPanel
    {
        /// <summary>
        /// Set once by the constructor; when true, OnBeforePrint reads the ReportPageFooter
        /// settings instead of the ReportPageHeader ones.
        /// </summary>
        private bool isFooter = false;
       #region Sytebex.UI.Reporting - "NEW" AREA
        /// <summary>
        /// Three controls per slot; SetHeaderFooterControls chooses which one of a slot's three is
        /// visible, and OnBeforePrint hides all three for an inactive slot.
        /// </summary>
        private XRPictureBox xrPictureLeft;
        private XRLabel xrCustomTextLeft;
        private XRPageInfo xrPageNumberLeft;
        private XRPictureBox xrPictureMiddle;
        private XRLabel xrCustomTextMiddle;
        private XRPageInfo xrPageNumberMiddle;
        private XRPictureBox xrPictureRight;
        private XRLabel xrCustomTextRight;
        private XRPageInfo xrPageNumberRight;
        #endregion
       //****************************************************************************************************
       #region Sytebex.UI.Reporting - "NEW" AREA
        private string[] dateTimeFormat;
        /// <summary>
        /// Both tables are indexed directly by the DateFormat and PNumberFormat settings, so a
        /// setting outside 0 to 8 or 0 to 3 throws IndexOutOfRangeException at print time.
        /// </summary>
        private string[] pageNumberFormat;
        #endregion
       //****************************************************************************************************
       #region Sytebex.UI.Reporting - "NEW" AREA
        public ReportPageHeaderFooter(bool _isFooter = false)
        {
            // Each control is added to the panel's Controls, and each label and page info gets
            // left, centered or right text alignment to match its slot.
            isFooter = _isFooter;
            xrPictureLeft = new XRPictureBox();
            this.Controls.Add(xrPictureLeft);
            xrCustomTextLeft = new XRLabel();
            this.Controls.Add(xrCustomTextLeft);
            xrCustomTextLeft.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            xrPageNumberLeft = new XRPageInfo();
            this.Controls.Add(xrPageNumberLeft);
            xrPageNumberLeft.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            xrPictureMiddle = new XRPictureBox();
            this.Controls.Add(xrPictureMiddle);
            xrCustomTextMiddle = new XRLabel();
            this.Controls.Add(xrCustomTextMiddle);
            xrCustomTextMiddle.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            xrPageNumberMiddle = new XRPageInfo();
            this.Controls.Add(xrPageNumberMiddle);
            xrPageNumberMiddle.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            xrPictureRight = new XRPictureBox();
            this.Controls.Add(xrPictureRight);
            xrCustomTextRight = new XRLabel();
            this.Controls.Add(xrCustomTextRight);
            xrCustomTextRight.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            xrPageNumberRight = new XRPageInfo();
            this.Controls.Add(xrPageNumberRight);
            xrPageNumberRight.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            // Must run before any printing, because SetHeaderFooterControls indexes these arrays;
            // the start page number is 1 unless it is changed before printing.
            InitializeFormatStrings();
            this.ReportStartPageNumber = 1;
        }
        #endregion
       //****************************************************************************************************
       #region Sytebex.UI.Reporting - "NEW" AREA
        public Sytebex.Data.Model.ProjectSettings ProjectSettings { get; set; }
        #endregion
       //****************************************************************************************************
       #region Sytebex.UI.Reporting - "NEW" AREA
        public int ReportStartPageNumber { get; set; }
        #endregion
       //****************************************************************************************************
       #region Sytebex.UI.Reporting - "NEW" AREA
        private void InitializeFormatStrings()
        {
            // Standard and custom .NET date/time format strings applied to DateTime.Now in the
            // current culture, e.g. index 2 ("D") gives the long date pattern.
            dateTimeFormat = new string[] {"d", "g", "D", "f", "MMM. d, yyyy", "MMM. d, yyyy h:mm tt", "MMM. yyyy", "Y", "t"};
            // Indices 0 and 1 put the page number at {0} as it is or between dashes; indices 2 and
            // 3 come from localized resource strings.
            pageNumberFormat = new string[] { "{0}", "- {0} -", Sytebex.UI.Infrastructure.Resources.Strings.ReportPageNumberFormat_0_of_1, Sytebex.UI.Infrastructure.Resources.Strings.ReportPageNumberFormat_Page_0_of_1 };
        }
        #endregion
       //****************************************************************************************************
       #region Sytebex.UI.Reporting - "NEW" AREA
        private Image byteArrayToImage(byte[] byteArrayIn)
        {
            // Null bytes give a null image; the Image case in SetHeaderFooterControls converts
            // only non-null bytes.
            if (byteArrayIn == null) { return null; }
            // The MemoryStream is not disposed here, because GDI+ needs the source stream of an
            // Image made by FromStream to stay open for the image's lifetime. Bytes that are not a
            // readable image make FromStream throw ArgumentException.
            Image returnImage = Image.FromStream(new MemoryStream(byteArrayIn));
            return returnImage;
        }
        #endregion
       //****************************************************************************************************
       #region Sytebex.UI.Reporting - "NEW" AREA
        private void SetFont(XRControl xrControl, string fontstring)
        {
            // The stored font string is one leading digit cast to FontStyle, then the family name,
            // then optionally a newline and the size. E.g. "1Arial", newline, "12" gives bold
            // Arial at 12, and "2Arial" gives italic Arial at the default size 9. A null or empty
            // string leaves the control's font unchanged.
            if (!String.IsNullOrEmpty(fontstring))
            {
                // int.Parse of the first character throws FormatException if it is not a digit, so
                // only a single-digit style value from 0 to 9 fits.
                FontStyle fontStyle = (FontStyle)int.Parse(fontstring.Substring(0,1));
                // Default size when no size line is given or its text fails to parse. The parsed
                // value replaces it only when parsing succeeds.
                float fontsize = 9;
                // The search starts at index 1 so the style digit is skipped; for "1Arial",
                // newline, "12", pos is 6.
                int pos = fontstring.IndexOf(Environment.NewLine, 1);
                if (pos > 0)
                {
                    float parsedSize;
                    // The size text is parsed in the current culture, so text that does not parse
                    // in it keeps the default of 9.
                    if (float.TryParse(fontstring.Substring(pos + Environment.NewLine.Length), out parsedSize))
                    {
                        fontsize = parsedSize;
                    }
                }
                else
                {
                    // Without a newline, everything after the style digit is the family name.
                    pos = fontstring.Length;
                }
                // Takes the characters between the style digit and the newline, e.g. Substring(1,
                // 5) gives "Arial" for the example above.
                string fontname = fontstring.Substring(1, pos - 1);
                // This Font constructor takes the size in points.
                xrControl.Font = new Font(fontname, fontsize, fontStyle);
            }
        }
        #endregion
       //****************************************************************************************************
       #region Sytebex.UI.Reporting - "NEW" AREA
        private void SetHeaderFooterControls(ReportPageHeaderFooterType type, Int32 dateFormat, Int32 numberFormat, string customText, string fontstring, byte[] image, XRPictureBox xrPicture, XRLabel xrCustomText, XRPageInfo xrPageNumber, string adjustType)
        {
            // Configures one slot. Only the control that matches the type is shown, filled and
            // placed. For None nothing is touched, so the slot's controls keep their current
            // visibility.
            switch (type)
            {
                case ReportPageHeaderFooterType.None:
                    {
                        break;
                    }
                case ReportPageHeaderFooterType.DateTime:
                case ReportPageHeaderFooterType.CustomText:
                    {
                        xrPicture.Visible = false;
                        xrPageNumber.Visible = false;
                        xrCustomText.Visible = true;
                        if (type == ReportPageHeaderFooterType.DateTime)
                        {
                            // The date comes from the clock when BeforePrint runs and is formatted
                            // by the table entry at dateFormat.
                            xrCustomText.Text = DateTime.Now.ToString(dateTimeFormat[dateFormat]);
                        }
                        else
                        {
                            xrCustomText.Text = customText;
                        }
                        // The font has to be set before measuring, because the width below comes
                        // from the text measured in that font.
                        SetFont(xrCustomText, fontstring);
                        SizeF size=DevExpress.XtraPrinting.BrickGraphics.MeasureString(xrCustomText.Text, xrCustomText.Font, 0, null, GraphicsUnit.Pixel);
                        // Label width is the measured text width plus 20, so it follows the text,
                        // not the slot.
                        xrCustomText.WidthF=size.Width+20;
                        // Centers the label vertically in the band, e.g. a band 40 high and a
                        // label 25 high give TopF 7.5.
                        xrCustomText.TopF=this.Band.HeightF / 2 - xrCustomText.HeightF / 2;
                        // For Middle and Right the left edge is computed; for Left the label keeps
                        // whatever LeftF it already has.
                        if (adjustType == "Middle")
                        {
                            // WidthF is the panel width set in OnBeforePrint, so this centers the
                            // label on the panel: width 650 and label 120 give LeftF 265.
                            xrCustomText.LeftF = WidthF / 2 - xrCustomText.WidthF / 2;
                        }
                        else if (adjustType == "Right")
                        {
                            // Printable width minus control width puts the right edge against the
                            // right margin: page 850, margins 100 each and label 120 give LeftF
                            // 530.
                            xrCustomText.LeftF = RootReport.PageWidth - RootReport.Margins.Left - RootReport.Margins.Right - xrCustomText.WidthF;
                        }
                        break;
                    }
                case ReportPageHeaderFooterType.PageNumber:
                    {
                        xrPicture.Visible = false;
                        xrCustomText.Visible = false;
                        xrPageNumber.Visible = true;
                        // Page numbering for this control starts at ReportStartPageNumber.
                        xrPageNumber.StartPageNumber = this.ReportStartPageNumber;
                        xrPageNumber.Format = pageNumberFormat[numberFormat];
                        SetFont(xrPageNumber, fontstring);
                        // Same vertical centering as the text case; the page info keeps its own
                        // width for horizontal placement.
                        xrPageNumber.TopF = this.Band.HeightF / 2 - xrPageNumber.HeightF / 2;
                        if (adjustType == "Middle")
                        {
                            xrPageNumber.LeftF = WidthF / 2 - xrPageNumber.WidthF / 2;
                        }
                        else if (adjustType == "Right")
                        {
                            xrPageNumber.LeftF = RootReport.PageWidth - RootReport.Margins.Left - RootReport.Margins.Right - xrPageNumber.WidthF;
                        }
                        break;
                    }
                case ReportPageHeaderFooterType.Image:
                    {
                        xrCustomText.Visible = false;
                        xrPageNumber.Visible = false;
                        // With no image bytes, the picture's visibility and layout stay as they
                        // were.
                        if (image != null)
                        {
                            xrPicture.Visible = true;
                            xrPicture.TopF = 0;
                            // Image takes the full panel height, and its width follows from the
                            // image aspect ratio, e.g. a 200x100 image in a 40-high band gets
                            // width 80.
                            xrPicture.HeightF = this.HeightF;
                            // ZoomImage scales the picture inside the box and keeps its
                            // proportions; the width computed below gives the box the same ratio.
                            xrPicture.Sizing = DevExpress.XtraPrinting.ImageSizeMode.ZoomImage;
                            xrPicture.Image = byteArrayToImage(image);
                            // The ratio uses the decoded image's pixel width and height.
                            float aspectRatio = (float)xrPicture.Image.Width / xrPicture.Image.Height;
                            xrPicture.WidthF = xrPicture.HeightF * aspectRatio;
                            if (adjustType == "Middle")
                            {
                                xrPicture.LeftF = WidthF / 2 - xrPicture.WidthF / 2;
                            }
                            else if (adjustType == "Right")
                            {
                                xrPicture.LeftF = RootReport.PageWidth - RootReport.Margins.Left - RootReport.Margins.Right - xrPicture.WidthF;
                            }
                            else
                            {
                                // Left-slot images are pinned to the panel's left edge, unlike
                                // left-slot text and page numbers.
                                xrPicture.LeftF = 0;
                            }
                        }
                        break;
                    }
            }
        }
        #endregion
       //****************************************************************************************************
       #region Sytebex.UI.Reporting - "NEW" AREA
        protected override void OnBeforePrint(PrintEventArgs e)
        {
            // The root report must be a ReportTemplate; otherwise the cast gives null and the
            // first settings read throws NullReferenceException. Any ProjectSettings value
            // assigned earlier is replaced here.
            ProjectSettings = (this.RootReport as ReportTemplate).ProjectSettings;
            // The panel is sized before the slots are laid out, since image height and middle
            // centering read this panel's HeightF and WidthF.
            this.LeftF = 0;
            this.TopF = 0;
            this.HeightF = this.Band.HeightF;
            // Printable width is the page width minus both side margins, the same value right
            // alignment uses.
            this.WidthF = RootReport.PageWidth - RootReport.Margins.Left - RootReport.Margins.Right;
            if (!isFooter)
            {
                if (ProjectSettings.ReportPageHeaderLeftActive)
                {
                    SetHeaderFooterControls(ProjectSettings.ReportPageHeaderLeftType, ProjectSettings.ReportPageHeaderLeftDateFormat, ProjectSettings.ReportPageHeaderLeftPNumberFormat, ProjectSettings.ReportPageHeaderLeftText, ProjectSettings.ReportPageHeaderLeftFont, ProjectSettings.ReportPageHeaderLeftImage, xrPictureLeft, xrCustomTextLeft, xrPageNumberLeft, "Left");
                }
                else
                {
                    // An inactive slot hides all three of its controls, whatever its type setting
                    // is.
                    xrPictureLeft.Visible = false;
                    xrCustomTextLeft.Visible = false;
                    xrPageNumberLeft.Visible = false;
                }
                if (ProjectSettings.ReportPageHeaderMiddleActive)
                {
                    SetHeaderFooterControls(ProjectSettings.ReportPageHeaderMiddleType, ProjectSettings.ReportPageHeaderMiddleDateFormat, ProjectSettings.ReportPageHeaderMiddlePNumberFormat, ProjectSettings.ReportPageHeaderMiddleText, ProjectSettings.ReportPageHeaderMiddleFont, ProjectSettings.ReportPageHeaderMiddleImage, xrPictureMiddle, xrCustomTextMiddle, xrPageNumberMiddle, "Middle");
                }
                else
                {
                    xrPictureMiddle.Visible = false;
                    xrCustomTextMiddle.Visible = false;
                    xrPageNumberMiddle.Visible = false;
                }
                if (ProjectSettings.ReportPageHeaderRightActive)
                {
                    SetHeaderFooterControls(ProjectSettings.ReportPageHeaderRightType, ProjectSettings.ReportPageHeaderRightDateFormat, ProjectSettings.ReportPageHeaderRightPNumberFormat, ProjectSettings.ReportPageHeaderRightText, ProjectSettings.ReportPageHeaderRightFont, ProjectSettings.ReportPageHeaderRightImage, xrPictureRight, xrCustomTextRight, xrPageNumberRight, "Right");
                }
                else
                {
                    xrPictureRight.Visible = false;
                    xrCustomTextRight.Visible = false;
                    xrPageNumberRight.Visible = false;
                }
            }
            else
            {
                // The same three slots, fed from the footer settings.
                if (ProjectSettings.ReportPageFooterLeftActive)
                {
                    SetHeaderFooterControls(ProjectSettings.ReportPageFooterLeftType, ProjectSettings.ReportPageFooterLeftDateFormat, ProjectSettings.ReportPageFooterLeftPNumberFormat, ProjectSettings.ReportPageFooterLeftText, ProjectSettings.ReportPageFooterLeftFont, ProjectSettings.ReportPageFooterLeftImage, xrPictureLeft, xrCustomTextLeft, xrPageNumberLeft, "Left");
                }
                else
                {
                    xrPictureLeft.Visible = false;
                    xrCustomTextLeft.Visible = false;
                    xrPageNumberLeft.Visible = false;
                }
                if (ProjectSettings.ReportPageFooterMiddleActive)
                {
                    SetHeaderFooterControls(ProjectSettings.ReportPageFooterMiddleType, ProjectSettings.ReportPageFooterMiddleDateFormat, ProjectSettings.ReportPageFooterMiddlePNumberFormat, ProjectSettings.ReportPageFooterMiddleText, ProjectSettings.ReportPageFooterMiddleFont, ProjectSettings.ReportPageFooterMiddleImage, xrPictureMiddle, xrCustomTextMiddle, xrPageNumberMiddle, "Middle");
                }
                else
                {
                    xrPictureMiddle.Visible = false;
                    xrCustomTextMiddle.Visible = false;
                    xrPageNumberMiddle.Visible = false;
                }
                if (ProjectSettings.ReportPageFooterRightActive)
                {
                    SetHeaderFooterControls(ProjectSettings.ReportPageFooterRightType, ProjectSettings.ReportPageFooterRightDateFormat, ProjectSettings.ReportPageFooterRightPNumberFormat, ProjectSettings.ReportPageFooterRightText, ProjectSettings.ReportPageFooterRightFont, ProjectSettings.ReportPageFooterRightImage, xrPictureRight, xrCustomTextRight, xrPageNumberRight, "Right");
                }
                else
                {
                    xrPictureRight.Visible = false;
                    xrCustomTextRight.Visible = false;
                    xrPageNumberRight.Visible = false;
                }
            }
            // Called last, so BeforePrint handlers see the finished layout.
            base.OnBeforePrint(e);
        }
        #endregion
    }
}
