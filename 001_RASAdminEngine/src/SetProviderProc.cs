/*
 * Declares a provider Set model that closes the generic SetProviderProcModel over the base
 * Provider type and adds no members.
 */
using Newtonsoft.Json;
using RASAdminEngine.Core;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.Extensions;
using RASAdminEngine.Core.OutputModels;
using System.Management.Automation;
using System.Security;
using RASAdminEngine.Core.Interfaces;

namespace RASAdminEngine.Processes.ProviderProc
{
    public class SetProviderProcModel : SetProviderProcModel<Core.OutputModels.Provider.Provider>
    {
    }
}
