/*
 * Holds VDI security settings: whether users get remote desktop permission, through which group,
 * and the remote assistance user list. The constructor sets defaults that stay in place when a key
 * is absent.
 */
using System;
using System.Collections.Generic;
using RASSerializeLib.Interfaces;
using System.Xml;

namespace RASAdminEngine.Core.OutputModels
{
    public class VDISecuritySettings : RASBaseGenericObj
    {
        /// <summary>
        /// Defaults: no permission granted, the Remote Desktop Users group and an empty list, so
        /// Serialize never gets a null list.
        /// </summary>
        public VDISecuritySettings()
        {
            IsUsersGrantedRDPermissions = false;
            GroupType = UserGroupType.RemoteDesktopUsers;
            VDIRemoteAsstGrp = new List<string>();

        }

        public bool IsUsersGrantedRDPermissions { get; internal set;}
        public UserGroupType GroupType { get; internal set;}

        // VDI Remote Assistance user list
        internal List<String> VDIRemoteAsstGrp { get; set; }

        internal override string GetObjectTableDesc()
        {
            return "VDI Security Settings";
        }

        internal override void Serialize(bool bLoad, ref XmlNode parentNode)
        {
            // The trailing true argument is passed on both scalar keys.
            IsUsersGrantedRDPermissions = RASSerialize.Property<bool>(IsUsersGrantedRDPermissions, bLoad, ref parentNode, "VDIGrantRDPerm", true);
            GroupType = RASSerialize.Property<UserGroupType>(GroupType, bLoad, ref parentNode, "VDIGrantRDPermGrp", true);
            // The list is filled in place under the "VDIRemoteAsstGrp/item_0" path with counting
            // starting at 0, so it must not be null here.
            RASSerialize.List(VDIRemoteAsstGrp, bLoad, ref parentNode, "VDIRemoteAsstGrp/item_0", initCounter: 0);
        }
    }
}
