using RASAdminEngine.Core.OutputModels.Assignment.Rule;

namespace RASAdminEngine.Core.OutputModels.Assignment
{
    /// <summary>
    /// Assignment rule for client policy.
    /// </summary>
    public class ClientPolicyAssignment : Assignment<ClientPolicyRule>
    {
    }
}
