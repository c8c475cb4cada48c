using System;

namespace SOLNOTEC.SDK
{
    // Delegates shared by the SDK classes for their console and exception output
    public static class Definitions
    {
        public delegate void sendString(string value);

        public delegate void sendException(string area, Exception ex);
    }
}
