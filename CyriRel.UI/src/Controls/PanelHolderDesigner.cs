using System.ComponentModel;
using System.Windows.Forms.Design;

namespace CyriRel.UI.Controls
{
    /// <summary>
    /// Designer for an IPanelHolder: its Panel is opened to the designer surface, so controls can be
    /// placed in the panel as if it were on the form.
    /// </summary>
    public class PanelHolderDesigner : ParentControlDesigner
    {
        public override void Initialize(IComponent component)
        {
            base.Initialize(component);

            var holder = component as IPanelHolder;
            if (holder != null)
                EnableDesignMode(holder.Panel, "Panel");
        }
    }
}
