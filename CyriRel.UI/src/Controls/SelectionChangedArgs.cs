/*
 * Selection-change event data, carrying IsAll, the affected Row and its IsSelected flag, plus its
 * handler delegate.
 */
namespace CyriRel.UI.Controls
{
    public class SelectionChangedEventArgs
    {
        public bool IsAll { get; set; }
        public object Row { get; set; }
        public bool IsSelected { get; set; }
    }

    public delegate void SelectionChangedEventHandler(object sender, SelectionChangedEventArgs args);
}
