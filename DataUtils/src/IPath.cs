/*
 * Routes path joining through a replaceable IPath; PathProxy.pathImpl starts as
 * DummyPathImplementation and may be reassigned.
 */
namespace DataUtils
{
    public interface IPath
    {
        string Combine(string s1, string s2);
    }

    public class DummyPathImplementation : IPath
    {
        public string Combine(string s1, string s2)
        {
            // Always joins with a backslash, so "a" and "b" give "a\b".
            return s1 + "\\" + s2;
        }
    }

    public class PathProxy
    {
        public static IPath pathImpl = new DummyPathImplementation();

        public static string Combine(string s1, string s2)
        {
            return pathImpl.Combine(s1, s2);
        }
    }
}
