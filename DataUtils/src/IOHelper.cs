/*
 * Sends stream requests through a static provider that can be replaced. The default provider opens
 * no files: reads and saves each get a new MemoryStream, and appends reuse one in-memory stream
 * per file name.
 */
using System.IO;

namespace DataUtils
{
    public class FileIOProviderDumpImplementation : IFileIOProvider
    {
        public Stream ReadFileStream(string file)
        {
            return new MemoryStream();
        }

        public Stream SaveFileStream(string file)
        {
            return new MemoryStream();
        }

        private string _logFilename = "";
        private Stream _logStream = null;

        public Stream AppendFileStream(string file)
        {
            // The same stream is returned while calls keep naming the same file. Asking for
            // another name replaces it, and what was appended under the previous name can no
            // longer be reached here.
            if (_logStream == null || file != _logFilename)
            {
                _logStream = new MemoryStream();
                _logFilename = file;
            }
            return _logStream;
        }
    }

    public class FileIOProviderProxy
    {
        /// <summary>
        /// Every method below forwards to whatever provider is stored here at call time, so assign
        /// the real one before any call.
        /// </summary>
        public static IFileIOProvider fileIOProviderImpl = new FileIOProviderDumpImplementation();

        public static Stream ReadFileStream(string file)
        {
            return fileIOProviderImpl.ReadFileStream(file);
        }

        public static Stream SaveFileStream(string file)
        {
            return fileIOProviderImpl.SaveFileStream(file);
        }

        public static Stream AppendFileStream(string file)
        {
            return fileIOProviderImpl.AppendFileStream(file);
        }
    }
}
