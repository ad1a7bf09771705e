using System.IO;

using DataUtils;

namespace Lordaria
{
	/// <summary>
	/// Platform paths for DataUtils (PathProxy).
	/// </summary>
	public class PathImpl : IPath
	{
		public string Combine (string s1, string s2)
		{
			return Path.Combine (s1, s2);
		}
	}
}
