// Stand-in for Mono.Android's Java.Lang.Object (a managed peer holding a string when made from one)
// and Java.IO.File (a path).
using System;

namespace Java.Lang
{
	public class Object : IDisposable
	{
		string value;

		public static implicit operator Object(string value) { return value == null ? null : new Object { value = value }; }
		public override string ToString() { return value ?? base.ToString(); }
		public IntPtr Handle { get { return IntPtr.Zero; } }
		public void Dispose() { }
	}
}

namespace Java.IO
{
	public class File : Java.Lang.Object
	{
		public File(string path) { AbsolutePath = path; }
		public string AbsolutePath { get; }
		public override string ToString() { return AbsolutePath; }
	}
}
