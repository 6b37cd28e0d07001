/*
 * Delegate signature for handlers called when validation fails, receiving ValidationFailedArgs.
 */
namespace Sytebex.Shell.ViewModel
{
    public delegate void ValidationFailed(object sender, ValidationFailedArgs args);
}
