/*
 * Declares the PowerShell cmdlets for criteria, rules, AVD hosts, workspaces, host pools, resource
 * groups and settings, AD integration settings and admin accounts. Each class is an empty subclass
 * of RASCmdlet, closed over a ProcModel type and the Proc type with the matching prefix. The
 * classes add no members, so whatever a cmdlet accepts or does comes through those two type
 * arguments and the base class. The attributes are the only data that differ per cmdlet. The
 * Cmdlet attribute fixes the Verb-Noun name, the default parameter set and the online help target,
 * and OutputType tells PowerShell tooling which objects may come back.
 */
using RASAdmin.Helpers;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Core.OutputModels.AVD;
using RASAdminEngine.Core.OutputModels.Assignment.Criteria.Types;
using RASAdminEngine.Core.OutputModels.Assignment.Criteria.Types.Entry;
using RASAdminEngine.Core.OutputModels.Assignment.Rule;
using RASAdminEngine.Processes;
using RASAdminEngine.Processes.AssignmentProc.CriteriaProc;
using RASAdminEngine.Processes.AssignmentProc.RuleProc;
using RASAdminEngine.Processes.AVDHostProc;
using RASAdminEngine.Processes.AVDProc.AVDHostPoolProc;
using RASAdminEngine.Processes.AVDProc.AVDHostProc;
using RASAdminEngine.Processes.AVDProc.AVDPredefinedImageProc;
using RASAdminEngine.Processes.AVDProc.AVDResourceGroupProc;
using RASAdminEngine.Processes.AVDProc.AVDSettingsProc;
using RASAdminEngine.Processes.AVDProc.AVDWorkspaceProc;
using RASAdminEngine.Processes.ADIntegrationSettingsProc;
using RASAdminEngine.Processes.AdminAccountProc;
using System.Management.Automation;

namespace RASAdmin.Commands
{

    #region CriteriaProc

    /// <summary>
    /// PowerShell builds the command name from the verb constant and the noun string, so this class
    /// is invoked as Remove-RASCriteriaDevice. "Id" is the parameter set PowerShell falls back to
    /// when the bound parameters fit more than one set. The class has no OutputType attribute, so
    /// tooling gets no hint about what it writes to the pipeline.
    /// </summary>
    [Cmdlet(VerbsCommon.Remove, "RASCriteriaDevice", DefaultParameterSetName = "Id", HelpUri = "https://download.vendor.example/ras/v21/docs/en_US/RAS-v21-PowerShell-Guide/RASAdmin/index.html#Remove-RASCriteriaDevice")]
    public class RemoveCriteriaDeviceCommand : RASCmdlet<RemoveCriteriaDeviceProcModel, RemoveCriteriaDeviceProc> { }

    /// <summary>
    /// The model and proc arguments must come as a matched pair: the first type argument is
    /// SetCriteriaOSProcModel and the second is SetCriteriaOSProc. Swapping in a proc from another
    /// region would bind this cmdlet name to unrelated work.
    /// </summary>
    [Cmdlet(VerbsCommon.Set, "RASCriteriaOS", DefaultParameterSetName = "Id", HelpUri = "https://download.vendor.example/ras/v21/docs/en_US/RAS-v21-PowerShell-Guide/RASAdmin/index.html#Set-RASCriteriaOS")]
    public class SetCriteriaOSCommand : RASCmdlet<SetCriteriaOSProcModel, SetCriteriaOSProc> { }

    /// <summary>
    /// OutputType is metadata only, read by Get-Command and by tab completion on the result.
    /// PowerShell does not check that the objects written really are AllowedOperatingSystems.
    /// </summary>
    [Cmdlet(VerbsCommon.Get, "RASCriteriaOS", DefaultParameterSetName = "Id", HelpUri = "https://download.vendor.example/ras/v21/docs/en_US/RAS-v21-PowerShell-Guide/RASAdmin/index.html#Get-RASCriteriaOS"), OutputType(typeof(AllowedOperatingSystems))]
    public class GetCriteriaOSCommand : RASCmdlet<GetCriteriaOSProcModel, GetCriteriaOSProc> { }

    /// <summary>
    /// Add, Get and Remove for IP criteria all default to the "Id" parameter set, the same as the
    /// device and OS criteria cmdlets above.
    /// </summary>
    [Cmdlet(VerbsCommon.Add, "RASCriteriaIP", DefaultParameterSetName = "Id", HelpUri = "https://download.vendor.example/ras/v21/docs/en_US/RAS-v21-PowerShell-Guide/RASAdmin/index.html#Add-RASCriteriaIP")]
    public class AddCriteriaIPCommand : RASCmdlet<AddCriteriaIPProcModel, AddCriteriaIPProc> { }

    /// <summary>
    /// The declared output is a single AllowedIPsCriteria object. Hardware ID criteria, by
    /// contrast, are declared below as an array of entries.
    /// </summary>
    [Cmdlet(VerbsCommon.Get, "RASCriteriaIP", DefaultParameterSetName = "Id", HelpUri = "https://download.vendor.example/ras/v21/docs/en_US/RAS-v21-PowerShell-Guide/RASAdmin/index.html#Get-RASCriteriaIP"), OutputType(typeof(AllowedIPsCriteria))]
    public class GetCriteriaIPCommand : RASCmdlet<GetCriteriaIPProcModel, GetCriteriaIPProc> { }

    /// <summary>
    /// The Remove verb comes from VerbsCommon, so this name passes PowerShell's approved-verb check
    /// when the module is imported.
    /// </summary>
    [Cmdlet(VerbsCommon.Remove, "RASCriteriaIP", DefaultParameterSetName = "Id", HelpUri = "https://download.vendor.example/ras/v21/docs/en_US/RAS-v21-PowerShell-Guide/RASAdmin/index.html#Remove-RASCriteriaIP")]
    public class RemoveCriteriaIPCommand : RASCmdlet<RemoveCriteriaIPProcModel, RemoveCriteriaIPProc> { }

    /// <summary>
    /// The noun contains "HardwareID" exactly. Renaming it changes the command users type, because
    /// the class name itself plays no part in the cmdlet name.
    /// </summary>
    [Cmdlet(VerbsCommon.Add, "RASCriteriaHardwareID", DefaultParameterSetName = "Id", HelpUri = "https://download.vendor.example/ras/v21/docs/en_US/RAS-v21-PowerShell-Guide/RASAdmin/index.html#Add-RASCriteriaHardwareID")]
    public class AddCriteriaHardwareIDCommand : RASCmdlet<AddCriteriaHardwareIDProcModel, AddCriteriaHardwareIDProc> { }

    /// <summary>
    /// The declared output is HardwareIDCriteriaEntry[], so tooling expects a collection of entries
    /// rather than one criteria object.
    /// </summary>
    [Cmdlet(VerbsCommon.Get, "RASCriteriaHardwareID", DefaultParameterSetName = "Id", HelpUri = "https://download.vendor.example/ras/v21/docs/en_US/RAS-v21-PowerShell-Guide/RASAdmin/index.html#Get-RASCriteriaHardwareID"), OutputType(typeof(HardwareIDCriteriaEntry[]))]
    public class GetCriteriaHardwareIDCommand : RASCmdlet<GetCriteriaHardwareIDProcModel, GetCriteriaHardwareIDProc> { }

    /// <summary>
    /// This closes the hardware ID trio. Like every criteria cmdlet in this region, it defaults to
    /// the "Id" parameter set.
    /// </summary>
    [Cmdlet(VerbsCommon.Remove, "RASCriteriaHardwareID", DefaultParameterSetName = "Id", HelpUri = "https://download.vendor.example/ras/v21/docs/en_US/RAS-v21-PowerShell-Guide/RASAdmin/index.html#Remove-RASCriteriaHardwareID")]
    public class RemoveCriteriaHardwareIDCommand : RASCmdlet<RemoveCriteriaHardwareIDProcModel, RemoveCriteriaHardwareIDProc> { }

    #endregion CriteriaProc

    #region RuleProc

    /// <summary>
    /// Two output types are listed, so the cmdlet may emit either PubItemRule or ClientPolicyRule
    /// objects. Callers should check the type of each result rather than assume one.
    /// </summary>
    [Cmdlet(VerbsCommon.Get, "RASRule", DefaultParameterSetName = "Id", HelpUri = "https://download.vendor.example/ras/v21/docs/en_US/RAS-v21-PowerShell-Guide/RASAdmin/index.html#Get-RASRule"), OutputType(typeof(PubItemRule), typeof(ClientPolicyRule))]
    public class GetRuleCommand : RASCmdlet<GetRuleProcModel, GetRuleProc> { }

    /// <summary>
    /// Set, Add and Remove for rules carry no OutputType, so tooling assumes no typed output from
    /// them.
    /// </summary>
    [Cmdlet(VerbsCommon.Set, "RASRule", DefaultParameterSetName = "Id", HelpUri = "https://download.vendor.example/ras/v21/docs/en_US/RAS-v21-PowerShell-Guide/RASAdmin/index.html#Set-RASRule")]
    public class SetRuleCommand : RASCmdlet<SetRuleProcModel, SetRuleProc> { }

    /// <summary>
    /// The class body is empty on purpose. Everything beyond the name and the default set comes
    /// from AddRuleProcModel and AddRuleProc through the generic base.
    /// </summary>
    [Cmdlet(VerbsCommon.Add, "RASRule", DefaultParameterSetName = "Id", HelpUri = "https://download.vendor.example/ras/v21/docs/en_US/RAS-v21-PowerShell-Guide/RASAdmin/index.html#Add-RASRule")]
    public class AddRuleCommand : RASCmdlet<AddRuleProcModel, AddRuleProc> { }

    /// <summary>
    /// This is the last rule cmdlet. Its default set is "Id", as with Get, Set and Add above.
    /// </summary>
    [Cmdlet(VerbsCommon.Remove, "RASRule", DefaultParameterSetName = "Id", HelpUri = "https://download.vendor.example/ras/v21/docs/en_US/RAS-v21-PowerShell-Guide/RASAdmin/index.html#Remove-RASRule")]
    public class RemoveRuleCommand : RASCmdlet<RemoveRuleProcModel, RemoveRuleProc> { }

    #endregion RuleProc

    #region AVDHostProc

    /// <summary>
    /// Get defaults to the "ProviderId" parameter set, while New and Remove for hosts default to
    /// "Templated". Each default only matters when the given parameters leave more than one set
    /// possible.
    /// </summary>
    [Cmdlet(VerbsCommon.Get, "RASAVDHost", DefaultParameterSetName = "ProviderId", HelpUri = "https://download.vendor.example/ras/v21/docs/en_US/RAS-v21-PowerShell-Guide/RASAdmin/index.html#Get-RASAVDHost"), OutputType(typeof(AVDHost[]))]
    public class GetAVDHostCommand : RASCmdlet<GetAVDHostProcModel, GetAVDHostProc> { }

    /// <summary>
    /// The default set is "Templated". A call whose parameters fit both this set and another is
    /// bound as a templated call.
    /// </summary>
    [Cmdlet(VerbsCommon.New, "RASAVDHost", DefaultParameterSetName = "Templated", HelpUri = "https://download.vendor.example/ras/v21/docs/en_US/RAS-v21-PowerShell-Guide/RASAdmin/index.html#New-RASAVDHost")]
    public class NewAVDHostCommand : RASCmdlet<NewAVDHostProcModel, NewAVDHostProc> { }

    /// <summary>
    /// Remove shares the "Templated" default with New, not the "ProviderId" default used by Get and
    /// Invoke.
    /// </summary>
    [Cmdlet(VerbsCommon.Remove, "RASAVDHost", DefaultParameterSetName = "Templated", HelpUri = "https://download.vendor.example/ras/v21/docs/en_US/RAS-v21-PowerShell-Guide/RASAdmin/index.html#Remove-RASAVDHost")]
    public class RemoveAVDHostCommand : RASCmdlet<RemoveAVDHostProcModel, RemoveAVDHostProc> { }

    /// <summary>
    /// Invoke is taken from VerbsLifecycle rather than VerbsCommon, since PowerShell files that
    /// verb under the lifecycle group.
    /// </summary>
    [Cmdlet(VerbsLifecycle.Invoke, "RASAVDHost", DefaultParameterSetName = "ProviderId", HelpUri = "https://download.vendor.example/ras/v21/docs/en_US/RAS-v21-PowerShell-Guide/RASAdmin/index.html#Invoke-RASAVDHost")]
    public class InvokeAVDHostCommand : RASCmdlet<InvokeAVDHostProcModel, InvokeAVDHostProc> { }

    #endregion AVDHostProc

    #region AVDHostStatusProc

    /// <summary>
    /// Three output types are declared: an array of AVDHostSysSessionApp, a single
    /// AVDHostSysSessionApp, and AVDHostSysInfo. What comes back can differ in both shape and type
    /// from one call to another.
    /// </summary>
    [Cmdlet(VerbsCommon.Get, "RASAVDHostStatus", DefaultParameterSetName = "ProviderId", HelpUri = "https://download.vendor.example/ras/v21/docs/en_US/RAS-v21-PowerShell-Guide/RASAdmin/index.html#Get-RASAVDHostStatus"), OutputType(typeof(AVDHostSysSessionApp[]), typeof(AVDHostSysSessionApp), typeof(AVDHostSysInfo))]
    public class GetAVDHostStatusCommand : RASCmdlet<GetAVDHostStatusProcModel, GetAVDHostStatusProc> { }

    #endregion AVDHostStatusProc

    #region AVDWorkspaceProc

    /// <summary>
    /// Get and Set default to the "Name" set, New defaults to "Create" and Remove defaults to "Id".
    /// Each verb therefore resolves an ambiguous call differently.
    /// </summary>
    [Cmdlet(VerbsCommon.Get, "RASAVDWorkspace", DefaultParameterSetName = "Name", HelpUri = "https://download.vendor.example/ras/v21/docs/en_US/RAS-v21-PowerShell-Guide/RASAdmin/index.html#Get-RASAVDWorkspace"), OutputType(typeof(AVDWorkspace[]))]
    public class GetAVDWorkspaceCommand : RASCmdlet<GetAVDWorkspaceProcModel, GetAVDWorkspaceProc> { }

    /// <summary>
    /// OutputType declares a single AVDWorkspace, while Get declares AVDWorkspace[].
    /// </summary>
    [Cmdlet(VerbsCommon.New, "RASAVDWorkspace", DefaultParameterSetName = "Create", HelpUri = "https://download.vendor.example/ras/v21/docs/en_US/RAS-v21-PowerShell-Guide/RASAdmin/index.html#New-RASAVDWorkspace"), OutputType(typeof(AVDWorkspace))]
    public class NewAVDWorkspaceCommand : RASCmdlet<NewAVDWorkspaceProcModel, NewAVDWorkspaceProc> { }

    /// <summary>
    /// Remove has no OutputType attribute, so no pipeline type is advertised for it.
    /// </summary>
    [Cmdlet(VerbsCommon.Remove, "RASAVDWorkspace", DefaultParameterSetName = "Id", HelpUri = "https://download.vendor.example/ras/v21/docs/en_US/RAS-v21-PowerShell-Guide/RASAdmin/index.html#Remove-RASAVDWorkspace")]
    public class RemoveAVDWorkspaceCommand : RASCmdlet<RemoveAVDWorkspaceProcModel, RemoveAVDWorkspaceProc> { }

    /// <summary>
    /// The default set is "Name", matching Get-RASAVDWorkspace.
    /// </summary>
    [Cmdlet(VerbsCommon.Set, "RASAVDWorkspace", DefaultParameterSetName = "Name", HelpUri = "https://download.vendor.example/ras/v21/docs/en_US/RAS-v21-PowerShell-Guide/RASAdmin/index.html#Set-RASAVDWorkspace")]
    public class SetAVDWorkspaceCommand : RASCmdlet<SetAVDWorkspaceProcModel, SetAVDWorkspaceProc> { }

    /// <summary>
    /// The status has its own noun, RASAVDWorkspaceStatus, and returns AVDWorkspaceStatus rather
    /// than the workspace type itself.
    /// </summary>
    [Cmdlet(VerbsCommon.Get, "RASAVDWorkspaceStatus", DefaultParameterSetName = "Name", HelpUri = "https://download.vendor.example/ras/v21/docs/en_US/RAS-v21-PowerShell-Guide/RASAdmin/index.html#Get-RASAVDWorkspaceStatus"), OutputType(typeof(AVDWorkspaceStatus))]
    public class GetAVDWorkspaceStatusCommand : RASCmdlet<GetAVDWorkspaceStatusProcModel, GetAVDWorkspaceStatusProc> { }
    #endregion AVDWorkspaceProc

    #region AVDHostPoolProc

    /// <summary>
    /// Unlike the workspace Get, the declared output here is one AVDHostPool, not an array.
    /// </summary>
    [Cmdlet(VerbsCommon.Get, "RASAVDHostPool", DefaultParameterSetName = "Name", HelpUri = "https://download.vendor.example/ras/v21/docs/en_US/RAS-v21-PowerShell-Guide/RASAdmin/index.html#Get-RASAVDHostPool"), OutputType(typeof(AVDHostPool))]
    public class GetAVDHostPoolCommand : RASCmdlet<GetAVDHostPoolProcModel, GetAVDHostPoolProc> { }

    /// <summary>
    /// The default set "NewHostPool" applies only to creation. Its declared output is AVDHostPool,
    /// the same type Get declares.
    /// </summary>
    [Cmdlet(VerbsCommon.New, "RASAVDHostPool", DefaultParameterSetName = "NewHostPool", HelpUri = "https://download.vendor.example/ras/v21/docs/en_US/RAS-v21-PowerShell-Guide/RASAdmin/index.html#New-RASAVDHostPool"), OutputType(typeof(AVDHostPool))]
    public class NewAVDHostPoolCommand : RASCmdlet<NewAVDHostPoolProcModel, NewAVDHostPoolProc> { }

    /// <summary>
    /// The default set "Name" mirrors Get-RASAVDHostPool.
    /// </summary>
    [Cmdlet(VerbsCommon.Set, "RASAVDHostPool", DefaultParameterSetName = "Name", HelpUri = "https://download.vendor.example/ras/v21/docs/en_US/RAS-v21-PowerShell-Guide/RASAdmin/index.html#Set-RASAVDHostPool")]
    public class SetAVDHostPoolCommand : RASCmdlet<SetAVDHostPoolProcModel, SetAVDHostPoolProc> { }

    /// <summary>
    /// The default set is "Id", as with the workspace Remove.
    /// </summary>
    [Cmdlet(VerbsCommon.Remove, "RASAVDHostPool", DefaultParameterSetName = "Id", HelpUri = "https://download.vendor.example/ras/v21/docs/en_US/RAS-v21-PowerShell-Guide/RASAdmin/index.html#Remove-RASAVDHostPool")]
    public class RemoveAVDHostPoolCommand : RASCmdlet<RemoveAVDHostPoolProcModel, RemoveAVDHostPoolProc> { }

    /// <summary>
    /// Status again has its own noun and output type, AVDHostPoolStatus, separate from the pool
    /// object.
    /// </summary>
    [Cmdlet(VerbsCommon.Get, "RASAVDHostPoolStatus", DefaultParameterSetName = "Name", HelpUri = "https://download.vendor.example/ras/v21/docs/en_US/RAS-v21-PowerShell-Guide/RASAdmin/index.html#Get-RASAVDHostPoolStatus"), OutputType(typeof(AVDHostPoolStatus))]
    public class GetAVDHostPoolStatusCommand : RASCmdlet<GetAVDHostPoolStatusProcModel, GetAVDHostPoolStatusProc> { }

    /// <summary>
    /// The three assignment cmdlets all default to the "Id" parameter set.
    /// </summary>
    [Cmdlet(VerbsCommon.Add, "RASAVDHostPoolAssignment", DefaultParameterSetName = "Id", HelpUri = "https://download.vendor.example/ras/v21/docs/en_US/RAS-v21-PowerShell-Guide/RASAdmin/index.html#Add-RASAVDHostPoolAssignment")]
    public class AddAVDHostPoolAssignmentCommand : RASCmdlet<AddAVDHostPoolAssignmentProcModel, AddAVDHostPoolAssignmentProc> { }

    /// <summary>
    /// The output type carries its full namespace, pinning it to the AVD Assignment type. Using
    /// directives at the top also pull in namespaces under
    /// RASAdminEngine.Core.OutputModels.Assignment, so the full name keeps the type unambiguous.
    /// </summary>
    [Cmdlet(VerbsCommon.Get, "RASAVDHostPoolAssignment", DefaultParameterSetName = "Id", HelpUri = "https://download.vendor.example/ras/v21/docs/en_US/RAS-v21-PowerShell-Guide/RASAdmin/index.html#Get-RASAVDHostPoolAssignment"), OutputType(typeof(RASAdminEngine.Core.OutputModels.AVD.Assignment[]))]
    public class GetAVDHostPoolAssignmentCommand : RASCmdlet<GetAVDHostPoolAssignmentProcModel, GetAVDHostPoolAssignmentProc> { }

    /// <summary>
    /// Remove for assignments declares no output type.
    /// </summary>
    [Cmdlet(VerbsCommon.Remove, "RASAVDHostPoolAssignment", DefaultParameterSetName = "Id", HelpUri = "https://download.vendor.example/ras/v21/docs/en_US/RAS-v21-PowerShell-Guide/RASAdmin/index.html#Remove-RASAVDHostPoolAssignment")]
    public class RemoveAVDHostPoolAssignmentCommand : RASCmdlet<RemoveAVDHostPoolAssignmentProcModel, RemoveAVDHostPoolAssignmentProc> { }
    #endregion AVDHostPoolProc

    #region AVDDefaultSettings

    /// <summary>
    /// No DefaultParameterSetName is given here. If the model defines several parameter sets and a
    /// call fits more than one of them, PowerShell cannot choose and reports an ambiguity error
    /// instead of running.
    /// </summary>
    [Cmdlet(VerbsCommon.Get, "RASAVDDefaultSettings", HelpUri = "https://download.vendor.example/ras/v21/docs/en_US/RAS-v21-PowerShell-Guide/RASAdmin/index.html#Get-RASAVDDefaultSettings"), OutputType(typeof(AVDDefaultSettings))]
    public class GetAVDDefaultSettingsCommand : RASCmdlet<GetAVDDefaultSettingsProcModel, GetAVDDefaultSettingsProc> { }

    /// <summary>
    /// As with Get, no default parameter set is named.
    /// </summary>
    [Cmdlet(VerbsCommon.Set, "RASAVDDefaultSettings", HelpUri = "https://download.vendor.example/ras/v21/docs/en_US/RAS-v21-PowerShell-Guide/RASAdmin/index.html#Set-RASAVDDefaultSettings")]
    public class SetAVDDefaultSettingsCommand : RASCmdlet<SetAVDDefaultSettingsProcModel, SetAVDDefaultSettingsProc> { }

    /// <summary>
    /// The output is declared as an array, AVDPredefinedVMImage[], so tooling treats the result as
    /// a collection of images.
    /// </summary>
    [Cmdlet(VerbsCommon.Get, "RASAVDPredefinedImages", HelpUri = "https://download.vendor.example/ras/v21/docs/en_US/RAS-v21-PowerShell-Guide/RASAdmin/index.html#Get-RASAVDPredefinedImages"), OutputType(typeof(AVDPredefinedVMImage[]))]
    public class GetAVDPredefinedImagesCommand : RASCmdlet<GetAVDPredefinedImagesProcModel, GetAVDPredefinedImagesProc> { }

    /// <summary>
    /// ParameterAttribute.AllParameterSets names PowerShell's built-in set that holds parameters
    /// not tied to any particular set.
    /// </summary>
    [Cmdlet(VerbsCommon.Get, "RASAVDResourceGroup", DefaultParameterSetName = ParameterAttribute.AllParameterSets, HelpUri = "https://download.vendor.example/ras/v21/docs/en_US/RAS-v21-PowerShell-Guide/RASAdmin/index.html#Get-RASAVDResourceGroup"), OutputType(typeof(AVDResourceGroup[]))]
    public class GetAVDResourceGroupCommand : RASCmdlet<GetAVDResourceGroupProcModel, GetAVDResourceGroupProc> { }

    /// <summary>
    /// The declared output is AVDResourceGroup[] even though the verb is New, the same as the Get
    /// cmdlet above.
    /// </summary>
    [Cmdlet(VerbsCommon.New, "RASAVDResourceGroup", DefaultParameterSetName = ParameterAttribute.AllParameterSets, HelpUri = "https://download.vendor.example/ras/v21/docs/en_US/RAS-v21-PowerShell-Guide/RASAdmin/index.html#New-RASAVDResourceGroup"), OutputType(typeof(AVDResourceGroup[]))]
    public class NewAVDResourceGroupCommand : RASCmdlet<NewAVDResourceGroupProcModel, NewAVDResourceGroupProc> { }

    /// <summary>
    /// The cmdlet is named for settings, yet its declared output type is AVDFeaturesSettings.
    /// </summary>
    [Cmdlet(VerbsCommon.Get, "RASAVDSettings", HelpUri = "https://download.vendor.example/ras/v21/docs/en_US/RAS-v21-PowerShell-Guide/RASAdmin/index.html#Get-RASAVDSettings"), OutputType(typeof(AVDFeaturesSettings))]
    public class GetAVDSettingsCommand : RASCmdlet<GetAVDSettingsProcModel, GetAVDSettingsProc> { }

    /// <summary>
    /// Set declares no output and names no default parameter set.
    /// </summary>
    [Cmdlet(VerbsCommon.Set, "RASAVDSettings", HelpUri = "https://download.vendor.example/ras/v21/docs/en_US/RAS-v21-PowerShell-Guide/RASAdmin/index.html#Set-RASAVDSettings")]
    public class SetAVDSettingsCommand : RASCmdlet<SetAVDSettingsProcModel, SetAVDSettingsProc> { }

    #endregion AVDDefaultSettings

    #region ADIntegrationSettingsProc

    /// <summary>
    /// The Get and Set cmdlets for AD integration settings name no default parameter set, unlike
    /// Invoke below.
    /// </summary>
    [Cmdlet(VerbsCommon.Get, "RASADIntegrationSettings", HelpUri = "https://download.vendor.example/ras/v21/docs/en_US/RAS-v21-PowerShell-Guide/RASAdmin/index.html#Get-RASADIntegrationSettings"), OutputType(typeof(ADIntegrationSettings))]
    public class GetADIntegrationSettingsCommand : RASCmdlet<GetADIntegrationSettingsProcModel, GetADIntegrationSettingsProc> { }

    /// <summary>
    /// This is the Set counterpart of Get-RASADIntegrationSettings. It advertises no output type.
    /// </summary>
    [Cmdlet(VerbsCommon.Set, "RASADIntegrationSettings", HelpUri = "https://download.vendor.example/ras/v21/docs/en_US/RAS-v21-PowerShell-Guide/RASAdmin/index.html#Set-RASADIntegrationSettings")]
    public class SetADIntegrationSettingsCommand : RASCmdlet<SetADIntegrationSettingsProcModel, SetADIntegrationSettingsProc> { }

    /// <summary>
    /// The default set "Validate" decides binding when parameters are ambiguous. The cmdlet
    /// declares ADIntegrationSettings as its output, the same type that Get declares.
    /// </summary>
    [Cmdlet(VerbsLifecycle.Invoke, "RASADIntegrationSettings", DefaultParameterSetName = "Validate", HelpUri = "https://download.vendor.example/ras/v21/docs/en_US/RAS-v21-PowerShell-Guide/RASAdmin/index.html#Invoke-RASADIntegrationSettings"), OutputType(typeof(ADIntegrationSettings))]
    public class InvokeADIntegrationSettingsCommand : RASCmdlet<InvokeADIntegrationSettingsProcModel, InvokeADIntegrationSettingsProc> { }

    #endregion ADIntegrationSettingsProc

    #region AdminAccountProc

    /// <summary>
    /// The output type is written with its full namespace, so it does not depend on which using
    /// directive above supplies an AdminAccount. The default set is "Name".
    /// </summary>
    [Cmdlet(VerbsCommon.New, "RASAdminAccount", DefaultParameterSetName = "Name", HelpUri = "https://download.vendor.example/ras/v21/docs/en_US/RAS-v21-PowerShell-Guide/RASAdmin/index.html#New-RASAdminAccount"), OutputType(typeof(RASAdminEngine.Core.OutputModels.AdminAccount))]
    public class NewAdminAccountCommand : RASCmdlet<NewAdminAccountProcModel, NewAdminAccountProc> { }
    #endregion AdminAccountProc
}
