/*
 * Registers cmdlets for listing, creating, changing, removing, exporting and acting on
 * certificates. Each is an empty RASCmdlet subclass that hands its parameters to the named process
 * type.
 */
using RASAdmin.Helpers;
using RASAdminEngine.Core.Exceptions;
using System.Management.Automation;
using System.Security;
using RASAdminEngine.Processes.CertificateProc;
using RASAdminEngine.Core;
using RASAdminEngine.Core.OutputModels;

namespace RASAdmin.Commands
{
    [Cmdlet(VerbsCommon.Get, Constants.NounPrefix + "Certificate", DefaultParameterSetName = "Name", HelpUri = Constants.CmdletDocPage + "#" + Constants.NounPrefix + "Certificate")]
    [OutputType(typeof(Certificate))]
    public class GetCertificateCommand : RASCmdlet<GetCertificateProcModel, GetCertificateProc> { }


    /// <summary>
    /// Creation defaults to the "GenerateSelfSigned" set, so a call whose arguments fit that set
    /// and another set resolves to self-signed generation.
    /// </summary>
    [Cmdlet(VerbsCommon.New, Constants.NounPrefix + "Certificate", DefaultParameterSetName = "GenerateSelfSigned", HelpUri = Constants.CmdletDocPage + "#" + Constants.NounPrefix + "Certificate")]
    [OutputType(typeof(Certificate))]
    public class NewCertificateCommand : RASCmdlet<NewCertificateProcModel, NewCertificateProc> { }


    [Cmdlet(VerbsCommon.Set, Constants.NounPrefix + "Certificate", DefaultParameterSetName = "Name", HelpUri = Constants.CmdletDocPage + "#" + Constants.NounPrefix + "Certificate")]
    public class SetCertificateCommand : RASCmdlet<SetCertificateProcModel, SetCertificateProc> { }


    [Cmdlet(VerbsCommon.Remove, Constants.NounPrefix + "Certificate", DefaultParameterSetName = "Name", HelpUri = Constants.CmdletDocPage + "#" + Constants.NounPrefix + "Certificate")]
    public class RemoveCertificateCommand : RASCmdlet<RemoveCertificateProcModel, RemoveCertificateProc> { }

    /// <summary>
    /// Export is an Invoke cmdlet with its own noun, ExportCertificate, and declares its result as
    /// RASFiles.
    /// </summary>
    [Cmdlet(VerbsLifecycle.Invoke, Constants.NounPrefix + "ExportCertificate", DefaultParameterSetName = "Name", HelpUri = Constants.CmdletDocPage + "#" + Constants.NounPrefix + "ExportCertificate")]
    [OutputType(typeof(RASFiles))]
    public class RASExportCertificateCommand : RASCmdlet<InvokeExportCertificateProcModel, InvokeExportCertificateProc> { }

    /// <summary>
    /// PowerShell names this cmdlet Invoke- plus NounPrefix plus CertificateCmd, whatever the class
    /// name says. It defaults to the "Id" set, unlike the Get, Set, Remove and export cmdlets,
    /// which default to "Name".
    /// </summary>
    [Cmdlet(VerbsLifecycle.Invoke, Constants.NounPrefix + "CertificateCmd", DefaultParameterSetName = "Id", HelpUri = Constants.CmdletDocPage + "#" + Constants.NounPrefix + "CertificateCmd")]
    public class InvokeRASCertificateCommand : RASCmdlet<InvokeCertificateProcModel, InvokeCertificateProc> { }
}
