/*
 * Walks the temporary helpers end to end: it writes hello.txt into a temp folder, moves and
 * renames a temp file into that folder, and switches the working folder. It then prints whether
 * each path exists, before and after disposing the three helpers.
 */
using System;
using System.IO;
using System.Text;
using FileSystemHelper;

TempDirectory directory = new TempDirectory();
string textPath = Path.Combine(directory.DirectoryPath, "hello.txt");
using (TextWriter writer = new StreamFactory().CreateWriter(textPath, false, Encoding.UTF8))
{
    writer.WriteLine("Hello");
}

TempFile file = new TempFile();
file.Move(directory.DirectoryPath);
file.Rename("renamed.txt");

TempCurrentDirectory current = new TempCurrentDirectory();
Console.WriteLine($"working folder: { Directory.GetCurrentDirectory() }");

// Show reads paths, so it may only be called after this assignment.
string[] paths = { directory.DirectoryPath, textPath, file.FilePath, current.DirectoryPath };
Show("before disposal");
current.Dispose();
file.Dispose();
directory.Dispose();
Show("after disposal");
Console.WriteLine($"working folder: { Directory.GetCurrentDirectory() }");

void Show(string when)
{
    foreach (string path in paths)
        Console.WriteLine($"{ when }: { path } exists: { File.Exists(path) || Directory.Exists(path) }");
}
