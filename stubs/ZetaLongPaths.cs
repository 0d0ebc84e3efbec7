// Stand-in for ZetaLongPaths, an outside long-path file library that no registry here serves:
// only the members this library calls, each handing on to System.IO.
using System.IO;

namespace ZetaLongPaths
{
    public static class ZlpPathHelper
    {
        public static string GetPathRoot(string path)
        {
            return Path.GetPathRoot(path);
        }
    }

    public class ZlpDirectoryInfo
    {
        readonly string path;

        public ZlpDirectoryInfo(string path)
        {
            this.path = path;
        }

        public void MoveTo(ZlpDirectoryInfo destination)
        {
            Directory.Move(path, destination.path);
        }
    }

    public static class ZlpIOHelper
    {
        public static void MoveFile(string sourceFilePath, string destinationFilePath, bool overwriteExisting)
        {
            File.Move(sourceFilePath, destinationFilePath, overwriteExisting);
        }

        public static bool FileExists(string filePath)
        {
            return File.Exists(filePath);
        }

        public static void DeleteFile(string filePath)
        {
            File.Delete(filePath);
        }
    }
}
