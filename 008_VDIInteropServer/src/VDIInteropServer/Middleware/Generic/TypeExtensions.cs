/*
 * Gives model types a readable name for use in log messages.
 */
using System;

namespace VDIInteropServer.Middleware.Generic
{
    internal static class TypeExtensions
    {
        internal static string DisplayName(this Type t)
        {
            // Only the three model interfaces get fixed names. Any other type falls back to
            // Type.ToString(), its full type name such as System.String.
            if (t == typeof(Models.IGuestInfo))
                return "guest";
            else if (t == typeof(Models.IVDILocation))
                return "VDI location";
            else if (t == typeof(Models.IVDISubnet))
                return "VDI Subnet";
            else
                return t.ToString();
        } // DisplayName()
    } // class TypeExtensions
} // namespace VDIInteropServer.Middleware.Generic
