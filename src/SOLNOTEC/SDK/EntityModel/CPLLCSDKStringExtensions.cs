namespace SOLNOTEC.SDK.EntityModel
{
    public static class CPLLCSDKStringExtensions
    {
        // Command names are the C# method names with the first letter lowered, e.g. BlinkOff -> blinkOff
        public static string FirstCharToLower(this string value)
        {
            return string.IsNullOrEmpty(value) ? value : char.ToLowerInvariant(value[0]) + value.Substring(1);
        }
    }
}
