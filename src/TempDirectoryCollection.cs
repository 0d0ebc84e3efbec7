/*
 * Gathers temporary directories so that one Dispose call disposes each of them in the order added;
 * the list is not cleared, so a second Dispose disposes them again.
 */
using System;
using System.Collections.Generic;

namespace FileSystemHelper
{
    public sealed class TempDirectoryCollection : IDisposable
    {
        readonly List<TempDirectory> tempDirectories = new List<TempDirectory>();
        public void Add(TempDirectory tempDirectory)
        {
            tempDirectories.Add(tempDirectory);
        }

        public void Dispose()
        {
            foreach (TempDirectory tempDirectory in tempDirectories)
                tempDirectory.Dispose();
        }
    }
}
