/*
 * Input model for removing one member from a VDI pool; it adds a mandatory member Id to the
 * inherited pool-locating parameters, and UpdateObject deletes that member.
 */
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.OutputModels;
using System;
using System.Management.Automation;

namespace RASAdminEngine.Processes.VDIPoolProc
{
    public class RemoveVDIPoolMemberProcModel : VDIPoolMemberProcModel
    {
        [Parameter(Mandatory = true)]
        [ValidateRange(1, UInt32.MaxValue)]
        [HiddenInREST]
        public UInt32 Id { get; set; }
        #region Base Methods

        public override bool UpdateObject(VDIPool model)
        {
            if (model != null)
            {
                foreach (VDIPoolMember l_VDIPoolMember in model.Members)
                {
                    if(l_VDIPoolMember.Id == this.Id)
                    {
                        model.Members.Remove(l_VDIPoolMember);
                        // Leaving the loop right after Remove stops enumeration over a collection
                        // that has just changed; only the first match is removed, and no match
                        // leaves the pool as it was.
                        break;
                    }
                }
            }
            return true;
        }
        #endregion
    }
}
