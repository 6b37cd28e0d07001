/*
 * Clipboard operation kinds: copy, cut or paste.
 */
namespace Sytebex.Shell
{
    public enum ClipboardMode
    {
        Copy,
        Cut,
        Paste,
    }
}
