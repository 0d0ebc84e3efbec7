/*
 * Checks that StreamFactory writers overwrite when the append flag is false and append when it is
 * true, and that its reader decodes the same encoding.
 */
using System.IO;
using System.Text;
using Xunit;

namespace FileSystemHelper.Tests
{
    public class StreamFactoryTests
    {
        [Fact]
        public void WriterOverwritesOrAppendsAndReaderReadsBack()
        {
            StreamFactory factory = new StreamFactory();
            using (TempFile file = new TempFile())
            {
                File.WriteAllText(file.FilePath, "replaced");
                using (TextWriter writer = factory.CreateWriter(file.FilePath, false, Encoding.Unicode))
                {
                    writer.Write("Grüße");
                }

                using (TextWriter writer = factory.CreateWriter(file.FilePath, true, Encoding.Unicode))
                {
                    writer.Write(" €");
                }

                using (TextReader reader = factory.CreateReader(file.FilePath, Encoding.Unicode))
                {
                    // The expected text leaves no room for leftover bytes of the earlier
                    // "replaced" or for any extra character between the two writes.
                    Assert.Equal("Grüße €", reader.ReadToEnd());
                }
            }
        }
    }
}
