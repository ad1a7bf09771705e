/*
 * Abstracts opening read, save and append streams for a file named by a string, leaving storage
 * details to implementations.
 */
using System.Xml.Serialization;
using Newtonsoft.Json;
using System.IO;

namespace DataUtils
{
    public interface IFileIOProvider
    {
        Stream ReadFileStream(string file);
        Stream SaveFileStream(string file);
        Stream AppendFileStream(string file);
    }
}
