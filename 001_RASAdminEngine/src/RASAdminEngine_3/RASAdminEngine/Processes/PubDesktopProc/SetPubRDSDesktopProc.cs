/*
 * Update command for RDS published desktops. SetPubRDSDesktopProc fixes PubType to RDSDesktop, and
 * in SubProcess it applies the model before saving the item through PubProcessHelper.SetPubObj.
 * The model mirrors the RDS create model, but every field is optional. Null keeps the current
 * value, and the host pool and server lists are replaced only when a list parameter is given.
 * PublishFrom is checked against the resulting lists only when PublishFrom itself is supplied.
 */
using Newtonsoft.Json;
using RASAdminEngine.Core;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.Interfaces;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Core.Parsing;
using RASAdminEngine.Core.Process;
using RASAdminEngine.Processes;
using RASAdminEngine.Processes.PublishingProc;
using System.Collections.Generic;
using System.Linq;
using System.Management.Automation;

namespace RASAdminEngine.Processes.PubDesktopProc
{
    [SignalRCommand("Set", "PubRDSDesktop", typeof(SetPubRDSDesktopProc), typeof(SetPubRDSDesktopProcModel), APIVersion.v5)]
    public sealed class SetPubRDSDesktopProc : BasePubItemUpdateProc<SetPubRDSDesktopProcModel>
    {
        public SetPubRDSDesktopProc(Context context) : base(context, true)
        {
        }

        protected override void PreProcess()
        {
            this.InputModel.PubType = RASPubObject.RDSDesktop;
        }

        protected override void SubProcess(PubItem model, bool APLock)
        {
            this.InputModel.UpdateObject(model);
            PubProcessHelper.SetPubObj(model, APLock);
        }
    }

    public class SetPubRDSDesktopProcModel : BaseSetPubDesktopProcModel
    {
        [Parameter(Mandatory = false)]
        public PublishFrom? PublishFrom { get; set; }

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
        public bool? ConnectToConsole { get; set; }

        public override string DefaultParameterSetName()
        {
            return "Id";
        }

        public override bool UpdateObject(PubItem model)
        {
            if (model == null)
                return false;

            bool status = base.UpdateObject(model);
            if (!status)
                return false;

            var desktop = (PubRDSDesktop)model;
            // Null keeps the current console setting.
            desktop.ConnectToConsole = this.ConnectToConsole.GetValueOrDefault(desktop.ConnectToConsole);

            // Host pool objects replace the current list with their Ids.
            if (this.PublishFromGroup != null)
            {
                desktop.PublishFromHostPool.Clear();
                foreach (var host in this.PublishFromGroup)
                    desktop.PublishFromHostPool.Add(host.Id);
            }
            // Applied after the object list, so the ids win when both are given. An empty id array
            // clears the list.
            if (this.PublishFromHostPoolIds != null)
                desktop.PublishFromHostPool = this.PublishFromHostPoolIds.ToList();

            if (this.PublishFromServer != null)
            {
                desktop.PublishFromServer.Clear();
                foreach (var host in this.PublishFromServer)
                    desktop.PublishFromServer.Add(host.Id);
            }
            // Same rule for servers: the id array overrides the server objects.
            if (this.PublishFromServerIds != null)
                desktop.PublishFromServer = this.PublishFromServerIds.ToList();

            // Lists kept from the existing item count here. Example: PublishFrom = HostPool with
            // no list parameters passes if the desktop already has pools, but
            // PublishFromHostPoolIds = [] empties the list and throws ObjectNotFound. When this
            // throws, the list changes above are already written to the item.
            if (this.PublishFrom.HasValue)
            {
                switch (this.PublishFrom.GetValueOrDefault())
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
                // Values other than HostPool and Host are written without any list check.
                desktop.PublishFrom = this.PublishFrom.Value;
            }

            return true;
        }
    }
}
