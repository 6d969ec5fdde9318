/*
 * Static wrapper over string.IsNullOrEmpty, true for null or "".
 */
namespace Ixlelin.Framework.Util
{
    public static class Util
    {
        public static bool IsNullOrEmpty(string cText)
        {
            return string.IsNullOrEmpty(cText);
        }
    }
}
