/*
 * Creation commands for AVD, RDS and VDI published desktops. Each command class only sets
 * PubObjectType in PreProcess. Each matching model class holds the input, and its UpdateObject
 * first lets BaseNewPubDesktopProcModel fill the shared desktop fields, then casts the item to its
 * concrete desktop type and copies the kind-specific settings. A false status from the base skips
 * the cast and the copy. Several inputs can be given either as objects, hidden in REST, or as
 * numeric ids, and when both are given the later assignment decides which one stays.
 */
using Newtonsoft.Json;
using RASAdminEngine.Core;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.CodeEmission;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.Interfaces;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Core.OutputModels.Template;
using RASAdminEngine.Core.Parsing;
using RASAdminEngine.Core.Process;
using RASAdminEngine.Processes;
using RASAdminEngine.Processes.PublishingProc;
using System.Collections.Generic;
using System.Linq;
using System.Management.Automation;

namespace RASAdminEngine.Processes.PubDesktopProc
{
    public class NewPubAVDDesktopProcModel : BaseNewPubDesktopProcModel
    {
        /// <summary>
        /// Backed by the m_Name field. It is mandatory and in position 0, so the name can be passed
        /// without its parameter label.
        /// </summary>
        [Parameter(Mandatory = true, Position = 0)]
        [ValidateDesktopName(1u)]
        public string Name {
            get { return (m_Name); }
            set { m_Name = value; }
        }

        [Parameter(Mandatory = true)]
        public uint AVDHostPoolID { get; set; }

        /// <summary>
        /// Returns false for a null item without changing anything. The cast below throws
        /// InvalidCastException if the item is not a PubAVDDesktop.
        /// </summary>
        public override bool UpdateObject(PubItem model)
        {
            if (model == null)
                return false;

            // Shared fields are applied first, and the host pool id is written only when they
            // succeed.
            bool status = base.UpdateObject(model);
            if (status)
            {
                var desktop = (PubAVDDesktop)model;
                desktop.AVDHostPoolID = this.AVDHostPoolID;
            }
            return status;
        }
    }

    /// <summary>
    /// The command class sets only PubObjectType; everything else comes from BasePubItemNewProc.
    /// </summary>
    [SignalRCommand("New", "PubAVDDesktop", typeof(NewPubAVDDesktopProc), typeof(NewPubAVDDesktopProcModel), APIVersion.v5)]
    public sealed class NewPubAVDDesktopProc : BasePubItemNewProc<NewPubAVDDesktopProcModel>
    {
        public NewPubAVDDesktopProc(Context context) : base(context)
        {
        }

        protected override void PreProcess()
        {
            this.PubObjectType = RASPubObject.AVDDesktop;
        }
    }

    public class NewPubRDSDesktopProcModel : BaseNewPubDesktopProcModel
    {
        /// <summary>
        /// Defaults to All, so leaving it out still writes All onto the desktop further down.
        /// </summary>
        [Parameter(Mandatory = false)]
        public PublishFrom PublishFrom { get; set; } = PublishFrom.All;

        [Parameter(Mandatory = false)]
        [RASOptions(HiddenInREST = true)]
        public RDSHostPool[] PublishFromGroup { get; set; }

        [Parameter(Mandatory = false)]
        public uint[] PublishFromHostPoolIds { get; set; }

        [Parameter(Mandatory = false)]
        [RASOptions(HiddenInREST = true)]
        public RDSHost[] PublishFromServer { get; set; }

        [Parameter(Mandatory = false)]
        public uint[] PublishFromServerIds { get; set; }

        [Parameter(Mandatory = false)]
        [JsonConverter(typeof(SwitchParameterConverter))]
        public SwitchParameter ConnectToConsole { get; set; }

        public override bool UpdateObject(PubItem model)
        {
            if (model == null)
                return false;

            bool status = base.UpdateObject(model);
            if (status)
            {
                var desktop = (PubRDSDesktop)model;
                {

                    // SwitchParameter converts to bool, so an omitted switch sets ConnectToConsole
                    // to false.
                    desktop.ConnectToConsole = this.ConnectToConsole;
                    // Host pool objects replace the current list with their Ids. An empty array
                    // leaves the list empty.
                    if (this.PublishFromGroup != null)
                    {
                        desktop.PublishFromHostPool.Clear();
                        foreach (var host in this.PublishFromGroup)
                            desktop.PublishFromHostPool.Add(host.Id);
                    }
                    // Applied after the object list, so when both are given this id array replaces
                    // whatever the objects produced.
                    if (this.PublishFromHostPoolIds != null)
                        desktop.PublishFromHostPool = this.PublishFromHostPoolIds.ToList();

                    // Same replace rule as for host pools, applied to the server list.
                    if (this.PublishFromServer != null)
                    {
                        desktop.PublishFromServer.Clear();
                        foreach (var host in this.PublishFromServer)
                            desktop.PublishFromServer.Add(host.Id);
                    }
                    if (this.PublishFromServerIds != null)
                        desktop.PublishFromServer = this.PublishFromServerIds.ToList();

                    // The checks run after the lists are filled, so they test the final lists.
                    // Example: PublishFrom = HostPool with neither PublishFromGroup nor
                    // PublishFromHostPoolIds keeps the pool list the base left, and an empty list
                    // throws ObjectNotFound. HostPool and Host are the only values checked;
                    // others, such as the default All, pass unchecked, and a zero value skips the
                    // switch entirely.
                    if (this.PublishFrom != 0)
                    {
                        switch (this.PublishFrom)
                        {
                            case Core.OutputModels.PublishFrom.HostPool:
                                {
                                    if (desktop.PublishFromHostPool == null
                                        || desktop.PublishFromHostPool.Count == 0)
                                        throw new RASOperationException(ErrorCode.AdminEngine_ObjectNotFound, ResourceName.IDS_NO_HOSTPOOLS_ARE_FOUND);
                                    break;
                                }
                            case Core.OutputModels.PublishFrom.Host:
                                {
                                    if (desktop.PublishFromServer == null
                                        || desktop.PublishFromServer.Count == 0)
                                        throw new RASOperationException(ErrorCode.AdminEngine_ObjectNotFound, ResourceName.IDS_NO_SERVERS_ARE_FOUND_TO_PUBLISH_RDS);
                                    break;
                                }
                        }
                    }
                    // Written for every value, zero included, once the checks have passed.
                    desktop.PublishFrom = this.PublishFrom;
                }
            }
            return status;
        }
    }

    [SignalRCommand("New", "PubRDSDesktop", typeof(NewPubRDSDesktopProc), typeof(NewPubRDSDesktopProcModel), APIVersion.v5)]
    public sealed class NewPubRDSDesktopProc : BasePubItemNewProc<NewPubRDSDesktopProcModel>
    {
        public NewPubRDSDesktopProc(Context context) : base(context)
        {
        }

        protected override void PreProcess()
        {
            this.PubObjectType = RASPubObject.RDSDesktop;
        }
    }

    public class NewPubVDIDesktopProcModel : BaseNewPubDesktopProcModel
    {
        /// <summary>
        /// AnyGuest is the only mode that UpdateObject accepts; any other value throws there.
        /// </summary>
        [Parameter(Mandatory = false)]
        public VDIMatchingMode ConnectTo { get; set; } = VDIMatchingMode.AnyGuest;

        /// <summary>
        /// The alias Persistent is also accepted for API v4.
        /// </summary>
        [ParamAlias("Persistent", APIVersion.v4)]
        [Parameter(Mandatory = false)]
        public bool EnableStaticAssignmentToHost { get; set; } = true;

        /// <summary>
        /// The host pool can be given as this id or, outside REST, as the VDIHostPool object.
        /// ValidateInputModel requires one of the two when ConnectTo is AnyGuest.
        /// </summary>
        [Parameter(Mandatory = false)]
        public uint? VDIHostPoolId { get; set; }

        [Parameter(Mandatory = false)]
        [RASOptions(HiddenInREST = true)]
        public VDIHostPool VDIHostPool { get; set; }

        [Parameter(Mandatory = false)]
        public uint? VDITemplateId { get; set; }

        [Parameter(Mandatory = false)]
        [RASOptions(HiddenInREST = true)]
        public Template VDITemplate { get; set; }

        public override bool UpdateObject(PubItem model)
        {
            if (model == null)
                return false;

            bool status = base.UpdateObject(model);
            if (status)
            {
                var helper = new ListsProcessHelper(ParentProcess.GetSession());
                var desktop = (PubVDIDesktop)model;
                {
                    // Both settings are written before the mode switch, so an invalid ConnectTo
                    // throws after they are already applied to the item.
                    desktop.EnableStaticAssignmentToHost = this.EnableStaticAssignmentToHost;
                    desktop.ConnectTo = this.ConnectTo;

                    switch (desktop.ConnectTo)
                    {
                        case VDIMatchingMode.AnyGuest:
                            {
                                // The object's Id overwrites VDIHostPoolId on this model, so the
                                // object wins when both are given.
                                if (VDIHostPool != null)
                                    VDIHostPoolId = VDIHostPool.Id;
                                // When neither an id nor an object was given, GetValueOrDefault
                                // writes 0.
                                desktop.VDIHostPoolId = VDIHostPoolId.GetValueOrDefault();
                                break;
                            }
                        default:
                            throw new RASOperationException(ErrorCode.AdminRuntime_InvalidServerObjType, ResourceName.IDS_INVALID_VDI_CONNECTTO_OPTION_SELECTED);
                    }
                }
            }
            return status;
        }

        public override bool ValidateInputModel()
        {
            // This check runs before the base validation, so a missing host pool throws
            // ObjectNotFound before the base checks are reached.
            if (this.ConnectTo == VDIMatchingMode.AnyGuest) //host pools
            {
                if (!VDIHostPoolId.HasValue && VDIHostPool == null)
                    throw new RASOperationException(ErrorCode.AdminEngine_ObjectNotFound, ResourceName.IDS_MISSING_VDI_HOST_POOL_ID_OR_OBJECT);
            }

            return base.ValidateInputModel();
        }
    }

    [SignalRCommand("New", "PubVDIDesktop", typeof(NewPubVDIDesktopProc), typeof(NewPubVDIDesktopProcModel), APIVersion.v5)]
    public sealed class NewPubVDIDesktopProc : BasePubItemNewProc<NewPubVDIDesktopProcModel>
    {
        public NewPubVDIDesktopProc(Context context) : base(context)
        {
        }

        protected override void PreProcess()
        {
            this.PubObjectType = RASPubObject.VDIDesktop;
        }
    }
}
