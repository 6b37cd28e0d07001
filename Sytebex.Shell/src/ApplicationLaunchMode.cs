/*
 * Named launch modes for the application: PROD, DEV or TEST.
 */
namespace Sytebex.Shell
{
    public enum ApplicationLaunchMode
    {
        PROD,
        DEV,
        TEST
    }
}
