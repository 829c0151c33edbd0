/*
 * Builds a chain of IVDIService middleware by collecting wrapper functions and applying them
 * around an adapter.
 */
namespace VDIInteropServer.Middleware
{
  using System;
  using System.Collections.Generic;

  class Builder
  {
    internal static Builder Create() => new Builder();

    internal Builder AddProvider(Func<IVDIService, IVDIService> provider)
    {
      m_Providers.Push(provider);
      return this;
    }

    internal IVDIService Build(IVDIService adapter)
    {
      IVDIService vdi = adapter;
      // A Stack enumerates the last push first, so AddProvider(A).AddProvider(B).Build(x) returns
      // A(B(x)), with the first provider added outermost.
      foreach (Func<IVDIService, IVDIService> p in m_Providers)
      {
        vdi = p.Invoke(vdi);
      }
      return vdi;
    }

    private readonly Stack<Func<IVDIService, IVDIService>> m_Providers = new Stack<Func<IVDIService, IVDIService>>();
  }
}
