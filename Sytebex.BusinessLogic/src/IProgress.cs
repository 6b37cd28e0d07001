using System;

namespace Sytebex.BusinessLogic
{
    /// <summary>
    /// Generic means for tracking progress of time-consuming operations.
    /// </summary>
    public interface IProgress
    {
        /// <summary>
        /// Sets progress value for some operation.
        /// </summary>
        /// <param name="value">Progress value usually between 0.0 and 1.0</param>
        void SetProgress(double value);

        /// <summary>
        /// Raised by overriding classes when progress value has been changed.
        /// </summary>        
        event EventHandler<ProgressEventArgs> ProgressChanged;

        void Cancel();
    }
}
