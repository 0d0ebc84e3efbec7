/*
 * Tracks a temporary file path, either a new empty file from the system temp folder or a path the
 * caller gives, and deletes the file on disposal unless DeleteFileOnDispose is cleared. Move,
 * ChangeFileExtension and Rename each move the file on disk first and then update FilePath.
 */
using System;
using System.Diagnostics;
using System.IO;
using ZetaLongPaths;
using EntLib5Logging;

namespace FileSystemHelper
{
    [DebuggerDisplay("{FilePath}")]
    public class TempFile : IDisposable
    {
        public TempFile()
        {
            FilePath = Path.GetTempFileName();
            DeleteFileOnDispose = true;
        }

        /// <summary>
        /// When absolute is false, the path is joined to the temp folder and any file already there
        /// is deleted first; when it is true, the path is used as given and the file is left
        /// untouched.
        /// </summary>
        public TempFile(string relativeFilePath, bool absolute = false)
        {
            if (absolute)
            {
                FilePath = relativeFilePath;
            }
            else
            {
                FilePath = Path.Combine(Path.GetTempPath(), relativeFilePath);
                FileSystemHelper.DeleteFile(FilePath);
            }

            DeleteFileOnDispose = true;
        }

        public string FilePath { get; internal set; }

        public bool DeleteFileOnDispose { get; set; }

        public virtual void Dispose()
        {
            if (DeleteFileOnDispose)
            {
                try
                {
                    FileSystemHelper.DeleteFile(FilePath);
                }
                catch (Exception e)
                {
                    Log.Warn($"Failed to delete file: { FilePath }\r\n{ e }");
                }
            }
        }

        public void Move(string newParentPath)
        {
            string filename = Path.GetFileName(FilePath);
            string targetPath = Path.Combine(newParentPath, filename);

            // The destination folder is created first, so moving into a new subfolder does not
            // fail for a missing parent.
            if (!Directory.Exists(newParentPath))
                Directory.CreateDirectory(newParentPath);

            ZlpIOHelper.MoveFile(FilePath, targetPath, false);
            FilePath = targetPath;
        }

        public void ChangeFileExtension(string extension)
        {
            string targetPath = Path.ChangeExtension(FilePath, extension);
            ZlpIOHelper.MoveFile(FilePath, targetPath, true);
            FilePath = targetPath;
        }

        public void Rename(string newName)
        {
            // The new name stays in the current folder; for example, C:\Temp\a.tmp renamed to
            // b.txt becomes C:\Temp\b.txt.
            string targetPath = Path.Combine(Path.GetDirectoryName(FilePath), newName);
            if (ZlpIOHelper.FileExists(targetPath))
                ZlpIOHelper.DeleteFile(targetPath);

            ZlpIOHelper.MoveFile(FilePath, targetPath, true);
            FilePath = targetPath;
        }

        public override string ToString()
        {
            return FilePath;
        }
    }
}
