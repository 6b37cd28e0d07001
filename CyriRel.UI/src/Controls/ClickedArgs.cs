/*
 * Data object holding one settable Direction value.
 */
namespace CyriRel.UI.Controls
{
	public class ClickedArgs
	{
		public Direction Direction { get; set; }
	}
}
