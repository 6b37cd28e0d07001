/*
 * Contract through which validation code adds warning and error messages to a context.
 */
namespace Sytebex.Shell.ViewModel
{
    public interface IValidationContext
    {
        void AddWarningToContext(string warningMessage);
        void AddErrorToContext(string errorMessage);
    }
}
