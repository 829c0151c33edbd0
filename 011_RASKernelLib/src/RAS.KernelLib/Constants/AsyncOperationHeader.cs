/*
 * Name and description of the response header that carries an async operation's URL.
 */
namespace RAS.KernelLib.Constants;

public static class AsyncOperationHeader
{
    public const string Name = "X-PVAD-Operation-Url";

    public const string Description = "URL of the async operation";
}
