/*
 * Checks that TempCurrentDirectory makes its own folder the working folder. Disposing it must
 * restore the previous working folder and delete its own, even when the previous one is gone.
 */
using System.IO;
using Xunit;

namespace FileSystemHelper.Tests
{
    /// <summary>
    /// The only tests that change the working folder; xunit runs one class's tests one at a time.
    /// </summary>
    public class TempCurrentDirectoryTests
    {
        [Fact]
        public void WorkingFolderIsTheTempFolderInsideAndRestoredAfter()
        {
            string original = Directory.GetCurrentDirectory();
            // The finally block restores the working folder even when an assertion fails, so later
            // tests do not run inside a deleted folder.
            try
            {
                TempCurrentDirectory current = new TempCurrentDirectory();
                Assert.Equal(current.DirectoryPath, Directory.GetCurrentDirectory());
                current.Dispose();
                Assert.Equal(original, Directory.GetCurrentDirectory());
                Assert.False(Directory.Exists(current.DirectoryPath));
            }
            finally
            {
                Directory.SetCurrentDirectory(original);
            }
        }

        [Fact]
        public void DisposeStillDeletesWhenThePreviousFolderIsGone()
        {
            string original = Directory.GetCurrentDirectory();
            try
            {
                TempDirectory previous = new TempDirectory();
                Directory.SetCurrentDirectory(previous.DirectoryPath);
                TempCurrentDirectory current = new TempCurrentDirectory();
                // The previous folder can be deleted here because the working folder is now the
                // new temp folder, so dispose has no folder to go back to.
                Directory.Delete(previous.DirectoryPath);
                current.Dispose();
                Assert.False(Directory.Exists(current.DirectoryPath));
            }
            finally
            {
                Directory.SetCurrentDirectory(original);
            }
        }
    }
}
