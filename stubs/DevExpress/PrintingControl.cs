// Stand-in for the DevExpress print preview: a control showing the document's text, the preview bar manager and the preview strings.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraBars;

namespace DevExpress.XtraPrinting.Control
{
    public interface IPrintControl
    {
        PrintingSystemBase PrintingSystem { get; }
        void ExecCommand(PrintingSystemCommand command);
        void ExecCommand(PrintingSystemCommand command, object[] args);
    }

    /// <summary>The print preview: shows the rows of its printing system's document as text, and runs the preview commands through that printing system.</summary>
    public class PrintControl : UserControl, IPrintControl
    {
        readonly TextBox view = new TextBox { Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Both, WordWrap = false, Dock = DockStyle.Fill };
        PrintingSystemBase printingSystem;

        public PrintControl() { Controls.Add(view); }

        public PrintingSystemBase PrintingSystem
        {
            get { return printingSystem; }
            set
            {
                if (printingSystem != null) printingSystem.DocumentChanged -= OnDocumentChanged;
                printingSystem = value;
                if (printingSystem != null) { printingSystem.PrintControl = this; printingSystem.DocumentChanged += OnDocumentChanged; }
                ShowDocument();
            }
        }
        public Document Document { get { return printingSystem?.Document; } }
        public bool ShowPageMargins { get; set; } = true;
        public bool ThumbnailsVisible { get; private set; }
        public float Zoom { get; set; } = 1f;
        public void SetThumbnailsVisibility(bool visible) { ThumbnailsVisible = visible; }
        public void ExecCommand(PrintingSystemCommand command) { printingSystem?.ExecCommand(command); }
        public void ExecCommand(PrintingSystemCommand command, object[] args) { printingSystem?.ExecCommand(command, args); }

        void OnDocumentChanged(object sender, EventArgs e) { ShowDocument(); }
        void ShowDocument()
        {
            view.Text = printingSystem == null ? string.Empty : string.Join(Environment.NewLine, printingSystem.Pages.SelectMany(p => p.TextLines()));
        }
    }
}

namespace DevExpress.XtraPrinting.Preview
{
    /// <summary>The bars of a print preview: one item for each preview command.</summary>
    public class PrintBarManager : BarManager
    {
        readonly Dictionary<PrintingSystemCommand, BarItem> commandItems = new Dictionary<PrintingSystemCommand, BarItem>();
        public PrintBarManager() { MainMenu = new Bar(this, "Main Menu"); }
        public DevExpress.XtraPrinting.Control.PrintControl PrintControl { get; private set; }
        public void Initialize(DevExpress.XtraPrinting.Control.PrintControl printControl) { PrintControl = printControl; Form = printControl; }
        /// <summary>The bar item of a command; clicking it runs the command in the preview.</summary>
        public BarItem GetBarItemByCommand(PrintingSystemCommand command)
        {
            BarItem item;
            if (commandItems.TryGetValue(command, out item)) return item;
            item = new BarButtonItem(this, command.ToString());
            item.ItemClick += (s, e) => PrintControl?.ExecCommand(command);
            commandItems[command] = item;
            return item;
        }
    }
}

namespace DevExpress.XtraPrinting.Localization
{
    public enum PreviewStringId { None, MenuItem, MenuItem_CloseAllTabs, MenuItem_File, MenuItem_View, MenuItem_Export, MenuItem_Send }

    /// <summary>Gives the preview's strings; a subclass set as Active replaces them.</summary>
    public class PreviewLocalizer
    {
        static PreviewLocalizer active = new PreviewLocalizer();
        public static PreviewLocalizer Active { get { return active; } set { active = value ?? new PreviewLocalizer(); } }
        public virtual string Language { get { return "English"; } }
        public virtual string GetLocalizedString(PreviewStringId id)
        {
            return id == PreviewStringId.MenuItem_CloseAllTabs ? "Close All Tabs" : id.ToString().Replace("MenuItem_", string.Empty).Replace('_', ' ');
        }
    }
}
