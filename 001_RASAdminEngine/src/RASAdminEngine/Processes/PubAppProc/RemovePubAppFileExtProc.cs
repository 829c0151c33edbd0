/*
 * Removes one file extension from a published RDS application's extension list, then hands the
 * item to the base extension process. The extension is matched by name without regard to case. If
 * no entry matches, the base process is not called and an object-not-found error is raised.
 */
using RASAdminEngine.Core;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.Interfaces;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Core.Process;
using System;
using System.Management.Automation;

namespace RASAdminEngine.Processes.PubAppProc
{
    [SignalRCommand("Remove", "PubAppFileExt", typeof(RemovePubAppFileExtProc), typeof(RemovePubAppFileExtProcModel), APIVersion.v5)]
    public sealed class RemovePubAppFileExtProc : BaseSetPubItemExtensionProc<RemovePubAppFileExtProcModel>
    {
        public RemovePubAppFileExtProc(Context context) : base(context)
        {
        }

        protected override void SubProcess(PubItem model, bool APLock)
        {
            // The cast requires the item to be a PubRDSApp.
            PubRDSApp appObj = (PubRDSApp)model;
            for (int i = 0; i < appObj.FileExtensions.Count; i++)
            {
                var ext = appObj.FileExtensions[i];
                // The comparison is ordinal and ignores case, so ".TXT" matches an entry stored as
                // ".txt".
                if (ext.Extension.Equals(InputModel.Extension, StringComparison.OrdinalIgnoreCase))
                {
                    // Only the first matching entry is removed. The method returns right after, so
                    // the index shift from RemoveAt never affects the loop.
                    appObj.FileExtensions.RemoveAt(i);
                    base.SubProcess(model, APLock);
                    return;
                }
            }
            // Reached only when no entry matched. The base SubProcess is not called in this case.
            throw new RASOperationException(RASAdminEngine.Core.Exceptions.ErrorCode.AdminEngine_ObjectNotFound, ResourceName.IDS_FILE_EXTENSION_NOT_FOUND_IN_LIST);
        }
    }

    public class RemovePubAppFileExtProcModel : SetPubItemExtensionProcModel
    {
    }
}
