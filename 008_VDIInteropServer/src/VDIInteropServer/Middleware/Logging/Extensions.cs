/*
 * Gives the inner exception's message when there is one, otherwise the exception's own message.
 */
namespace VDIInteropServer.Middleware.Logging
{
  using System;

  static class ExceptionExtensions
  {
    internal static string ParseMessage(this Exception e)
    { return e.InnerException?.Message ?? e.Message; }
  }
}
