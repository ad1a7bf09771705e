/*
 * Abstracts line-based text output with the same overload set as System.Console.WriteLine, so code
 * can write through an implementation instead of the console directly.
 */
namespace DataUtils
{
    public interface IConsole
    {
        void WriteLine();
        void WriteLine(bool value);
        void WriteLine(char value);
        void WriteLine(char[] value);
        void WriteLine(decimal value);
        void WriteLine(double value);
        void WriteLine(int value);
        void WriteLine(long value);
        void WriteLine(object value);
        void WriteLine(float value);
        void WriteLine(string value);
        void WriteLine(uint value);
        void WriteLine(ulong value);
        /// <summary>
        /// These overloads follow Console's composite formatting: msg is a format string whose
        /// placeholders are filled from the arguments that follow.
        /// </summary>
        void WriteLine(string msg, object value);
        void WriteLine(string msg, object[] arg);
        /// <summary>
        /// Follows Console's overload that writes count characters of buffer starting at index.
        /// </summary>
        void WriteLine(char[] buffer, int index, int count);
        void WriteLine(string msg, object arg0, object arg1);
        void WriteLine(string msg, object arg0, object arg1, object arg2);
        void WriteLine(string msg, object arg0, object arg1, object arg2, object arg3);
        void WriteLine(string msg, object arg0, object arg1, object arg2, object arg3, object arg4);
        void WriteLine(string msg, object arg0, object arg1, object arg2, object arg3, object arg4, object arg5);
        void WriteLine(string msg, object arg0, object arg1, object arg2, object arg3, object arg4, object arg5, object arg6);
    }
}
