/*
 * Returns the install date, or null when no date is available.
 */
using System;

namespace CostInsights.API.Interfaces
{
    public interface IOnInstallServiceHelper
    {
        DateTime? GetOnInstallDate();
    }
}
