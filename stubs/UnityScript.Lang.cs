// Stand-in for UnityScript.Lang, UnityScript's runtime library, which no registry serves: the
// built-in that src/ calls.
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
}
