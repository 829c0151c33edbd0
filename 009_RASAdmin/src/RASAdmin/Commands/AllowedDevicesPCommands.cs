/*
 * Groups the settings cmdlets for allowed devices, MFA users, authentication, session settings and
 * clearing the session-ID cache. Each is an empty RASCmdlet subclass, so its two generic arguments
 * (a parameter model and a process type from the connection-process namespace) supply all its
 * behaviour. The attributes give the verb-noun name, the help anchor and, for Get and Set, the
 * declared output type. Get and Set of one setting declare the same output type, so callers see
 * one object shape either way.
 */
using System.Management.Automation;

using RASAdmin.Helpers;

using RASAdminEngine.Processes.ConnectionProc;

namespace RASAdmin.Commands
{
#region Allowed Devices
    /// <summary>
    /// HelpUri joins the MainHelpers.HELP_LINK constant with a fragment naming the cmdlet;
    /// attribute arguments must be compile-time constants, so HELP_LINK has to stay a const.
    /// </summary>
    [Cmdlet( VerbsCommon.Get, "RASAllowedDevicesSetting", HelpUri = MainHelpers.HELP_LINK + "#Get-RASAllowedDevicesSetting" )]
    [OutputType( typeof( RASAdminEngine.Core.OutputModels.RASAllowedDevicesSetting ) )]
    public class GetAllowedDevicesSettingCommand : RASCmdlet<GetAllowedDevicesSettingProcModel, GetAllowedDevicesSettingProc>
    {
    }

    [Cmdlet( VerbsCommon.Set, "RASAllowedDevicesSetting", HelpUri = MainHelpers.HELP_LINK + "#Set-RASAllowedDevicesSetting" )]
    [OutputType( typeof( RASAdminEngine.Core.OutputModels.RASAllowedDevicesSetting ) )]
    public class SetAllowedDeviceSettingCommand : RASCmdlet<SetAllowedDeviceSettingProcModel, SetAllowedDeviceSettingProc>
    {
    }

    #endregion Allowed Devices

    #region TOTP users

    /// <summary>
    /// The class names say TOTP while the cmdlet nouns say MFA; PowerShell users only see the names
    /// given in the Cmdlet attribute. None of the three MFA commands declares an output type.
    /// </summary>
    [Cmdlet(VerbsCommon.Add, "RASMFAUsers", HelpUri = MainHelpers.HELP_LINK + "#Add-RASMFAUsers")]
    public class AddTOTPUsers : RASCmdlet<AddMFAUsersProcModel, AddMFAUsersProc>
    {

    }

    /// <summary>
    /// SpecificUser is chosen when the supplied parameters fit more than one set, so it must match
    /// a set name declared on this command's parameters.
    /// </summary>
    [Cmdlet(VerbsCommon.Reset, "RASMFAUsers", HelpUri = MainHelpers.HELP_LINK + "#Reset-RASMFAUsers", DefaultParameterSetName = "SpecificUser")]
    public class ResetTOTPUsers : RASCmdlet<ResetMFAUsersProcModel, ResetMFAUsersProc>
    {

    }

    [Cmdlet( VerbsCommon.Find, "RASMFAUsers", HelpUri = MainHelpers.HELP_LINK + "#Find-RASMFAUsers" )]
    public class FindTOTPUsers : RASCmdlet<FindMFAUsersProcModel, FindMFAUsersProc>
    {

    }
    #endregion TOTP users

    #region Authentication settings

    [Cmdlet(VerbsCommon.Get, "RASAuthSettings", HelpUri = MainHelpers.HELP_LINK + "#Get-RASAuthSettings" )]
    [OutputType( typeof( RASAdminEngine.Core.OutputModels.RASAuthSettings ) )]
    public class GetAuthSettingsCommand : RASCmdlet<GetAuthSettingsProcModel, GetAuthSettingsProc>
    {
    }

    [Cmdlet(VerbsCommon.Set, "RASAuthSettings", HelpUri = MainHelpers.HELP_LINK + "#Set-RASAuthSettings" )]
    [OutputType( typeof( RASAdminEngine.Core.OutputModels.RASAuthSettings ) )]
    public class SetAuthSettingsCommand : RASCmdlet<SetAuthSettingsProcModel, SetAuthSettingsProc>
    {
    }
    #endregion Authentication Settings

    #region Session Setting
    [Cmdlet(VerbsCommon.Set, "RASSessionSetting", HelpUri = MainHelpers.HELP_LINK + "#Set-RASSessionSetting")]
    [OutputType(typeof(RASAdminEngine.Core.OutputModels.RASSessionSetting))]
    public class SetSessionSettingCommand : RASCmdlet<SetSessionSettingProcModel, SetSessionSettingProc>
    {
    }

    [Cmdlet(VerbsCommon.Get, "RASSessionSetting", HelpUri = MainHelpers.HELP_LINK + "#Get-RASSessionSetting")]
    [OutputType(typeof(RASAdminEngine.Core.OutputModels.RASSessionSetting))]
    public class GetSessionSettingCommand : RASCmdlet<GetSessionSettingProcModel, GetSessionSettingProc>
    {
    }

    #endregion Session Settings

    #region Sesions ID Cache
    /// <summary>
    /// The verb is the plain string Invoke, which is the same value as VerbsLifecycle.Invoke used
    /// in other files; no OutputType is declared.
    /// </summary>
    [Cmdlet( "Invoke", "RASClearSessionsIDCache", HelpUri = MainHelpers.HELP_LINK + "#Get-RASSessionSetting" )]
    public class InvokeClearSessionsIDCacheCommand : RASCmdlet<InvokeClearSessionsIDCacheProcModel, InvokeClearSessionsIDCacheProc>
    {
    }
    #endregion Sesions ID Cache
}
