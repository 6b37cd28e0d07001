/*
 * Contract for any object that exposes a Windows Forms Panel.
 */
using System.Windows.Forms;

namespace CyriRel.UI.Controls
{
    public interface IPanelHolder
    {
        Panel Panel { get; }
    }
}
