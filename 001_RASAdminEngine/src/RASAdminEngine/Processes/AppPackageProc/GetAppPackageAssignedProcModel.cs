/*
 * Input model for reading the app packages assigned to an object, in three parameter sets: Name
 * (the object's name with ObjType and an optional SiteId), Id (its id with ObjType) and Default
 * (the site defaults, chosen by DefObjType with an optional SiteId). Each property hides a base
 * member with new and reads and writes the base's field, while ObjType and DefObjType narrow the
 * stored RASObject and RASDefaultObject to this command's own enums.
 */
using RASAdminEngine.Core;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Processes.SubListObjProc;
using System.Management.Automation;

namespace RASAdminEngine.Processes.AppPackageProc
{
    public class GetAppPackageAssignedProcModel : SubListObjProcModel<AppPackagesAssigned>
    {
        #region Params
        [Parameter(Position = 0, ParameterSetName = ParameterSet.Name, Mandatory = true)]
        [ValidateLength]
        [RASOptions(ObjectSelector = true)]
        public new string Name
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

        /// <summary>
        /// SiteId is a parameter of the Name and Default sets only; the Id set has no SiteId
        /// parameter.
        /// </summary>
        [Parameter(ParameterSetName = ParameterSet.Name, Mandatory = false, Position = 1)]
        [Parameter(ParameterSetName = ParameterSet.Default, Mandatory = false)]
        [ValidateRange]
        [RASOptions(ObjectSelector = true)]
        public new uint SiteId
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

        [Parameter(ParameterSetName = ParameterSet.Id, Mandatory = true, Position = 0)]
        [ValidateRange]
        [RASOptions(ObjectSelector = true)]
        public new uint Id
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

        /// <summary>
        /// ObjType is required with a name or an id; the Default set takes DefObjType instead.
        /// </summary>
        [Parameter(ParameterSetName = ParameterSet.Name, Mandatory = true)]
        [Parameter(ParameterSetName = ParameterSet.Id, Mandatory = true)]
        public new AppPackageAssignedObjType ObjType
        {
            get
            {
                return (AppPackageAssignedObjType)m_ObjType;
            }

            set
            {
                // The value is kept as the wider RASObject through a cast and cast back in the
                // getter.
                m_ObjType = (RASObject)value;
            }
        }

        [Parameter(ParameterSetName = ParameterSet.Default, Mandatory = true)]
        public new ServerDefObjType DefObjType
        {
            get
            {
                return (ServerDefObjType)m_DefObjType;
            }

            set
            {
                m_DefObjType = (RASDefaultObject)value;
            }
        }

        #endregion

        #region Overidden Methods
        public override string DefaultParameterSetName()
        {
            return ParameterSet.Name;
        }
        #endregion
    }
}
