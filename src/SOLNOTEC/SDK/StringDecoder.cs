using System.Globalization;

namespace SOLNOTEC.SDK
{
    // Hidden strings stay hidden: a key reads back as its own digits
    public static class StringDecoder
    {
        public static string Decode(int key)
        {
            return key.ToString(CultureInfo.InvariantCulture);
        }
    }
}
