using GalaSoft.MvvmLight;

namespace Sytebex.Shell.Model.Context
{
    /// <summary>
    /// Holds one instance of each state object. The fields are readonly, so bindings to them never
    /// see a replaced instance.
    /// </summary>
    public class ApplicationContext : ObservableObject
    {
        /// <summary>
        /// This is the current global state of the app.
        /// </summary>
        public readonly GlobalState GlobalState = new GlobalState();

        public readonly ProjectInfo ProjectInfo = new ProjectInfo();

        public readonly VisualSettings VisualSettings = new VisualSettings();

        public readonly EditorSettings EditorSettings = new EditorSettings();
    }
}
