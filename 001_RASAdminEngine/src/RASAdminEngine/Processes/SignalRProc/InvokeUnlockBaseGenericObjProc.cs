/*
 * Unlocks a single locked object by identity. InvokeUnlockBaseGenericObjProc builds a table id
 * from either a RASObject (parameter set "Generic") or a RASDefaultObject shifted into the upper
 * 16 bits ("Default"), resolves the site, looks up the session's locked generic object and unlocks
 * it if found. InvokeUnlockBaseObjProc does the same for a base object picked by table id and
 * object Id, passing it to UnlockObj as a RASListObj.
 */
using System.Management.Automation;
using RASAdminEngine.Core;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.Interfaces;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Core.Process;


namespace RASAdminEngine.Processes.SignalRProc
{
    public class InvokeUnlockBaseGenericObjProcModel : BaseInputModel
    {
        /// <summary>
        /// Nullable so three cases differ: null leaves site 0, 0 means the current site, any other
        /// value is used as given.
        /// </summary>
        [Parameter(Mandatory = false)]
        [RASOptions(ObjectSelector = true)]
        public uint? SiteId { get; set; } = null;

        /// <summary>
        /// TableId and DefaultType belong to separate parameter sets, so exactly one is supplied
        /// and ParameterSetName picks the branch below.
        /// </summary>
        [Parameter(Mandatory = true, ParameterSetName = "Generic")]
        public RASObject TableId { get; set; }


        [Parameter(Mandatory = true, ParameterSetName = "Default")]
        public RASDefaultObject DefaultType { get; set; }
    }


    [SignalRCommand("Invoke", "UnlockBaseGenericObj", typeof(InvokeUnlockBaseGenericObjProc), typeof(InvokeUnlockBaseGenericObjProcModel), APIVersion.v5)]
    public class InvokeUnlockBaseGenericObjProc : BaseProcess<InvokeUnlockBaseGenericObjProcModel>
    {
        protected CommonProcessHelper CommonProcessHelper { get; private set; }

        public InvokeUnlockBaseGenericObjProc(IContext context) : base(context)
        {
            CommonProcessHelper = new CommonProcessHelper(CurrentSession);
        }

        protected override object BeginProcess()
        {
            // Stays 0 when SiteId is null; e.g. SiteId null gives site 0, SiteId 0 gives the
            // current site, SiteId 5 gives 5.
            uint nSiteId = 0;

            if (InputModel.SiteId.HasValue)
            {
                nSiteId = InputModel.SiteId.Value;

                if (nSiteId == 0)
                {
                    nSiteId = CurrentSession.GetCurrentSiteId();
                }
            }

            uint nTableId;

            switch (InputModel.ParameterSetName)
            {
                case "Generic":
                    {
                        // A RASObject value is used directly as the table id.
                        nTableId = (uint)InputModel.TableId;
                        break;
                    }
                case "Default":
                    {
                        // A default-object type sits in the upper 16 bits, e.g. value 2 gives 2 <<
                        // 16 = 131072 (0x20000), so its low 16 bits are zero and it differs from
                        // any Generic id below 65536.
                        nTableId = (uint)InputModel.DefaultType << 16;
                        break;
                    }
                default:
                    // Any other parameter set name has no table-id rule and fails as
                    // InvalidArgument.
                    throw new RASOperationException(ErrorCode.AdminEngine_InvalidArgument, ResourceName.IDS_BAD_PARAMETER_SET_NAME);
            }

            // If the session holds no such locked object, nothing is unlocked and null is still
            // returned.
            RASBaseGenericObj settingsObj = CurrentSession.GetLockedBaseGenericObj(false, nTableId, nSiteId);
            if (settingsObj != null)
            {
                CommonProcessHelper.Unlock(settingsObj);
            }

            return null;
        }
    }


    /// <summary>
    /// These properties have no Parameter attributes; Id defaults to 0 when not set.
    /// </summary>
    public class UnlockBaseObjProcModel : BaseInputModel
    {
        public RASObject TableId { get; set; }

        [RASOptions(ObjectSelector = true)]
        public uint Id { get; set; } = 0;
    }


    [SignalRCommand("Invoke", "UnlockBaseObj", typeof(InvokeUnlockBaseObjProc), typeof(UnlockBaseObjProcModel), APIVersion.v5)]
    public class InvokeUnlockBaseObjProc : BaseProcess<UnlockBaseObjProcModel>
    {
        protected CommonProcessHelper CommonProcessHelper { get; private set; }

        public InvokeUnlockBaseObjProc(IContext context) : base(context)
        {
            CommonProcessHelper = new CommonProcessHelper(CurrentSession);
        }

        protected override object BeginProcess()
        {
            // Scalable stuff
            RASBaseObj baseObj = CurrentSession.GetLockedBaseObj(false, InputModel.TableId, InputModel.Id);

            // The "as" cast gives null if the found object is not a RASListObj.
            CommonProcessHelper.UnlockObj(baseObj as RASListObj);

            return null;
        }
    }
}
