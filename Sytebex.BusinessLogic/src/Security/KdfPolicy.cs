namespace Sytebex.BusinessLogic.Security
{
    /// <summary>
    /// PBKDF2 iteration counts that new password hashes are made with, one for each role. A stored
    /// hash keeps its own count, and one below the target is rehashed after the next match.
    /// </summary>
    public static class KdfPolicy
    {
        public const int IterAdminTarget = 100000;
        public const int IterOperTarget = 50000;
    }
}
