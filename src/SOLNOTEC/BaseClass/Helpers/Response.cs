namespace SOLNOTEC.BaseClass.Helpers
{
    // What an awaited device command hands back; the callers only log it as JSON
    public class Response<T>
    {
    }
}
