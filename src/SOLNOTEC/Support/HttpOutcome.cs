namespace SOLNOTEC.Support
{
    // Classification of the last HTTP request of a SOLNOTECHttp client
    public enum HttpOutcome
    {
        // A 2XX answer
        Success,
        // No HTTP answer: refused, timed out, name or TLS failure
        NoAnswer,
        // The credentials or key were rejected, 401 or 403
        Refused,
        // Any other 3XX-5XX answer, including 404 and 429; retry later
        Later
    }
}
