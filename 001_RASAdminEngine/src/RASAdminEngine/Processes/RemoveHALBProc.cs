using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Interfaces;
using RASAdminEngine.Core.OutputModels;
using System.Management.Automation;

namespace RASAdminEngine.Processes
{
    /// <summary>
    /// Selects a HALB by Id, by Name with an optional SiteId, or by a piped HALBSettings object.
    /// NoUnInstall is stored inverted, so passing -NoUnInstall sets m_Uninstall to false.
    /// </summary>
    public class RemoveHALBProcModel : ListObjInputModel<HALBSettings>
    {
        public const string DEFAULT_PARAMETER_SET = "Name";

        /// <summary>
        /// <para type="description">DB-ID - if none is provided, the request is broadcasted to all candidates</para>
        /// </summary>
        [Parameter(Position = 0, ParameterSetName = "Id")]
        [ValidateRange]
        [RASOptions(ObjectSelector = true)]
        public uint Id { get { return m_Id; } set { m_Id = value; } }

        /// <summary>
        /// <para type="description">name to search for</para>
        /// </summary>
        [Parameter(Position = 0, ParameterSetName = "Name")]
        [Core.Attributes.ValidateLength(1, 127)]
        [RASOptions(ObjectSelector = true)]
        public string Name { get { return m_Name; } set { m_Name = value; } }

        /// <summary>
        /// <para type="description">DB-ID - if none is provided, the request is broadcasted to all candidates</para>
        /// </summary>
        [Parameter(Position = 1, ParameterSetName = "Name")]
        [ValidateRange]
        [RASOptions(ObjectSelector = true)]
        public uint SiteId { get { return m_SiteId; } set { m_SiteId = value; } }

        /// <summary>
        /// <para type="description">don't uninstall agent from managed system</para>
        /// </summary>
        [Parameter]
        [RASOptions(HiddenInREST = true)]
        [Newtonsoft.Json.JsonConverter(typeof(RASAdminEngine.Core.Parsing.SwitchParameterConverter))]
        public SwitchParameter NoUnInstall { get { return !m_Uninstall; } set { m_Uninstall = !value; } }

        /// <summary>
        /// Specifies an input object
        /// </summary>
        [Parameter(
            Mandatory = true,
            ValueFromPipeline = true,
            Position = 0,
            ParameterSetName = "InputObject")]
        [RASOptions(ObjectSelector = true)]
        public HALBSettings InputObject
        {
            // Throws InvalidCastException if m_InputObject holds some other list object type; null
            // passes through.
            get { return (HALBSettings)this.m_InputObject; }
            set { this.m_InputObject = value; }
        }

        /// <summary>
        /// When no selector is bound, the Name set is assumed.
        /// </summary>
        public override string DefaultParameterSetName() { return DEFAULT_PARAMETER_SET; }
    }

    [SignalRCommand("Remove", "HALB", typeof(RemoveHALBProc), typeof(RemoveHALBProcModel), APIVersion.v5)]
    public class RemoveHALBProc : RemoveListObjProc<RemoveHALBProcModel, HALBSettings>
    {
        /// <summary>
        /// Targets the HALB table; the removal itself is done by RemoveListObjProc.
        /// </summary>
        public RemoveHALBProc(IContext context) : base(context, Core.RASObject.HALB) { }
    }
}
