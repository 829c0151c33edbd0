/*
 * Base classes for commands that change a single MFA object. BaseSetMFAProc binds the generic
 * set-list-object process to RASObject.MFA. The RADIUS layer adds three ways to pick the target: a
 * name with optional site, an ID, or a piped-in object. It also adds a guard that admits only
 * RADIUS-family MFA types and a verbose log line after the base process runs. Derived Add commands
 * supply the model's UpdateObject and the label for that log line.
 */
using RASAdminEngine.Core;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.OutputModels.MFA;
using RASAdminEngine.Core.Process;
using System.Management.Automation;

namespace RASAdminEngine.Processes.MFAProc
{
    public class BaseSetMFAProcModel : ListObjInputModel<Core.OutputModels.MFA.MFA>
    {

    }

    public class BaseSetMFAProc<T> : SetListObjProc<T, Core.OutputModels.MFA.MFA> where T : BaseSetMFAProcModel
    {
        public BaseSetMFAProc(Context context) : base(context, RASObject.MFA)
        {

        }
    }

    public class BaseSetMFARadiusProcModel : BaseSetMFAProcModel
    {
        /// <summary>
        /// These selector properties read and write inherited backing fields, so the base process
        /// sees the same values whichever parameter set bound them.
        /// </summary>
        [Parameter(ParameterSetName = "Name", Mandatory = true, Position = 0)]
        [ValidateLength]
        [RASOptions(ObjectSelector = true)]
        public string Name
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

        [Parameter(ParameterSetName = "Name", Mandatory = false, Position = 1)]
        [ValidateRange]
        [RASOptions(ObjectSelector = true)]
        public uint SiteId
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

        [Parameter(ParameterSetName = "Id", Mandatory = true, Position = 0)]
        [ValidateRange]
        [RASOptions(ObjectSelector = true)]
        public uint Id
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

        [Parameter(ParameterSetName = "InputObject", Mandatory = true, ValueFromPipeline = true, Position = 0)]
        [RASOptions(ObjectSelector = true)]
        public Core.OutputModels.MFA.MFA InputObject
        {
            get
            {
                return (Core.OutputModels.MFA.MFA)m_InputObject;
            }
            set
            {
                m_InputObject = value;
            }
        }

        /// <summary>
        /// Five types pass: Radius, AzureRadius, DuoRadius, FortiRadius and TekRadius. Any other
        /// type throws the wrong-type error before a caller casts the object to MFARadius.
        /// </summary>
        protected static void CheckMFARadiusType(MFAType type)
        {
            switch (type)
            {
                case MFAType.Radius:
                case MFAType.AzureRadius:
                case MFAType.DuoRadius:
                case MFAType.FortiRadius:
                case MFAType.TekRadius:
                    return;
                default:
                    throw new RASOperationException(ErrorCode.AdminEngine_InvalidType, ResourceName.IDS_WRONG_MFA_TYPE);
            }
        }
    }

    public class BaseSetMFARadiusProc<T> : BaseSetMFAProc<T> where T : BaseSetMFARadiusProcModel
    {
        /// <summary>
        /// The label appended to the log message; each derived command's constructor sets it once.
        /// </summary>
        internal string LogObjectType = "";
        public BaseSetMFARadiusProc(Context context, string logObjectType) : base(context)
        {
            LogObjectType = logObjectType;
        }

      

        protected override object BeginProcess()
        {
            base.BeginProcess();
            // The label is joined directly to the prefix, so "Radius Auto" gives "Multi Factor
            // AuthenticationRadius Auto updated."
            CurrentSession.Log("Multi Factor Authentication" + LogObjectType + " updated.", LogLevel.Verbose);
          
            // Returning null drops the base result, so these commands emit no object.
            return null;
        }
    }
}
