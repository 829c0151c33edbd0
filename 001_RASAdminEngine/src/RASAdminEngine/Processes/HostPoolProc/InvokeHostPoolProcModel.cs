/*
 * Holds the parameters for running a host pool command. The target is picked in one of three
 * PowerShell parameter sets: by name with an optional site id, by numeric id, or by an object
 * passed down the pipeline. Command has no parameter set name, so it is required in every set and
 * is hidden from REST.
 */
using System.Management.Automation;
using System.Security;
using Newtonsoft.Json;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.OutputModels;

namespace RASAdminEngine.Processes.HostPoolProc
{
    public class InvokeHostPoolProcModel : ListObjInputModel<RASListObj>
    {
        #region By Name Parameter Set  

        [Parameter(ParameterSetName = "Name", Mandatory = true, Position = 0)]
        [ValidateLength]
        [RASOptions(ObjectSelector = true)]
        public string Name
        {
            get { return m_Name; }
            set { m_Name = value; }
        }

        [Parameter(ParameterSetName = "Name", Mandatory = false, Position = 1)]
        [ValidateRange]
        [RASOptions(ObjectSelector = true)]
        public uint SiteId
        {
            get { return m_SiteId; }
            set { m_SiteId = value; }
        }

        #endregion

        #region By Id Parameter Set

        [Parameter(ParameterSetName = "Id", Mandatory = true, Position = 0)]
        [ValidateRange]
        [RASOptions(ObjectSelector = true)]
        public uint Id
        {
            get { return m_Id; }
            set { m_Id = value; }
        }

        #endregion

        #region By InputObject Parameter Set

        [Parameter(ParameterSetName = "InputObject", Mandatory = true, ValueFromPipeline = true,
            Position = 0)]
        [RASOptions(ObjectSelector = true)]
        public RASListObj InputObject
        {
            get { return m_InputObject; }
            set { m_InputObject = value; }
        }

        #endregion

        #region Other Parameters

        /// <summary>
        /// Mandatory with a name or an id, but it is not declared for the InputObject set, so it
        /// cannot be combined with a piped object.
        /// </summary>
        [Parameter(ParameterSetName = "Name", Mandatory = true)]
        [Parameter(ParameterSetName = "Id", Mandatory = true)]
        [RASOptions(ObjectSelector = true)]
        public HostPoolObjType ObjType { get; set; }

        /// <summary>
        /// Defaults to 1 when omitted. When PowerShell binds it, 0 and any value above 999 are
        /// rejected.
        /// </summary>
        [Parameter(Mandatory = false)]
        [ValidateRange(1, 999)]
        public uint NoOfHostsToCreate { get; set; } = 1;

        [Parameter(Mandatory = true)]
        [RASOptions(HiddenInREST = true)]
        public HostPoolCmd Command { get; set; }
        #endregion Other Parameters

        /// <summary>
        /// Tells the base class that "Id" is the default parameter set.
        /// </summary>
        public override string DefaultParameterSetName()
        {
            return "Id";
        }
    }
}
