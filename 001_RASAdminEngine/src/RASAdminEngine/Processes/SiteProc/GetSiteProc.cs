/*
 * Defines the input model and command for listing sites. A site can be picked by an optional name
 * or numeric id, and the Name set is the default. All fetching is handed to the generic
 * list-object getter, which is set up for the Site object type.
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
    public class GetSiteProcModel : ListObjInputModel<Site>
    {
        [Parameter(Position = 0, ParameterSetName = "Name", Mandatory = false)]
        [ValidateLength]
        [RASOptions(ObjectSelector = true)]
        public string Name { get => this.m_Name; set => this.m_Name = value; }

        [Parameter(ParameterSetName = "Id", Mandatory = false, Position = 0)]
        [ValidateRange]
        [RASOptions(ObjectSelector = true)]
        public uint Id { get => this.m_Id; set => this.m_Id = value; }
        public override string DefaultParameterSetName() { return "Name"; }
    }
    [SignalRCommand("Get", "Site", typeof(GetSiteProc), typeof(GetSiteProcModel), APIVersion.v5)]
    public class GetSiteProc : GetListObjProc<GetSiteProcModel, Site>
    {
        /// <summary>
        /// Passing RASObject.Site tells the shared base which object kind to fetch. The class adds
        /// no logic of its own.
        /// </summary>
        public GetSiteProc(IContext context) : base(context, RASObject.Site)
        {

        }
    }

}
