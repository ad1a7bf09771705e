using System.Text.RegularExpressions;

namespace Lordaria
{
	/// <summary>
	/// The shape of an access key: one letter and 12 digits, as the default device id
	/// "T000000000000"; the letter G marks a group key.
	/// </summary>
	public class KeyCredentials
	{
		public bool IsGroup { get; set; }

		public bool CreateFromKey (string key)
		{
			if (!Regex.IsMatch (key, "^[A-Z][0-9]{12}$")) {
				return false;
			}
			IsGroup = key [0] == 'G';
			return true;
		}
	}
}
