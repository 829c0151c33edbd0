/*
 * Deletes an AVD host pool selected by Name with an optional SiteId, by Id, or by an AVDHostPool
 * received from the pipeline. RemoveAVDHostPoolProc registers this as the SignalR command "Remove
 * AVDHostPool" at APIVersion.v5 and delegates the removal to RemoveListObjProc. Before doing so it
 * clears the model's m_Uninstall flag.
 */
using Parameter = System.Management.Automation.ParameterAttribute;

using RASAdminEngine.Core;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Interfaces;
using RASAdminEngine.Core.OutputModels.AVD;

namespace RASAdminEngine.Processes.AVDProc.AVDHostPoolProc
{
    public class RemoveAVDHostPoolProcModel : ListObjInputModel<AVDHostPool>
    {
        [ValidateLength]
        [Parameter(ParameterSetName = "Name", Mandatory = true, Position = 0)]
        [RASOptions(ObjectSelector = true)]
        public string Name { get => m_Name; set => m_Name = value; }

        [Parameter(ParameterSetName = "Name", Mandatory = false, Position = 1)]
        [ValidateRange]
        [RASOptions(ObjectSelector = true)]
        public uint SiteId { get => m_SiteId; set => m_SiteId = value; }

        [Parameter(ParameterSetName = "Id", Mandatory = true, Position = 0)]
        [ValidateRange]
        [RASOptions(ObjectSelector = true)]
        public uint Id { get => m_Id; set => m_Id = value; }

        /// <summary>
        /// ValueFromPipeline lets host pool objects produced by other commands be piped in
        /// directly.
        /// </summary>
        [Parameter(ParameterSetName = "InputObject", Mandatory = true, ValueFromPipeline = true, Position = 0)]
        [RASOptions(ObjectSelector = true)]
        public AVDHostPool InputObject { get => (AVDHostPool)m_InputObject; set => m_InputObject = value; }

        /// <summary>
        /// When the parameter set cannot be inferred, the model treats the input as an Id lookup.
        /// </summary>
        public override string DefaultParameterSetName() => "Id";
    }

    [SignalRCommand("Remove", "AVDHostPool", typeof(RemoveAVDHostPoolProc), typeof(RemoveAVDHostPoolProcModel), APIVersion.v5)]
    public class RemoveAVDHostPoolProc : RemoveListObjProc<RemoveAVDHostPoolProcModel, AVDHostPool>
    {
        public RemoveAVDHostPoolProc(Context context) : base(context, RASObject.AVDHostPool) { }

        /// <summary>
        /// m_Uninstall is set to false before the base BeginProcess runs, so the base processing
        /// always sees it cleared, whatever value the input model had.
        /// </summary>
        protected override object BeginProcess()
        {
            InputModel.m_Uninstall = false;
            return base.BeginProcess();
        }
    }
}
