/*
 * Lists or selects MFA objects. The model offers a "Name" parameter set, holding a name and an
 * optional site ID, and an "Id" set; every selector is optional. "Name" is the default set, so a
 * call with no arguments still binds to a parameter set. GetListObjProc, bound to RASObject.MFA,
 * does the lookup with these values.
 */
using RASAdminEngine.Core;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.Interfaces;
using RASAdminEngine.Core.OutputModels.MFA;
using RASAdminEngine.Core.Process;
using System.Management.Automation;

namespace RASAdminEngine.Processes.MFAProc
{
    public class GetMFAProcModel : ListObjInputModel<Core.OutputModels.MFA.MFA>
    {
        /// <summary>
        /// Name, SiteId and Id wrap inherited backing fields, so the shared list process reads the
        /// selection the same way for every MFA Get model derived from this one.
        /// </summary>
        [Parameter(Position = 0, ParameterSetName = "Name", Mandatory = false)]
        [ValidateLength]
        [RASOptions(ObjectSelector = true)]
        public string Name
        {
            get
            {
                return m_Name;
            }
            set
            {
                m_Name = value;
            }
        }

        [Parameter(ParameterSetName = "Name", Mandatory = false, Position = 1)]
        [ValidateRange]
        [RASOptions(ObjectSelector = true)]
        public uint SiteId
        {
            get
            {
                return m_SiteId;
            }
            set
            {
                m_SiteId = value;
            }
        }

        [Parameter(ParameterSetName = "Id", Mandatory = false, Position = 0)]
        [ValidateRange]
        [RASOptions(ObjectSelector = true)]
        public uint Id
        {
            get
            {
                return m_Id;
            }
            set
            {
                m_Id = value;
            }
        }

        public override string DefaultParameterSetName()
        {
            return "Name";
        }
    }

    [SignalRCommand("Get", "MFA", typeof(GetMFAProc), typeof(GetMFAProcModel), APIVersion.v5)]
    public class GetMFAProc : GetListObjProc<GetMFAProcModel, Core.OutputModels.MFA.MFA>
    {

        public GetMFAProc(IContext context) : base(context, RASObject.MFA)
        {

        }

       
    }
}
