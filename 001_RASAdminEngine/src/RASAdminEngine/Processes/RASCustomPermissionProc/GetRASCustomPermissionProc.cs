/*
 * Reads an administrator's custom permissions and regroups them by site into a
 * RASCustomPermission. BeginProcess fetches the CustomPermissions object for AdminId through
 * PermProcessHelper.GetPermObj. ParseObj then handles the global permissions first, followed by
 * six per-object account lists, each tagged with its PermissionObjectType. Global Monitoring and
 * Reporting entries fill dedicated slots, and every other entry is added to the SitePermission
 * that GetSite returns for its SiteId.
 */
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Core.Process;
using System.Collections.Generic;
using RASAdminEngine.Core.Interface;
using RASAdminEngine.Core.Interfaces;

namespace RASAdminEngine.Processes.RASCustomPermissionProc
{
    public class GetRASCustomPermissionProc : BaseProcess<GetRASCustomPermissionProcModel>
    {
        PermProcessHelper PermProcessHelper;
        public GetRASCustomPermissionProc(IContext context) : base(context)
        {
            PermProcessHelper = new PermProcessHelper(this.CurrentSession);
        }

        protected override object BeginProcess()
        {
            object permObj = this.PermProcessHelper.GetPermObj(typeof(CustomPermissions), this.InputModel.AdminId, false); 
            return this.ParseObj((CustomPermissions)permObj);
        }

        internal object ParseObj(CustomPermissions customPermissions)
        {
            RASCustomPermission customPermission = new RASCustomPermission();


            //populate all Globalperms
            this.ParseGlobalPermission(customPermission, customPermissions.GlobalPermissions);
            
            this.ParsePermissionType(customPermission, customPermissions.RDSHAccounts, PermissionObjectType.RDSHosts);
            this.ParsePermissionType(customPermission, customPermissions.RDSHGrpAccounts, PermissionObjectType.RDSHGroups);
            this.ParsePermissionType(customPermission, customPermissions.RemotePCsAccounts, PermissionObjectType.RemotePCs);
            this.ParsePermissionType(customPermission, customPermissions.ThemesAccounts, PermissionObjectType.Themes);
            this.ParsePermissionType(customPermission, customPermissions.PublObjAccounts, PermissionObjectType.Publishing);
            this.ParsePermissionType(customPermission, customPermissions.WinDeviceGroupAccounts, PermissionObjectType.WinDevices);
     
            return customPermission;
        }

        internal void ParseGlobalPermission(RASCustomPermission sites, List<GlobalPermission> listCP)
        {
            foreach (GlobalPermission obj in listCP)
            {
                SitePermission site;
                PermissionObjectType permType;

                // The entry's flags are replaced with GetAutoPermissions' result before storing,
                // so the input object is changed and the output shows the adjusted flags.
                obj.Permissions = this.PermProcessHelper.GetAutoPermissions(obj.Permissions);
                
                // For global entries LinkTarget holds the object type;
                // SetRASCustomPermissionProcModel stores (uint)ObjectType there.
                permType = (PermissionObjectType)obj.LinkTarget;
                switch (permType)
                {
                    case PermissionObjectType.Monitoring:
                        // There is one slot each for Monitoring and Reporting, so a later entry of
                        // the same type overwrites an earlier one.
                        sites.GlobalPermissions.Monitoring = obj;
                        break;
                    case PermissionObjectType.Reporting:
                        sites.GlobalPermissions.Reporting = obj;
                        break;
                    default:
                        site = sites.GetSite(obj.SiteId);
                        // Global entries pass true here, while per-object entries in
                        // ParsePermissionType pass false.
                        site.AddCustomPermission(obj, permType, true);
                        break;
                }
            }
        }

        internal void ParsePermissionType(RASCustomPermission sites, List<ObjectPermission> listOP, PermissionObjectType type)
        {
            foreach(ObjectPermission obj in listOP)
            {
                // Here LinkTarget is an object id, not a type, so the type comes from the caller's
                // argument for the whole list.
                SitePermission site = sites.GetSite(obj.SiteId);
                site.AddCustomPermission(obj, type, false);
            }
        }
                
    }
}
