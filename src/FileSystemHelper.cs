using System.IO;

namespace FileSystemHelper
{
    public static class FileSystemHelper
    {
        public static void DeleteFile(string filePath)
        {
            if (File.Exists(filePath))
                File.Delete(filePath);
        }

        /// <summary>
        /// Clears read-only attributes first when asked, so a read-only file does not keep a temp
        /// folder alive.
        /// </summary>
        public static void DeleteDirectory(string directoryPath, bool recursive, bool removeReadOnly)
        {
            if (removeReadOnly)
            {
                foreach (string filePath in Directory.GetFiles(directoryPath, "*", SearchOption.AllDirectories))
                    File.SetAttributes(filePath, File.GetAttributes(filePath) & ~FileAttributes.ReadOnly);
            }

            Directory.Delete(directoryPath, recursive);
        }
    }
}
