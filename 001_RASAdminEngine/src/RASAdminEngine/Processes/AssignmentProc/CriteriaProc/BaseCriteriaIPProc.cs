/*
 * Supplies the shared IP and IPType parameters for the IP criteria commands, plus From and To
 * fields that derived models fill in. SplitIPRange breaks IP on '-' into one address or a
 * start-end pair. The generic proc base only narrows the model type for BaseSetCriteriaProc.
 */
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Exceptions;
using System.Management.Automation;
using RASAdminEngine.Core;

namespace RASAdminEngine.Processes.AssignmentProc.CriteriaProc
{
    public class BaseCriteriaIPProcModel : BaseSetCriteriaProcModel
    {
        [Parameter(Mandatory = true)]
        [ValidateLength]
        public string IP { get; set; }

        [Parameter(Mandatory = true)]
        public IPVersion IPType { get; set; }

        protected string From { get; set; }
        protected string To { get; set; }

        protected string[] SplitIPRange()
        {
            // "a-b" yields two parts, while "a-b-c" yields three and throws InvalidArgument; the
            // parts themselves are not checked as addresses here.
            string[] fromTo = IP.Split('-');

            if (fromTo.Length < 1 || fromTo.Length > 2)
            {
                throw new RASOperationException(ErrorCode.AdminEngine_InvalidArgument, ResourceName.IDS_INVALID_IP); 
            }

            return fromTo;
        }
    }

    public class BaseCriteriaIPProc<T> : BaseSetCriteriaProc<T> where T : BaseCriteriaIPProcModel
    {
        public BaseCriteriaIPProc(Context context) : base(context)
        {
        }

    }
}
