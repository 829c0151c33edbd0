/*
 * Uses the same base model as the general variant, but defaults to the Id-Office parameter set
 * when none is bound.
 */
using RASAdminEngine.Core.Parsing;
using Newtonsoft.Json;
using System.Security;
using RASAdminEngine.Core.Attributes;

namespace RASAdminEngine.Processes.FSLogixProc
{
    public class SetFSLogixOfficeProcModel : SetFSLogixProcModel
    {
        public override string DefaultParameterSetName()
        {
            return "Id-Office";
        }
    }
}
