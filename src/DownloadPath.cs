/*
 * Finds the current user's Downloads folder. On Windows version 6 or later it asks the shell for
 * the known folder held in FolderDownloads. If that call fails, or on older systems, it falls back
 * to a folder named Downloads beside the Documents folder.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;

namespace HipaaCustomControls
{
    class DownloadPath
    {
        [DllImport("shell32.dll", CharSet = CharSet.Auto)]
        private static extern int SHGetKnownFolderPath(ref Guid id, int flags, IntPtr token, out IntPtr path);
        private static Guid FolderDownloads = new Guid("374DE290-123F-4565-9164-39C4925E467B");

        public static string GetDownloadsPath()
        {
            string path = null;

            if (Environment.OSVersion.Version.Major >= 6) // Vista or later
            {
                IntPtr pathPtr;

                int hr = SHGetKnownFolderPath(ref FolderDownloads, 0, IntPtr.Zero, out pathPtr);
                if (hr == 0)
                {
                    // A result of zero is success; the returned string is COM memory owned by the
                    // caller, so it is copied first and then freed.
                    path = Marshal.PtrToStringUni(pathPtr);
                    Marshal.FreeCoTaskMem(pathPtr);
                    return path;
                }
            }

            // For example, C:\Users\name\Documents gives C:\Users\name and then
            // C:\Users\name\Downloads.
            path = Path.GetDirectoryName(Environment.GetFolderPath(Environment.SpecialFolder.Personal));
            path = Path.Combine(path, "Downloads");
            return path;
        }
    }
}
