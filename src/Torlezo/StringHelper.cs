using System.Text.RegularExpressions;

namespace Torlezo
{
    public static class StringHelper
    {
        /// <summary>
        /// Keeps letters (æøå too), digits, space, '-', '_' and '.', so the text can be a file name.
        /// </summary>
        public static string RemoveSpecialChars(string str)
        {
            return Regex.Replace(str, "[^a-zA-Z0-9æøåÆØÅ _.-]", "");
        }
    }
}
