/*
 * Routes DataUtils console output through a replaceable IConsole held in a static field.
 * ConsoleProxy's static WriteLine overloads forward their arguments unchanged to that field, and
 * the default implementation is a no-op that discards them. Output appears only after another
 * IConsole is assigned to consoleImpl.
 */
namespace DataUtils
{
    /// <summary>
    /// Default console. Every call is discarded.
    /// </summary>
    public class DummyConsoleImplementation : IConsole
    {
        /// <summary>
        /// Every overload has an empty body, so nothing is formatted or evaluated beyond the
        /// arguments the caller already built.
        /// </summary>
        public void WriteLine() { }
        public void WriteLine(bool value) { }
        public void WriteLine(char value) { }
        public void WriteLine(char[] value) { }
        public void WriteLine(decimal value) { }
        public void WriteLine(double value) { }
        public void WriteLine(int value) { }
        public void WriteLine(long value) { }
        public void WriteLine(object value) { }
        public void WriteLine(float value) { }
        public void WriteLine(string value) { }
        public void WriteLine(uint value) { }
        public void WriteLine(ulong value) { }
        public void WriteLine(string msg, object value) { }
        public void WriteLine(string msg, object[] arg) { }
        public void WriteLine(char[] buffer, int index, int count) { }
        public void WriteLine(string msg, object arg0, object arg1) { }
        public void WriteLine(string msg, object arg0, object arg1, object arg2) { }
        public void WriteLine(string msg, object arg0, object arg1, object arg2, object arg3) { }
        public void WriteLine(string msg, object arg0, object arg1, object arg2, object arg3, object arg4) { }
        public void WriteLine(string msg, object arg0, object arg1, object arg2, object arg3, object arg4, object arg5) { }
        public void WriteLine(string msg, object arg0, object arg1, object arg2, object arg3, object arg4, object arg5, object arg6) { }
    }

    /// <summary>
    /// Static facade that exposes only five of the IConsole overloads; other argument shapes have
    /// to call consoleImpl directly.
    /// </summary>
    public class ConsoleProxy
    {
        /// <summary>
        /// Every static call below goes through whatever console is assigned here. Until it is
        /// replaced, output is discarded.
        /// </summary>
        public static IConsole consoleImpl = new DummyConsoleImplementation();

        /// <summary>
        /// Value types passed here are boxed and reach the object overload, not the typed ones.
        /// </summary>
        public static void WriteLine(object value)
        {
            consoleImpl.WriteLine(value);
        }

        public static void WriteLine(string value)
        {
            consoleImpl.WriteLine(value);
        }

        /// <summary>
        /// The format string and its arguments are forwarded separately, so the implementation is
        /// the one that formats them; the dummy never does.
        /// </summary>
        public static void WriteLine(string msg, object value)
        {
            consoleImpl.WriteLine(msg, value);
        }

        public static void WriteLine(string msg, object arg0, object arg1)
        {
            consoleImpl.WriteLine(msg, arg0, arg1);
        }

        /// <summary>
        /// Six arguments after the format string, which maps onto the matching six-argument
        /// interface overload.
        /// </summary>
        public static void WriteLine(string msg, object arg0, object arg1, object arg2, object arg3, object arg4, object arg5)
        {
            consoleImpl.WriteLine(msg, arg0, arg1, arg2, arg3, arg4, arg5);
        }
    }
}
