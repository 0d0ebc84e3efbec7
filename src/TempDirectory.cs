/*
 * Reserves a unique directory path under the system temp folder by borrowing the name of a fresh
 * temp file, and creates the directory unless told not to. Disposal deletes it recursively unless
 * DeleteDirectoryOnDispose is cleared. Move relocates the directory and updates DirectoryPath.
 * Paths with the same root are moved directly, while paths on different roots are copied
 * recursively and the source is then deleted.
 */
using System;
using System.IO;
using ZetaLongPaths;
using EntLib5Logging;

namespace FileSystemHelper
{
    public class TempDirectory : IDisposable
    {
        public TempDirectory()
            : this(true)
        {
        }

        public TempDirectory(bool createDirectory)
        {
            // GetTempFileName creates an empty file with a unique name. Its name without extension
            // (tmp1A2B.tmp gives tmp1A2B) becomes the directory name, and the file is deleted once
            // the path is built.
            string tempFilename = Path.GetTempFileName();
            string filename = Path.GetFileNameWithoutExtension(tempFilename);

            if (string.IsNullOrEmpty(filename))
                throw new NullReferenceException("Failed to get temporary file name without extension");

            DirectoryPath = Path.Combine(Path.GetTempPath(), filename);
            File.Delete(tempFilename);

            if (createDirectory)
                Directory.CreateDirectory(DirectoryPath);

            DeleteDirectoryOnDispose = true;
        }

        public string DirectoryPath { get; internal set; }
        public bool DeleteDirectoryOnDispose { get; set; }
        public virtual void Dispose()
        {
            if (DeleteDirectoryOnDispose)
            {
                try
                {
                    // The existence check lets disposal pass quietly when the directory was never
                    // created (createDirectory false) or is already gone; any other error is
                    // logged, not thrown.
                    if (Directory.Exists(DirectoryPath))
                        FileSystemHelper.DeleteDirectory(DirectoryPath, true, true);
                }
                catch (Exception e)
                {
                    Log.Warn($"Failed to delete directory: { DirectoryPath }\r\n{ e }");
                }
            }
        }

        public void Move(string newPath)
        {
            MoveDirectory(DirectoryPath, newPath, false);
            // Set only after the move succeeds, so a failed move leaves DirectoryPath at the old
            // location.
            DirectoryPath = newPath;
        }

        private static void MoveDirectory(string sourcePath, string targetPath, bool overwrite = false)
        {
            // Compares path roots, such as drive letters, because a directory cannot be moved
            // across volumes; different roots fall back to copy then delete.
            if (ZlpPathHelper.GetPathRoot(sourcePath) == ZlpPathHelper.GetPathRoot(targetPath))
            {
                if (overwrite && Directory.Exists(targetPath))
                    Directory.Delete(targetPath, true);

                ZlpDirectoryInfo sourceDirectory = new ZlpDirectoryInfo(sourcePath);
                ZlpDirectoryInfo targetDirectory = new ZlpDirectoryInfo(targetPath);

                sourceDirectory.MoveTo(targetDirectory);
            }
            else
            {
                CopyDirectoryWithOverwrite(sourcePath, targetPath, overwrite);
                Directory.Delete(sourcePath, true);
            }
        }

        private static void CopyDirectoryWithOverwrite(string sourceDir, string targetDir, bool overwrite)
        {
            Directory.CreateDirectory(targetDir);

            string[] filePaths = Directory.GetFiles(sourceDir);
            foreach (string filePath in filePaths)
            {
                string targetFilePath = Path.Combine(targetDir, Path.GetFileName(filePath));
                File.Copy(filePath, targetFilePath, overwrite);
            }

            string[] directoryPaths = Directory.GetDirectories(sourceDir);
            foreach (string directoryPath in directoryPaths)
            {
                string targetDirectoryPath = Path.Combine(targetDir, Path.GetFileName(directoryPath));
                CopyDirectoryWithOverwrite(directoryPath, targetDirectoryPath, overwrite);
            }
        }
    }
}
