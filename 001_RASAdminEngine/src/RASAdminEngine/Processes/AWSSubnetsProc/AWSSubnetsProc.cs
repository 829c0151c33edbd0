/*
 * Retrieves AWS subnets for one template. Both the template id and the template type are required.
 * BeginProcess forwards them to AWSProcessHelper.GetAWSSubnets, converting the enum to its numeric
 * value, and returns the helper's result unchanged.
 */
using System.Management.Automation;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Interfaces;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Core.Process;
namespace RASAdminEngine.Processes.AWSSubnetsProc
{
    public class GetAWSSubnetsProcModel : BaseInputModel<AWSSubnet>
    {
        [Parameter(Mandatory = true)]
        [RASOptions(ObjectSelector = true)]
        public uint TemplateId { get; set; }

        [Parameter(Mandatory = true)]
        [RASOptions(ObjectSelector = true)]
        public AWSTemplateType TemplateType { get; set; }

    }

    [SignalRCommand("Get", "AWSSubnets", typeof(GetAWSSubnetsProc), typeof(GetAWSSubnetsProcModel), APIVersion.v5)]
    public class GetAWSSubnetsProc : BaseProcess<GetAWSSubnetsProcModel>
    {
        /// <summary>
        /// The helper is created once per process instance from the current session.
        /// </summary>
        protected RASAdminEngine.Core.Process.AWSProcessHelper AWSProcessHelper { get; set; }      public GetAWSSubnetsProc(IContext context) : base(context)
        {
            AWSProcessHelper = new RASAdminEngine.Core.Process.AWSProcessHelper(CurrentSession);
        }
        protected override object BeginProcess()
        {
            // The TemplateType enum is cast to uint, so the helper receives its underlying numeric
            // value.
            return AWSProcessHelper.GetAWSSubnets(InputModel.TemplateId, (uint)InputModel.TemplateType);
        }
    }
}
