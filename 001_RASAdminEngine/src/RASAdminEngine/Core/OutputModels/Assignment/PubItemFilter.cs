/*
 * An assignment whose rules are published item rules, each with published item criteria.
 */
using RASAdminEngine.Core.OutputModels.Assignment.Rule;

namespace RASAdminEngine.Core.OutputModels.Assignment
{
    public class PubItemFilter : Assignment<PubItemRule>
    {
    }
}
