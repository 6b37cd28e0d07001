/*
 * Collects file paths, then SendMailPopup copies them into an array of Simple MAPI file
 * descriptors in unmanaged memory, passes the message to MAPISendMail and frees that memory
 * afterwards. Paths stay in the list after a send, so later calls attach them again.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;

namespace Sytebex.UI.Reporting.Infrastructure
{
    /// <summary>
    /// Hands exported files to the user's mail program through Simple MAPI: SendMailPopup opens a
    /// new message holding the attachments, for the user to address and send.
    /// </summary>
    public class MAPI
    {
        private const int MAPI_LOGON_UI = 0x00000001;
        private const int MAPI_DIALOG = 0x00000008;

        private readonly List<string> attachments = new List<string>();

        public void AddAttachment(string fileName)
        {
            attachments.Add(fileName);
        }

        /// <summary>
        /// Shows the mail program's new message window. Returns the Simple MAPI result, 0 when the
        /// message was handed over.
        /// </summary>
        public int SendMailPopup(string subject, string body)
        {
            var message = new MapiMessage { subject = subject, noteText = body };
            var fileDescSize = Marshal.SizeOf(typeof(MapiFileDesc));
            message.fileCount = attachments.Count;
            // With no attachments files stays IntPtr.Zero and the finally block frees nothing;
            // otherwise one block holds the descriptors back to back, e.g. three files take 3 ×
            // fileDescSize bytes.
            message.files = attachments.Count == 0 ? IntPtr.Zero : Marshal.AllocHGlobal(fileDescSize * attachments.Count);
            try
            {
                for (var i = 0; i < attachments.Count; i++)
                {
                    // A position of -1 keeps the attachment out of the body text; name is the file
                    // name the mail program shows.
                    var fileDesc = new MapiFileDesc { position = -1, path = attachments[i], name = Path.GetFileName(attachments[i]) };
                    // Descriptor i goes at byte offset i × fileDescSize; false because the block
                    // is freshly allocated and holds no earlier structure to release.
                    Marshal.StructureToPtr(fileDesc, new IntPtr(message.files.ToInt64() + i * fileDescSize), false);
                }
                // LOGON_UI lets the mail program ask for a logon, and DIALOG shows the message
                // window instead of sending at once.
                return MAPISendMail(IntPtr.Zero, IntPtr.Zero, message, MAPI_LOGON_UI | MAPI_DIALOG, 0);
            }
            finally
            {
                if (message.files != IntPtr.Zero)
                {
                    // Releases the ANSI copies of path and name that StructureToPtr allocated,
                    // before the block holding them is freed.
                    for (var i = 0; i < attachments.Count; i++)
                        Marshal.DestroyStructure(new IntPtr(message.files.ToInt64() + i * fileDescSize), typeof(MapiFileDesc));
                    Marshal.FreeHGlobal(message.files);
                }
            }
        }

        [DllImport("MAPI32.DLL", CharSet = CharSet.Ansi)]
        private static extern int MAPISendMail(IntPtr session, IntPtr hwnd, MapiMessage message, int flags, int reserved);

        /// <summary>
        /// Sequential layout maps these fields in declaration order onto the native message, so
        /// reordering them breaks the call.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
        private class MapiMessage
        {
            public int reserved;
            public string subject;
            public string noteText;
            public string messageType;
            public string dateReceived;
            public string conversationID;
            public int flags;
            public IntPtr originator;
            public int recipCount;
            public IntPtr recips;
            public int fileCount;
            public IntPtr files;
        }

        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
        private class MapiFileDesc
        {
            public int reserved;
            public int flags;
            public int position;
            public string path;
            public string name;
            public IntPtr type;
        }
    }
}
