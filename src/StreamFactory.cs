/*
 * Opens text readers and writers on file paths through virtual methods, so a subclass can hand
 * back other readers and writers.
 */
using System.IO;
using System.Text;

namespace FileSystemHelper
{
    public class StreamFactory
    {
        public virtual TextReader CreateReader(string path, Encoding encoding)
        {
            return new StreamReader(path, encoding);
        }

        public virtual TextWriter CreateWriter(string path, bool append, Encoding encoding)
        {
            return new StreamWriter(path, append, encoding);
        }

    }
}
