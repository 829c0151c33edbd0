/*
 * Reports the engine's version and can run offline, because AllowOffline returns true. For a
 * PowerShell logon without Details, BeginProcess returns only the session's version value.
 * Otherwise it builds a Version object from the session version, the product parts read from
 * resources, the build type taken from the assembly description, and the handler's API version.
 */
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Resources;
using RASAdminEngine.Core.Process;
using RASAdminEngine.Core.Interfaces;
using RASAdminEngine.Core.Exceptions;
using System;
using System.Linq;
using System.Reflection;
using RASAdminEngine.Core.OutputModels;

namespace RASAdminEngine.Processes.CmdsProc
{
    [SignalRCommand("Get", "Version", typeof(GetVersionProc), typeof(GetVersionProcModel), APIVersion.v5)]
    public class GetVersionProc : BaseProcess<GetVersionProcModel>
    {
        public GetVersionProc(Core.Context context) : base(context) { }

        internal override bool AllowOffline()
        {
            return true;
        }

        /// <summary>
        /// Missing or empty description means Release, "Beta" and "Alpha" map to their types, and
        /// any other text throws, so a new description value needs a case here.
        /// </summary>
        private Core.OutputModels.BuildType GetBuildType()
        {
            AssemblyDescriptionAttribute attrib = Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(AssemblyDescriptionAttribute), false).Cast<AssemblyDescriptionAttribute>().FirstOrDefault();
            if (attrib != null && !String.IsNullOrEmpty(attrib.Description))
            {
                switch (attrib.Description)
                {
                    case "Beta":
                        return Core.OutputModels.BuildType.Beta;
                    case "Alpha":
                        return Core.OutputModels.BuildType.Alpha;
                    default:
                        throw new RASOperationException(ErrorCode.AdminEngine_InvalidType, Core.ResourceName.IDS_INVALID_ASSEMBLY_DESCRIPTION);
                }
            }

            return Core.OutputModels.BuildType.Release;
        }

        protected override object BeginProcess()
        {
            // PowerShell callers get the plain session version unless they set Details; every
            // other logon type gets the full object.
            if(this.GetContext().LogonType == Core.LogonType.PowerShell && !InputModel.Details)
            {
                return this.CurrentSession.GetVersion();
            }
            else
            {
                // Convert.ToUInt32 throws FormatException if a resource part is not numeric.
                Core.OutputModels.Version version = new Core.OutputModels.Version
                {
                    RASVersion = this.CurrentSession.GetVersion(),
                    Major = Convert.ToUInt32(Resources.Version.PRODUCTMAJORPART, System.Globalization.CultureInfo.CurrentCulture),
                    Minor = Convert.ToUInt32(Resources.Version.PRODUCTMINORPART, System.Globalization.CultureInfo.CurrentCulture),
                    Build = Convert.ToUInt32(Resources.Version.PRODUCTBUILDPART, System.Globalization.CultureInfo.CurrentCulture),
                    BuildType = GetBuildType(),
                    APIVersion = this.Handler.GetApiVersion()
                };
                return version;
            }
        }
    }
}
