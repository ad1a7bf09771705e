/*
 * Implements IConsole by passing each overload, with the same arguments, to
 * System.Console.WriteLine. Format strings and their arguments are therefore expanded by Console
 * using the current culture. Once this object is assigned as the DataUtils console, the library's
 * log messages appear on the platform console.
 */
using System;

using DataUtils;

namespace Lordaria
{
	/// <summary>
	/// Platform console for DataUtils (ConsoleProxy).
	/// </summary>
	public class ConsoleImpl : IConsole
	{
		/// <summary>
		/// Each method has a single statement with no extra formatting, prefixing or buffering.
		/// </summary>
		public void WriteLine () { Console.WriteLine (); }
		public void WriteLine (bool value) { Console.WriteLine (value); }
		public void WriteLine (char value) { Console.WriteLine (value); }
		public void WriteLine (char[] value) { Console.WriteLine (value); }
		public void WriteLine (decimal value) { Console.WriteLine (value); }
		public void WriteLine (double value) { Console.WriteLine (value); }
		public void WriteLine (int value) { Console.WriteLine (value); }
		public void WriteLine (long value) { Console.WriteLine (value); }
		public void WriteLine (object value) { Console.WriteLine (value); }
		public void WriteLine (float value) { Console.WriteLine (value); }
		public void WriteLine (string value) { Console.WriteLine (value); }
		public void WriteLine (uint value) { Console.WriteLine (value); }
		public void WriteLine (ulong value) { Console.WriteLine (value); }
		/// <summary>
		/// The format string and its argument are handed on unchanged, so composite formatting
		/// happens in Console.WriteLine.
		/// </summary>
		public void WriteLine (string msg, object value) { Console.WriteLine (msg, value); }
		/// <summary>
		/// The array is passed on as the params argument list and is not treated as a single value.
		/// </summary>
		public void WriteLine (string msg, object[] arg) { Console.WriteLine (msg, arg); }
		/// <summary>
		/// Writes only count characters starting at index from the buffer.
		/// </summary>
		public void WriteLine (char[] buffer, int index, int count) { Console.WriteLine (buffer, index, count); }
		public void WriteLine (string msg, object arg0, object arg1) { Console.WriteLine (msg, arg0, arg1); }
		public void WriteLine (string msg, object arg0, object arg1, object arg2) { Console.WriteLine (msg, arg0, arg1, arg2); }
		public void WriteLine (string msg, object arg0, object arg1, object arg2, object arg3) { Console.WriteLine (msg, arg0, arg1, arg2, arg3); }
		public void WriteLine (string msg, object arg0, object arg1, object arg2, object arg3, object arg4) { Console.WriteLine (msg, arg0, arg1, arg2, arg3, arg4); }
		public void WriteLine (string msg, object arg0, object arg1, object arg2, object arg3, object arg4, object arg5) { Console.WriteLine (msg, arg0, arg1, arg2, arg3, arg4, arg5); }
		/// <summary>
		/// The seven-argument form is passed through in the same way, and Console takes it through
		/// its params overload.
		/// </summary>
		public void WriteLine (string msg, object arg0, object arg1, object arg2, object arg3, object arg4, object arg5, object arg6) { Console.WriteLine (msg, arg0, arg1, arg2, arg3, arg4, arg5, arg6); }
	}
}
