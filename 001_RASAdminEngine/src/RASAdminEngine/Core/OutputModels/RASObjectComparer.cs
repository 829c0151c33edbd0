/*
 * Lets LINQ set operations, such as Except in RASCustomPermission, match items through the items'
 * own Equals and GetHashCode.
 */
using System.Collections.Generic;

namespace RASAdminEngine.Core.OutputModels
{
    public class RASObjectComparer<T> : IEqualityComparer<T> where T : System.IComparable<T>
    {
            public bool Equals(T x, T y)
            {
                return x.Equals(y);
            }

            public int GetHashCode(T obj)
            {
                return obj.GetHashCode();
            }

    }
}
