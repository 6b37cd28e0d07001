/*
 * Top-level navigation states: the project page or the welcome page.
 */
namespace Sytebex.Shell
{
    public enum MainNavigationState
    {
        ProjectPage,
        WelcomePage
    }
}
