/*
 * Parameters for the HALB device query: the HALB is chosen either by name with an optional SiteId
 * or by id, and an optional DeviceID narrows the result to one device. Each property stores into
 * the shared m_Name, m_SiteId or m_Id field of the list-object input model.
 */
using System.Management.Automation;
using RASAdminEngine.Core;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Processes;

namespace RASAdminEngine.Processes
{
    public class GetHALBDeviceProcModel : ListObjInputModel<HALBSettings>
    {
        #region some constants

        public const string DEFAULT_PARAMETER_SET = "Name";

        #endregion
        #region properties

            #region (primary) ByName
        /// <summary>
        /// Mandatory only within the Name parameter set; in the Id set, HALBId picks the HALB
        /// instead.
        /// </summary>
        [Parameter(Position = 0, ParameterSetName = "Name", Mandatory = true)]
        [RASAdminEngine.Core.Attributes.ValidateLength(1, 127)]
        [RASOptions(ObjectSelector=true)]
        public string HALBName
        {
            get { return m_Name; }
            set { m_Name = value; }
        }

        [Parameter(Position = 1, ParameterSetName = "Name")]
        [RASAdminEngine.Core.Attributes.ValidateRange]
        [RASOptions(ObjectSelector=true)]
        public new uint SiteId
        {
            get { return m_SiteId; }
            set { m_SiteId = value; }
        }

            #endregion

            #region (primary)ByID

        [Parameter(Position = 0, ParameterSetName = "Id")]
        [RASAdminEngine.Core.Attributes.ValidateRange]
        [RASOptions(ObjectSelector=true)]
        public uint HALBId
        {
            get { return m_Id; }
            set { m_Id = value; }
        }
            #endregion

            #region (secondary)

        /// <summary>
        /// Belongs to no parameter set, so it is accepted in every set; leaving it null makes the
        /// query return all devices of the HALB.
        /// </summary>
        [Parameter(Position = 2)]
        public uint? DeviceID { get; set; }

            #endregion
        #endregion

        public override string DefaultParameterSetName()
        {
            return DEFAULT_PARAMETER_SET;
        }
    }
}
