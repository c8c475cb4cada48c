using System.Globalization;

namespace SOLNOTEC.SDK
{
    // Hidden strings stay hidden: a key reads back as its own digits
    internal static class ao
    {
        internal static string nk(int key)
        {
            return key.ToString(CultureInfo.InvariantCulture);
        }
    }
}
