/*
 * Carries the direction, up or down, that a Clicked event handler receives.
 */
namespace CyriRel.UI.Controls
{
    public class ClickedArgs
    {
        public Direction Direction { get; set; }
    }

    public delegate void Clicked(object sender, ClickedArgs args);

    public enum Direction
    {
        Up,
        Down
    }
}
