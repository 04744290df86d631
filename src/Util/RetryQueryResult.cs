/*
 * The answer to a retry question: no error, retry or cancel.
 */
namespace zalvador.Util
{
    public enum RetryQueryResult
    {
        NoError,
        Retry,
        Cancel,
    }
}
