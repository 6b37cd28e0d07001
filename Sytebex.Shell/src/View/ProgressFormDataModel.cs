/*
 * Holds the rounded progress percentage that ProgressForm binds its progress bar to, stored
 * through BaseViewModel's Set helper.
 */
using Sytebex.Shell.ViewModel.EditorBase;

namespace Sytebex.Shell.View
{
    internal class ProgressFormDataModel  : BaseViewModel
    {
        private int _percentage = default(int);
        public int Percentage
        {
            get { return _percentage; }
            set { Set(() => Percentage, ref _percentage, value); }
        } 
    }
}
