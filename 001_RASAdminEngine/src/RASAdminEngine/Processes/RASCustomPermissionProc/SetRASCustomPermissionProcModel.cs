/*
 * Input for setting one custom permission entry, either global or tied to one object. With ObjId
 * set, UpdateObject builds an ObjectPermission whose LinkTarget is that id and routes it to the
 * list matching ObjectType. Without it, UpdateObject builds a GlobalPermission whose LinkTarget
 * holds the ObjectType value. UpdateList then overwrites the flags of a matching entry or appends
 * the new one. Validate checks SiteId and ObjId per object type and then asks PermProcessHelper
 * whether the flags fit.
 */
using System;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Core.Process;
using System.Management.Automation;
using System.Collections.Generic;
using RASAdminEngine.Core.Interface;
using RASAdminEngine.Core.Interfaces;
namespace RASAdminEngine.Processes.RASCustomPermissionProc
{
    public class SetRASCustomPermissionProcModel : BaseInputModel<CustomPermissions>
    {
        [Parameter(Mandatory = true, Position = 0)]
        [ValidateRange(100, uint.MaxValue)]
        [Core.Attributes.HiddenInREST]
        public uint AdminId { get; set; }

        /// <summary>
        /// SiteId defaults to 0, which Validate treats as not supplied; the range attribute applies
        /// only when a value is bound.
        /// </summary>
        [Parameter(Mandatory = false)]
        [ValidateRange(1, uint.MaxValue)]
        [Core.Attributes.HiddenInREST]
        public uint SiteId { get; set; }

        //pubitem, RDSH, RDSHG, RPC
        [Parameter(Mandatory = false)]
        [ValidateRange(1, uint.MaxValue)]
        public uint? ObjId { get; set; }

        [Parameter(Mandatory = true)]
        [ValidateRange(1, uint.MaxValue)]
        public PermissionObjectType ObjectType { get; set; }

        [Parameter(Mandatory = true)]
        [ValidateRange(0, uint.MaxValue)]
        public PermissionFlags Permissions { get; set; }

        public override string DefaultParameterSetName()
        {
            return ParameterSet.Global;
        }

        public override bool UpdateObject(CustomPermissions model)
        {
            if (this.ObjId.HasValue)
            {
                // Id is 0 on the new entry, but when UpdateList finds a match it copies only
                // Permissions, so the stored entry keeps its own Id.
                ObjectPermission objectPerm = new ObjectPermission()
                {
                    Id = 0,
                    AdminId = this.AdminId,
                    SiteId = this.SiteId,
                    Permissions = Permissions,
                    LinkTarget = this.ObjId.Value
                };
                // When ObjId is set, Monitoring, Reporting and any other type not listed throw
                // here; Validate already rejects ObjId > 0 for Monitoring and Reporting.
                switch (ObjectType)
                {
                    case PermissionObjectType.Publishing:
                        this.UpdateList(model.PublObjAccounts, objectPerm);
                        break;
                    case PermissionObjectType.RDSHosts:
                        this.UpdateList(model.RDSHAccounts, objectPerm);
                        break;
                    case PermissionObjectType.RDSHGroups:
                        this.UpdateList(model.RDSHGrpAccounts, objectPerm);
                        break;
                    case PermissionObjectType.RemotePCs:
                        this.UpdateList(model.RemotePCsAccounts, objectPerm);
                        break;
                    case PermissionObjectType.Themes:
                        this.UpdateList(model.ThemesAccounts, objectPerm);
                        break;
                    case PermissionObjectType.WinDevices:
                        this.UpdateList(model.WinDeviceGroupAccounts, objectPerm);
                        break;
                    default:
                        throw new RASOperationException("Invalid Permision Type passed.", RASErrorCategory.InvalidOperation);
                }
            }
            else
            {
                GlobalPermission globalPerm = new GlobalPermission()
                {
                    Id = 0,
                    AdminId = this.AdminId,
                    SiteId = this.SiteId,
                    Permissions = this.Permissions,
                    LinkTarget = (uint)this.ObjectType
                };
                // Global entries of all types share one list, so LinkTarget is what keeps, for
                // example, RDSHosts and Themes entries for the same admin and site apart.
                this.UpdateList(model.GlobalPermissions, globalPerm);
            }

            return true;
        }

        /// <summary>
        /// Entries match when AdminId, SiteId and LinkTarget are all equal. Example: an existing
        /// entry (AdminId 100, SiteId 1, LinkTarget 5) and a new one with those same values but
        /// other flags gets its flags replaced and the method returns; with SiteId 2 instead, the
        /// new entry is appended. The constraint lets the same method serve the ObjectPermission
        /// lists passed to it above.
        /// </summary>
        internal void UpdateList<T>(List<T> permList, T newPerm) where T : GlobalPermission
        {
            foreach (T perm in permList)
            {
                if (perm.AdminId.Equals(newPerm.AdminId) && perm.SiteId.Equals(newPerm.SiteId) && perm.LinkTarget.Equals(newPerm.LinkTarget))
                {
                    perm.Permissions = newPerm.Permissions;
                    return;
                }
            }
            permList.Add(newPerm);
        }

        public override bool Validate()
        {
            PermProcessHelper procHelper;

            // For Monitoring and Reporting, SiteId must stay 0 and ObjId unset. ObjId > 0 on a
            // null ObjId is false in C#, so an absent ObjId passes.
            if (ObjectType.Equals(PermissionObjectType.Monitoring) || ObjectType.Equals(PermissionObjectType.Reporting))
            {
                if (SiteId != 0)
                    throw new RASOperationException("SiteId is not required when setting Monitoring and Reporting.", RASErrorCategory.InvalidData);


                if (ObjId > 0)
                    throw new RASOperationException("ObjId is not required when setting Monitoring and Reporting.", RASErrorCategory.InvalidData);
            }
            else
            {
                // A global entry (no ObjId) needs a SiteId, while an object entry needs one only
                // for Publishing. Example: RDSHosts with ObjId 7 and SiteId 0 passes, but
                // Publishing with ObjId 7 and SiteId 0 throws.
                if (!ObjId.HasValue && SiteId == 0)
                    throw new RASOperationException("SiteId is required.", RASErrorCategory.InvalidData);

                if (ObjId.HasValue && ObjectType.Equals(PermissionObjectType.Publishing) && SiteId == 0)
                    throw new RASOperationException("SiteId is required to set permissions for Publishing objects.", RASErrorCategory.InvalidData);
            }
            // The helper is built from the parent process's session, so Validate depends on the
            // model already being attached to a process.
            procHelper = new PermProcessHelper(this.GetParentProcess().GetSession());

            // ValidatePerm receives the type, the flags and whether ObjId is set; its false result
            // is returned as Validate's answer rather than thrown.
            bool valid = procHelper.ValidatePerm(ObjectType, Permissions, ObjId.HasValue);
            if (!valid)
                return valid;

            return true;
        }

    }


}
