/*
 * Copies a source file onto a target path, overwriting it, and can first keep the previous target
 * beside it with a ".bak" suffix.
 */
using System.IO;

namespace Sytebex.Data.Helpers
{
    public static class IO
    {
        public static void SaveWithBackup(string source, string target, bool backup = false)
        {
            var path1 = Path.GetFullPath(source);
            var path2 = Path.GetFullPath(target);
            var path2Backup = path2 + ".bak";

            // Backup Target File if wanted.
            if (backup)
            {
                // File.Move throws when its destination exists, so any older backup is deleted
                // first; only one backup is kept.
                if (File.Exists(path2Backup)) { File.Delete(path2Backup); }
                if (File.Exists(path2)) { File.Move(path2, path2Backup); }
            }

            // Copy Temp File
            File.Copy(path1, path2, true);
        }
    }
}
