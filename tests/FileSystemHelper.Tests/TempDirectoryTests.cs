/*
 * Checks that TempDirectory creates its folder under the system temp path and deletes the whole
 * tree on dispose. It also covers the opt-outs from creating and deleting, Move, and disposal
 * through TempDirectoryCollection.
 */
using System;
using System.IO;
using Xunit;

namespace FileSystemHelper.Tests
{
    public class TempDirectoryTests
    {
        [Fact]
        public void DisposeDeletesTheTreeUnlessKept()
        {
            TempDirectory directory = new TempDirectory();
            Assert.StartsWith(Path.GetTempPath(), directory.DirectoryPath);
            string nested = Path.Combine(directory.DirectoryPath, "a", "b");
            Directory.CreateDirectory(nested);
            File.WriteAllText(Path.Combine(nested, "read-only"), "x");
            // A read-only file two levels down must not stop dispose from removing the whole tree.
            File.SetAttributes(Path.Combine(nested, "read-only"), FileAttributes.ReadOnly);
            directory.Dispose();
            Assert.False(Directory.Exists(directory.DirectoryPath));

            // Passing false leaves the folder uncreated, and disposing such an instance must not
            // throw.
            using (TempDirectory named = new TempDirectory(false))
            {
                Assert.False(Directory.Exists(named.DirectoryPath));
            }

            TempDirectory kept = new TempDirectory { DeleteDirectoryOnDispose = false };
            kept.Dispose();
            Assert.True(Directory.Exists(kept.DirectoryPath));
            // Dispose left the folder in place, so it is removed here; a plain delete is enough
            // because the folder is empty.
            Directory.Delete(kept.DirectoryPath);
        }

        [Fact]
        public void MoveCarriesContentsAndDisposeFollowsOnlyOnSuccess()
        {
            TempDirectory directory = new TempDirectory();
            string oldPath = directory.DirectoryPath;
            File.WriteAllText(Path.Combine(oldPath, "a.txt"), "x");

            // The parent folder is a fresh GUID that does not exist, so the move fails and the
            // instance must keep its old path and contents.
            string missingParent = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"), "moved");
            Assert.ThrowsAny<IOException>(() => directory.Move(missingParent));
            Assert.Equal(oldPath, directory.DirectoryPath);
            Assert.True(File.Exists(Path.Combine(oldPath, "a.txt")));

            directory.Move(oldPath + "-moved");
            Assert.Equal(oldPath + "-moved", directory.DirectoryPath);
            Assert.False(Directory.Exists(oldPath));
            Assert.True(File.Exists(Path.Combine(directory.DirectoryPath, "a.txt")));
            directory.Dispose();
            Assert.False(Directory.Exists(directory.DirectoryPath));
        }

        [Fact]
        public void CollectionDisposesEveryDirectory()
        {
            // The uncreated folder comes first, so the collection has to get past it and still
            // delete the two folders added after it.
            TempDirectory neverCreated = new TempDirectory(false);
            TempDirectory first = new TempDirectory();
            TempDirectory second = new TempDirectory();
            TempDirectoryCollection collection = new TempDirectoryCollection();
            collection.Add(neverCreated);
            collection.Add(first);
            collection.Add(second);

            collection.Dispose();

            Assert.False(Directory.Exists(first.DirectoryPath));
            Assert.False(Directory.Exists(second.DirectoryPath));
        }
    }
}
