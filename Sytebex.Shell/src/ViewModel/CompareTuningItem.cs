/*
 * Holds one named tuning parameter with its pre-retrofit and post-retrofit values side by side;
 * all three are set once in the constructor and are read-only afterwards.
 */
using GalaSoft.MvvmLight;

namespace Sytebex.Shell.ViewModel
{
    public class CompareTuningItem : ObservableObject
    {
        public CompareTuningItem(string itemName, object preRetrofitParam, object postRetrofitParam)
        {
            ItemName = itemName;
            PreRetrofitParam = preRetrofitParam;
            PostRetrofitParam = postRetrofitParam;
        }

        public string ItemName { get; }

        public object PreRetrofitParam { get; }

        public object PostRetrofitParam { get; }
    }
}
