/*
 * Loads and saves administrator permissions through the session inherited from
 * CommonProcessHelper. Each method calls the session, turns a failing return code into a
 * RASOperationException or RASOperationExceptionWithParams, and parses or builds XML for the
 * permission models. GetPermObj creates the requested type, fills it from the session's XML and
 * returns it. UpdatePermObj calls GetPermObj with bLock true, lets the input model change the
 * object, serializes it back to XML and saves it. ParseObj sorts global and per-object entries
 * into a CustomPermission, widening each global entry with GetAutoPermissions first; ValidatePerm
 * checks a flag set against the masks the session reports for a type.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.Interfaces;
using RASAdminEngine.Core.OutputModels;

namespace RASAdminEngine.Core.Process
{
    /// <summary>
    /// Reads and writes administrator permissions (the current administrator's permissions and the permission objects of an administrator).
    /// </summary>
    public class PermProcessHelper : CommonProcessHelper
    {
        public PermProcessHelper(IRemoteSettings session) : base(session) { }

        /// <summary>
        /// Permissions of the administrator logged on to this session.
        /// </summary>
        internal CurrentAdminPermissions GetCurrentAdminPermissions()
        {
            // The session fills data through ref, and the return code is checked before any
            // parsing.
            string data = string.Empty;
            uint retVal = CurrentSession.GetCurrentAdminSettings(ref data);
            if (!CurrentSession.IsSuccess(retVal))
                throw new RASOperationException((ErrorCode)retVal, ResourceName.IDS_ERROR_RETRIEVING_CURRENT_ADMIN_PERMISSIONS);

            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.LoadXml(data);
            // The relative path selects the document element only when it is named RootXML;
            // SelectSingleNode returns null otherwise.
            XmlNode rootNode = xmlDoc.SelectSingleNode("RootXML");

            // The model gets this helper before Serialize(true, ref rootNode) runs, so the
            // reference is already set while the node is read.
            CurrentAdminPermissions permissions = new CurrentAdminPermissions { PermProcessHelper = this };
            permissions.Serialize(true, ref rootNode);
            return permissions;
        }

        /// <summary>
        /// Loads the permission object (e.g. CustomPermissions) of an administrator.
        /// </summary>
        internal RASBaseGenericObj GetPermObj(Type permType, uint adminId, bool bLock = false)
        {
            // permType must derive from RASBaseGenericObj and have a public parameterless
            // constructor. Otherwise CreateInstance throws MissingMethodException or the cast
            // throws InvalidCastException. The object is built before the session call so its
            // table description can go into the error message.
            RASBaseGenericObj permObj = (RASBaseGenericObj)Activator.CreateInstance(permType);
            XmlDocument xmlDoc = new XmlDocument();
            string error = string.Empty;

            // xmlDoc is passed by ref, so SerializeObject below reads whatever document the
            // session left in it.
            uint retVal = CurrentSession.GetPermObj(adminId, ref xmlDoc, ref error);
            if (!CurrentSession.IsSuccess(retVal))
                throw new RASOperationExceptionWithParams((ErrorCode)retVal, ResourceName.IDS_FAILED_TO_RETRIEVE, permObj.GetObjectTableDesc(), adminId, error);

            uint siteId = 0;
            // siteId is not read after this call; bLock passes the caller's lock choice on to
            // SerializeObject by ref.
            if (!permObj.SerializeObject(CurrentSession, true, ref xmlDoc, ref siteId, ref bLock, ref error))
                throw new RASSerializationException(ErrorCode.AdminEngine_InvalidResult, ResourceName.IDS_ERROR_MESSAGE, error);

            return permObj;
        }

        /// <summary>
        /// Applies the input model to the administrator's permission object and saves it.
        /// </summary>
        internal void UpdatePermObj(IInputModel model, Type permType, uint adminId)
        {
            // The object is read with bLock true, and when UpdateObject returns false nothing is
            // serialized or saved.
            RASBaseGenericObj permObj = GetPermObj(permType, adminId, true);
            if (!model.UpdateObject(permObj))
                return;

            // SerializeObject receives false and a null document by ref; SetPermObj then gets
            // whatever document that call left in xmlDoc.
            XmlDocument xmlDoc = null;
            uint siteId = 0;
            bool bLock = true;
            string error = string.Empty;
            if (!permObj.SerializeObject(CurrentSession, false, ref xmlDoc, ref siteId, ref bLock, ref error))
                throw new RASSerializationException(ErrorCode.AdminEngine_InvalidResult, ResourceName.IDS_ERROR_MESSAGE, error);

            uint retVal = CurrentSession.SetPermObj(adminId, xmlDoc, ref error);
            if (!CurrentSession.IsSuccess(retVal))
                throw new RASOperationExceptionWithParams((ErrorCode)retVal, ResourceName.IDS_FAILED_TO_UPDATE, permObj.GetObjectTableDesc(), error);
        }

        /// <summary>
        /// The permissions with the ones they enable automatically added.
        /// </summary>
        internal PermissionFlags GetAutoPermissions(PermissionFlags permissions)
        {
            // Flags go to the session and come back as raw uint bits, so a bit set by the session
            // comes back even if no enum member names it.
            return (PermissionFlags)CurrentSession.GetAutoEnabledForPermissions((uint)permissions);
        }

        /// <summary>
        /// Checks that the permissions may be given for the type (or for single objects of the type).
        /// </summary>
        internal bool ValidatePerm(PermissionObjectType type, PermissionFlags permissions, bool isObject)
        {
            uint delegateMask = 0;
            uint objPermMask = 0;
            // A false return throws an InvalidType error before either mask is used.
            if (!CurrentSession.GetDelegateMasksForType((uint)type, ref delegateMask, ref objPermMask))
                throw new RASOperationException(ErrorCode.AdminEngine_InvalidType, ResourceName.IDS_INCORRECT_PERMISSION_TYPE);

            // Example: with mask 0b0110, permissions 0b0010 pass because 0b0010 & ~0b0110 is 0,
            // while 0b1010 fails on bit 0b1000. A zero object mask is rejected first with its own
            // error.
            uint mask = isObject ? objPermMask : delegateMask;
            if (isObject && mask == 0)
                throw new RASOperationException(ErrorCode.AdminEngine_InvalidData, ResourceName.IDS_PERMISSIONS_NOT_ALLOWED_ON_SPECIFIC_OBJECTS);

            if (((uint)permissions & ~mask) != 0)
                throw new RASOperationException(ErrorCode.AdminEngine_InvalidData, ResourceName.IDS_INVALID_PERMISSIONS_ASSIGNED);

            // Every failure throws, so callers receive either true or an exception.
            return true;
        }

        /// <summary>
        /// Groups an administrator's custom permissions per site and type.
        /// </summary>
        internal CustomPermission ParseObj(CustomPermissions customPermissions)
        {
            CustomPermission result = new CustomPermission();

            foreach (GlobalPermission perm in customPermissions.GlobalPermissions)
            {
                // One session call per entry, and the widened flags are written back into the
                // entry inside customPermissions itself.
                perm.Permissions = GetAutoPermissions(perm.Permissions);

                // Monitoring, Reporting, License and CostInsights each have one global slot, so a
                // later entry of the same type replaces an earlier one.
                PermissionObjectType permType = (PermissionObjectType)perm.LinkTarget;
                switch (permType)
                {
                    case PermissionObjectType.Monitoring:
                        result.GlobalPermissions.Monitoring = perm;
                        break;
                    case PermissionObjectType.Reporting:
                        result.GlobalPermissions.Reporting = perm;
                        break;
                    case PermissionObjectType.License:
                        result.GlobalPermissions.License = perm;
                        break;
                    case PermissionObjectType.CostInsights:
                        result.GlobalPermissions.CostInsights = perm;
                        break;
                    default:
                        // Other types go to their site via GetSite(perm.SiteId) with true, while
                        // object permissions below pass false.
                        result.GetSite(perm.SiteId).AddCustomPermission(perm, permType, true);
                        break;
                }
            }

            // Object permissions from the five lists are added without GetAutoPermissions, each
            // list mapped to a fixed PermissionObjectType.
            AddObjectPermissions(result, customPermissions.PublObjAccounts, PermissionObjectType.Publishing);
            AddObjectPermissions(result, customPermissions.RDSHostPoolAccounts, PermissionObjectType.RDSHostPools);
            AddObjectPermissions(result, customPermissions.RemotePCsAccounts, PermissionObjectType.RemotePCs);
            AddObjectPermissions(result, customPermissions.ThemesAccounts, PermissionObjectType.Themes);
            AddObjectPermissions(result, customPermissions.WinDeviceGroupAccounts, PermissionObjectType.WinDevices);

            return result;
        }

        /// <summary>
        /// Each entry goes under its own SiteId; an empty list adds nothing.
        /// </summary>
        private static void AddObjectPermissions(CustomPermission result, List<ObjectPermission> permissions, PermissionObjectType type)
        {
            foreach (ObjectPermission perm in permissions)
                result.GetSite(perm.SiteId).AddCustomPermission(perm, type, false);
        }
    }
}
