/*
 * Maps PowerShell cmdlets for application packages, their settings and tags, their available
 * versions and their assignments onto engine processes. Every class is an empty RASCmdlet subclass
 * whose two type arguments pick the parameter model and the process that runs it. The attributes
 * fix the verb, the noun built from Constants.NounPrefix, the default parameter set and a help
 * anchor matching that noun. Packages get New, Get, Set and Remove cmdlets, and assignments get
 * Add, Get, Set, Remove and also an Invoke form.
 */
using RASAdmin.Helpers;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Processes.AppPackageProc;
using System.Management.Automation;
using RASAdminEngine.Core.OutputModels;

namespace RASAdmin.Commands
{
    /// <summary>
    /// Lookups default to the "Name" parameter set, while removal below defaults to "Id", so an
    /// ambiguous call selects by name here and by identifier there.
    /// </summary>
    [Cmdlet(VerbsCommon.Get, Constants.NounPrefix + "AppPackage", DefaultParameterSetName = "Name", HelpUri = Constants.CmdletDocPage + "#" + Constants.NounPrefix + "AppPackage")]
    [OutputType(typeof(AppPackage))]
    public class GetAppPackageCommand : RASCmdlet<GetAppPackageProcModel, GetAppPackageProc> { }

    [Cmdlet(VerbsCommon.Set, Constants.NounPrefix + "AppPackage", DefaultParameterSetName = "Name", HelpUri = Constants.CmdletDocPage + "#" + Constants.NounPrefix + "AppPackage")]
    [OutputType(typeof(AppPackage))]
    public class SetAppPackageCommand : RASCmdlet<SetAppPackageProcModel, SetAppPackageProc> { }

    /// <summary>
    /// Removal also declares AppPackage as its output type, so help and completion expect a package
    /// object from this cmdlet.
    /// </summary>
    [Cmdlet(VerbsCommon.Remove, Constants.NounPrefix + "AppPackage", DefaultParameterSetName = "Id", HelpUri = Constants.CmdletDocPage + "#" + Constants.NounPrefix + "AppPackage")]
    [OutputType(typeof(AppPackage))]
    public class RemoveAppPackageCommand : RASCmdlet<RemoveAppPackageProcModel, RemoveAppPackageProc> { }

    [Cmdlet(VerbsCommon.New, Constants.NounPrefix + "AppPackage", DefaultParameterSetName = "Name", HelpUri = Constants.CmdletDocPage + "#" + Constants.NounPrefix + "AppPackage")]
    [OutputType(typeof(AppPackage))]
    public class NewAppPackageCommand : RASCmdlet<NewAppPackageProcModel, NewAppPackageProc> { }

    [Cmdlet(VerbsCommon.Get, Constants.NounPrefix + "AppPackageSettings", HelpUri = Constants.CmdletDocPage + "#" + Constants.NounPrefix + "AppPackageSettings")]
    [OutputType(typeof(AppPackageSettings))]
    public class GetAppPackageSettingsCommand : RASCmdlet<GetAppPackageSettingsProcModel, GetAppPackageSettingsProc> { }

    [Cmdlet(VerbsCommon.Set, Constants.NounPrefix + "AppPackageSettings", HelpUri = Constants.CmdletDocPage + "#" + Constants.NounPrefix + "AppPackageSettings")]
    public class SetAppPackageSettingsCommand : RASCmdlet<SetAppPackageSettingsProcModel, SetAppPackageSettingsProc> { }

    /// <summary>
    /// Tags have their own Set cmdlet and model, separate from the general settings cmdlet above,
    /// and no Get cmdlet of their own.
    /// </summary>
    [Cmdlet(VerbsCommon.Set, Constants.NounPrefix + "AppPackageSettingsTags", HelpUri = Constants.CmdletDocPage + "#" + Constants.NounPrefix + "AppPackageSettingsTags")]
    public class SetAppPackageSettingsTagsCommand : RASCmdlet<SetAppPackageSettingsTagProcModel, SetAppPackageSettingsTagProc> { }

    /// <summary>
    /// The declared output is the array type AppPackageVersion[], unlike the single-object types
    /// declared by the package cmdlets.
    /// </summary>
    [Cmdlet(VerbsCommon.Get, Constants.NounPrefix + "AppPackageAvailVersions", DefaultParameterSetName = "__AllParameterSets", HelpUri = Constants.CmdletDocPage + "#" + Constants.NounPrefix + "AppPackageAvailVersions")]
    [OutputType(typeof(AppPackageVersion[]))]
    public class GetAppPackageVersionCommand : RASCmdlet<GetAppPackageAvailVersionsProcModel, GetAppPackageAvailVersionsProc> { }

    [Cmdlet(VerbsCommon.Get, Constants.NounPrefix + "AppPackageAssigned", DefaultParameterSetName = "Name", HelpUri = Constants.CmdletDocPage + "#" + Constants.NounPrefix + "AppPackageAssigned")]
    [OutputType(typeof(AppPackageAssigned[]))]
    public class GetAppPackageAssignedCommand : RASCmdlet<GetAppPackageAssignedProcModel, GetAppPackageAssignedProc> { }

    /// <summary>
    /// Unlike the Get, Remove and Add assignment cmdlets, Set names no default parameter set.
    /// </summary>
    [Cmdlet(VerbsCommon.Set, Constants.NounPrefix + "AppPackageAssigned", HelpUri = Constants.CmdletDocPage + "#" + Constants.NounPrefix + "AppPackageAssigned")]
    public class SetAppPackageAssignedCommand : RASCmdlet<SetAppPackageAssignedProcModel, SetAppPackageAssignedProc> { }

    [Cmdlet(VerbsCommon.Remove, Constants.NounPrefix + "AppPackageAssigned", DefaultParameterSetName = "Id", HelpUri = Constants.CmdletDocPage + "#" + Constants.NounPrefix + "AppPackageAssigned")]
    public class RemoveAppPackageAssignedCommand : RASCmdlet<RemoveAppPackageAssignedProcModel, RemoveAppPackageAssignedProc> { }

    [Cmdlet(VerbsCommon.Add, Constants.NounPrefix + "AppPackageAssigned", DefaultParameterSetName = "Id", HelpUri = Constants.CmdletDocPage + "#" + Constants.NounPrefix + "AppPackageAssigned")]
    public class AddAppPackageAssignedCommand : RASCmdlet<AddAppPackageAssignedProcModel, AddAppPackageAssignedProc> { }


    /// <summary>
    /// Invoke shares the AppPackageAssigned noun, and so the same help anchor, with the Get, Set,
    /// Remove and Add assignment cmdlets above.
    /// </summary>
    [Cmdlet(VerbsLifecycle.Invoke, Constants.NounPrefix + "AppPackageAssigned", HelpUri = Constants.CmdletDocPage + "#" + Constants.NounPrefix + "AppPackageAssigned")]
    public class InvokeAppPackageAssignedCommand : RASCmdlet<InvokeAppPackageAssignedProcModel, InvokeAppPackageAssignedProc> { }


}
