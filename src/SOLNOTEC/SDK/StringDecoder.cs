using System.Globalization;

namespace SOLNOTEC.SDK
{
    // The text behind each key is not part of this build: a key reads back as its own digits
    public static class StringDecoder
    {
        public static string Decode(int key)
        {
            return key.ToString(CultureInfo.InvariantCulture);
        }
    }
}
