/*
 * Exposes an administrator account as public properties over the fields kept by
 * InternalRASAdminAccount, so reads and writes here act on those inherited fields directly. Id is
 * the only publicly settable property; the other setters are internal, and SID is internal
 * altogether.
 */
using RASAdminEngine.Core.Process;
using System;

namespace RASAdminEngine.Core.OutputModels
{
    public class RASAdminAccount : InternalRASAdminAccount, IComparable<RASAdminAccount>
    {
        /// <summary>
        /// ID of the object
        /// </summary>
        public uint Id { get { return m_Id; } set { m_Id = value; } }

        public string Name{ get { return m_Name; } internal set { m_Name = value; } }
        public AdminType Type{ get{ return m_Type;} internal set { m_Type = value; } }
        public AdminNotify Notify{ get{ return m_Notify;} internal set { m_Notify =value;} }
        
        public bool Enabled{ get{ return m_Enabled; } internal set { m_Enabled = value; } }
        public string Email { get { return m_Email; } internal set { m_Email = value; } }
        public string Mobile { get { return m_Mobile; } internal set { m_Mobile = value; } }
        public string GroupName { get { return m_GroupName; } internal set { m_GroupName = value; } }
        internal string SID { get { return m_SID; } set { m_SID = value; } }
        /// <summary>
        /// Derived, not stored: true only when Permissions equals PermissionType.RootAdmin, and
        /// false for any other permission type.
        /// </summary>
        public bool FullPermissions { get { return Permissions == PermissionType.RootAdmin; } }
        public PermissionType Permissions { get { return m_Permissions; } internal set { m_Permissions = value; } }

      
        internal override string GetObjectTableDesc()
        {

            return "RAS Admin Account";
        }

        /// <summary>
        /// Hides the inherited CompareTo to give the typed IComparable&lt;RASAdminAccount&gt;
        /// method, and forwards to the base implementation.
        /// </summary>
        public new int CompareTo(RASAdminAccount other)
        {
            return base.CompareTo(other);
        }
    }
}
