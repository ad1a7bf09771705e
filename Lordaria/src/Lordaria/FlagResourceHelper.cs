using System.Collections.Generic;
using System.Reflection;

using DataUtils;

namespace Lordaria
{
	public class FlagResourceHelper
	{
		/// <summary>
		/// Country code to flag drawable, for the codes that have a drawable of that name (DO is
		/// _DO_, "do" being a Java keyword).
		/// </summary>
		public static Dictionary<string, int> getFlagResources ()
		{
			Dictionary<string, int> flags = new Dictionary<string, int> ();
			foreach (string code in DataHelper.CountryCodes.Keys) {
				FieldInfo field = typeof(Resource.Drawable).GetField (code) ?? typeof(Resource.Drawable).GetField ("_" + code + "_");
				if (field != null) {
					flags.Add (code, (int)field.GetValue (null));
				}
			}
			return flags;
		}
	}
}
