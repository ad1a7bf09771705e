using System.IO;

using DataUtils;

namespace Lordaria
{
	/// <summary>
	/// Platform files for DataUtils (FileIOProviderProxy); the caller disposes each stream.
	/// </summary>
	public class FileIOProviderImpl : IFileIOProvider
	{
		public Stream ReadFileStream (string file)
		{
			return File.OpenRead (file);
		}

		public Stream SaveFileStream (string file)
		{
			return File.Create (file);
		}

		public Stream AppendFileStream (string file)
		{
			return new FileStream (file, FileMode.Append);
		}
	}
}
