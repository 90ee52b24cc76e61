// Stand-in for UnityScript.Lang, UnityScript's runtime library, which no registry serves: the two
// built-ins that src/ calls.
using System.Globalization;

namespace UnityScript.Lang
{
    public static class UnityBuiltins
    {
        public static int parseInt(string value)
        {
            return int.Parse(value, CultureInfo.InvariantCulture);
        }
    }

    public static class Extensions
    {
        public static int get_length(string value)
        {
            return value.Length;
        }
    }
}
