/*
 * Removes a site picked by name, id or piped object, using the shared set-list-object process with
 * a fixed flag value. The model's UpdateObject acts as a guard. It refuses the licensing-server
 * site and logs that removal happens when settings are applied.
 */
using System.Management.Automation;
using RASAdminEngine.Core;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.Interfaces;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Core.Process;

namespace RASAdminEngine.Processes.SiteProc
{
    public class RemoveSiteProcModel : ListObjInputModel<Site>
    {
        [Parameter(Position = 0, ParameterSetName = "Name", Mandatory = true)]
        [ValidateLength]
        [RASOptions(ObjectSelector = true)]
        public string Name { get => this.m_Name; set => this.m_Name = value; }

        [Parameter(ParameterSetName = "Id", Mandatory = true, Position = 0)]
        [ValidateRange]
        [RASOptions(ObjectSelector = true)]
        public uint Id { get => this.m_Id; set => this.m_Id = value; }

        [Parameter(ParameterSetName = "InputObject", Mandatory = true, ValueFromPipeline = true, Position = 0)]
        [RASOptions(ObjectSelector = true)]
        public new Site InputObject { get => (Site)m_InputObject; set => m_InputObject = value; }
        /// <summary>
        /// Id is the default set here, unlike the Name default of the other site commands.
        /// </summary>
        public override string DefaultParameterSetName() { return "Id"; }

        public override bool UpdateObject(Site model)
        {
            // A null object yields false; the shared base decides what follows.
            if (model == null)
                return false;

            if (model.LicensingSite)
                throw new RASOperationExceptionWithParams(ErrorCode.AdminEngine_InvalidData, ResourceName.IDS_CANNOT_DELETE_LICENSING_SERVER_SITE, model.Name);

            ParentProcess.GetSession().Log($"Site will be removed upon applying of settings.", LogLevel.Verbose);
            return true;
        }
    }

    [SignalRCommand("Remove", "Site", typeof(RemoveSiteProc), typeof(RemoveSiteProcModel), APIVersion.v5)]
    public class RemoveSiteProc : SetListObjProc<RemoveSiteProcModel, Site>
    {
        public RemoveSiteProc(Context context)
            : base(context, RASObject.Site)
        {
            // This flag value is handed as is to the shared set process. SetSiteProc uses the same
            // base but leaves the flags unset.
            this.m_Flags = 0x20000000u;
        }
    }

}
