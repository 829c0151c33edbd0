using System.Management.Automation;
using RASAdminEngine.Core;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Processes.PublishingProc;
using RASAdminEngine.Core.Interfaces;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Core.Process;

namespace RASAdminEngine.Processes.PubAppProc
{
    /// <summary>
    /// Base model for publishing application classes
    /// </summary>
    public class NewPubRDSAppProcModel : BaseNewPubAppProcModel
    {
        /// <summary>
        /// Gets or sets the publish source group.
        /// </summary>
        [Parameter(Mandatory = false)]
        // WARNING: Optimization for performance, ONLY to be used for API calls!
        // HIDE from Powershell Commands!!!! Must be called from same version!
        [RASOptions(HiddenInREST = true)]
        public RDSHostPool[] PublishFromGroup { get; set; }

        /// <summary>
        /// Gets or sets publish source group ids.
        /// </summary>
        [Parameter(Mandatory = false)]
        public uint[] PublishFromHostPoolIds { get; set; }

        /// <summary>
        /// Gets or sets the publish source server.
        /// </summary>
        [Parameter(Mandatory = false)]
        // WARNING: Optimization for performance, ONLY to be used for API calls!
        // HIDE from Powershell Commands!!!! Must be called from same version!
        [RASOptions(HiddenInREST = true)]
        public RDSHost[] PublishFromServer { get; set; }

        /// <summary>
        /// Gets or sets publish source server ids.
        /// </summary>
        [Parameter(Mandatory = false)]
        public uint[] PublishFromServerIds { get; set; }

        /// <summary>
        /// Gets or sets the publish source type.
        /// </summary>
        [Parameter(Mandatory = false)]
        public PublishFrom PublishFrom { get; set; } = PublishFrom.All;

        /// <summary>
        /// Updates pub item.
        /// </summary>
        /// <param name="model">
        /// The Model.
        /// </param>
        /// <returns>true if successful. False otherwise</returns>
        /// <exception cref="RASOperationException"> item is null.</exception>
        public override bool UpdateObject(PubItem model)
        {
            if (model == null) return false;

            var result = base.UpdateObject(model);

            if (result)
            {
                var pubApp = (PubRDSApp)model;

                // To determine the publish source.
                if (PublishFromGroup != null)
                {
                    // The list is cleared before adding, so the supplied objects replace the
                    // existing host pool sources instead of being appended.
                    pubApp.PublishFromHostPool.Clear();
                    foreach (var pubSource in PublishFromGroup) pubApp.PublishFromHostPool.Add(pubSource.Id);
                }
                // The ID arrays are applied after the object arrays and replace the whole list, so
                // the IDs win when both are given. For example, group objects with IDs 1 and 2
                // plus PublishFromHostPoolIds {5} leave the list as {5}.
                if (PublishFromHostPoolIds != null)
                    pubApp.PublishFromHostPool = new System.Collections.Generic.List<uint>(PublishFromHostPoolIds);
                if (PublishFromServer != null)
                {
                    pubApp.PublishFromServer.Clear();
                    foreach (var server in PublishFromServer) pubApp.PublishFromServer.Add(server.Id);
                }
                if (PublishFromServerIds != null)
                    pubApp.PublishFromServer = new System.Collections.Generic.List<uint>(PublishFromServerIds);

                // All needs no source list. HostPool needs at least one host pool ID and Host
                // needs at least one server ID, counted after the lists above are filled. Any
                // other value passes unchecked.
                if (PublishFrom != PublishFrom.All)
                {
                    switch (PublishFrom)
                    {
                        case PublishFrom.HostPool:
                            // A null list and an empty one are both rejected. For example,
                            // PublishFromHostPoolIds = [] with PublishFrom = HostPool throws here.
                            if (pubApp.PublishFromHostPool == null || pubApp.PublishFromHostPool.Count == 0)
                                throw new RASOperationException(ErrorCode.AdminEngine_InvalidData,
                                    ResourceName.IDS_NO_HOSTPOOLS_ARE_FOUND_TO_PUBLISH_RDS_APPLICATION);
                            break;
                        case PublishFrom.Host:
                            if (pubApp.PublishFromServer == null || pubApp.PublishFromServer.Count == 0)
                                throw new RASOperationException(ErrorCode.AdminEngine_InvalidData,
                                    ResourceName.IDS_NO_SERVERS_ARE_FOUND_TO_PUBLISH_RDS_APPLICATION);
                            break;
                    }
                }
                // The source type is stored only after the check above passes.
                pubApp.PublishFrom = PublishFrom;
            }
            return result;
        }
    }
}
