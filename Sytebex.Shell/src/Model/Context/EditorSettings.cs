/*
 * Observable save-behaviour setting. Through MVVM Light's Set, PropertyChanged fires only when the
 * value changes.
 */
using GalaSoft.MvvmLight;

namespace Sytebex.Shell.Model.Context
{
    public class EditorSettings : ObservableObject
    {
        private BehaviorOnSave _behaviorOnSave;

        public BehaviorOnSave BehaviorOnSave
        {
            get { return _behaviorOnSave; }
            set { Set(() => BehaviorOnSave, ref _behaviorOnSave, value); }
        }
    }
}
