/*
 * Declares a disposable reader whose ReadLines passes each line to a callback as an array of
 * fields.
 */
using System;

namespace RASAdminEngine.Core.Parsing
{
  public interface ICSVReader : IDisposable
  {
    void ReadLines(Action<string[]> lineReader);
  }
}
