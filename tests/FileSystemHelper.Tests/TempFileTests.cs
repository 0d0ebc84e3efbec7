/*
 * Checks that TempFile creates its file under the temp path and deletes it on dispose. It also
 * covers how names and absolute paths are handled, and checks that the path is tracked through an
 * extension change, a rename and moves.
 */
using System;
using System.IO;
using Xunit;

namespace FileSystemHelper.Tests
{
    public class TempFileTests
    {
        [Fact]
        public void DisposeDeletesTheFileUnlessKept()
        {
            TempFile created = new TempFile();
            Assert.StartsWith(Path.GetTempPath(), created.FilePath);
            Assert.True(File.Exists(created.FilePath));
            created.Dispose();
            Assert.False(File.Exists(created.FilePath));

            string name = Guid.NewGuid().ToString("N");
            File.WriteAllText(Path.Combine(Path.GetTempPath(), name), "old");
            // A bare name resolves under the temp path, and the file written there just before is
            // gone once the instance exists.
            using (TempFile named = new TempFile(name))
            {
                Assert.Equal(Path.Combine(Path.GetTempPath(), name), named.FilePath);
                Assert.False(File.Exists(named.FilePath));
            }

            // Disposing a file whose folder does not exist must not throw.
            new TempFile(Path.Combine(name, "in-missing-folder")).Dispose();

            using (TempDirectory directory = new TempDirectory())
            {
                string absolutePath = Path.Combine(directory.DirectoryPath, "kept");
                File.WriteAllText(absolutePath, "old");
                // The file written just before survives both this construction and, with deletion
                // turned off, disposal.
                TempFile kept = new TempFile(absolutePath, true) { DeleteFileOnDispose = false };
                Assert.Equal(absolutePath, kept.FilePath);
                kept.Dispose();
                Assert.True(File.Exists(absolutePath));
            }
        }

        [Fact]
        public void RelocationKeepsContentAndDisposeFollows()
        {
            using (TempDirectory directory = new TempDirectory())
            {
                string folder = directory.DirectoryPath;
                TempFile file = new TempFile(Path.Combine(folder, "a.tmp"), true);
                File.WriteAllText(file.FilePath, "content");
                // a.txt and b.txt already exist, so the extension change and the rename below both
                // land on occupied names and replace them.
                File.WriteAllText(Path.Combine(folder, "a.txt"), "old");
                File.WriteAllText(Path.Combine(folder, "b.txt"), "old");

                file.ChangeFileExtension(".txt");
                Assert.Equal(Path.Combine(folder, "a.txt"), file.FilePath);
                file.Rename("b.txt");
                Assert.False(File.Exists(Path.Combine(folder, "a.txt")));

                string movedPath = Path.Combine(folder, "new", "b.txt");
                // The target folder does not exist yet; the move still succeeds, keeps the name
                // b.txt and carries the content.
                file.Move(Path.Combine(folder, "new"));
                Assert.Equal(movedPath, file.FilePath);
                Assert.Equal("content", File.ReadAllText(movedPath));

                File.WriteAllText(Path.Combine(folder, "b.txt"), "old");
                // Unlike the rename, the move back onto an existing b.txt fails, and FilePath
                // stays at the moved location.
                Assert.ThrowsAny<IOException>(() => file.Move(folder));
                Assert.Equal(movedPath, file.FilePath);

                file.Dispose();
                Assert.False(File.Exists(movedPath));
            }
        }
    }
}
