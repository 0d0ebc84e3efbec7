/*
 * Creates a temporary directory and makes it the process's current directory for the object's
 * lifetime. On disposal it restores the earlier current directory, then lets the base class delete
 * the temporary one.
 */
using System;
using System.IO;
using EntLib5Logging;

namespace FileSystemHelper
{
    public sealed class TempCurrentDirectory : TempDirectory, IDisposable
    {
        readonly string previousCurrentDirectory;

        public TempCurrentDirectory()
        {
            previousCurrentDirectory = Directory.GetCurrentDirectory();
            Directory.SetCurrentDirectory(DirectoryPath);
        }

        public override void Dispose()
        {
            try
            {
                Directory.SetCurrentDirectory(previousCurrentDirectory);
            }
            catch (Exception e)
            {
                Log.Warn($"Failed to set current directory: { previousCurrentDirectory }\r\n{ e }");
            }

            // Runs even when the restore failed, because that failure is only logged.
            base.Dispose();
        }
    }
}
