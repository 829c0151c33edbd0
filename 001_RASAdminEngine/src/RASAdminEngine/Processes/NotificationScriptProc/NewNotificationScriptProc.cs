/*
 * Creates notification scripts. NewNotificationScriptProcModel gathers the script's name, command,
 * arguments, working directory and credentials, and its UpdateObject copies them onto a
 * NotificationScript. NewNotificationScriptProc runs the inherited list-object creation logic for
 * the NotificationScript kind and is registered only for v5. The password is never copied as a
 * plain property; it goes through the model's SetPassword together with the parent process's
 * session.
 */
using RASAdminEngine.Core;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.Interfaces;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Core.Parsing;
using RASAdminEngine.Core.Process;
using System;
using System.Management.Automation;
using System.Security;

namespace RASAdminEngine.Processes.NotificationScriptProc
{
    public class NewNotificationScriptProcModel : ListObjInputModel<NotificationScript>
    {
        public NewNotificationScriptProcModel()
        {
            // The inherited install flag starts false for every instance, before binding.
            m_Install = false;
        }

        [Parameter(Mandatory = true, ParameterSetName = ParameterSet.Name)]
        [ValidateLength]
        [ValidateNotNullOrEmpty]
        public string Name { get => m_Name; set => m_Name = value; }

        [Parameter(Mandatory = false, ParameterSetName = ParameterSet.Name)]
        [ValidateRange()]
        public uint SiteId { get => m_SiteId; set => m_SiteId = value; }
       
        /// <summary>
        /// Mandatory in the Name set alongside Name, so a script cannot be created by that set
        /// without something to run.
        /// </summary>
        [Parameter(Mandatory = true, ParameterSetName = ParameterSet.Name)]
        [ValidateLength]
        [ValidateNotNullOrEmpty]
        public string Command { get; set; }

        /// <summary>
        /// Besides the length and non-empty checks, it must pass ValidateNotifScriptArguments.
        /// </summary>
        [Parameter(Mandatory = false, ParameterSetName = ParameterSet.Name)]
        [ValidateLength]
        [ValidateNotNullOrEmpty]
        [ValidateNotifScriptArguments]
        public string Arguments { get; set; }

        [Parameter(Mandatory = false, ParameterSetName = ParameterSet.Name)]
        [ValidateLength]
        [ValidateNotNullOrEmpty]
        public string InitialDirectory { get; set; }

        /// <summary>
        /// Username and Password are optional in the Name set but both mandatory in the ScriptCreds
        /// set, so that set cannot be used with only one of them.
        /// </summary>
        [Parameter(Mandatory = false, ParameterSetName = ParameterSet.Name)]
        [Parameter(Mandatory = true, ParameterSetName = ParameterSet.ScriptCreds)]
        [ValidateLength]
        [ValidateNotNullOrEmpty]
        public string Username { get; set; }

        [Parameter(Mandatory = false, ParameterSetName = ParameterSet.Name)]
        [Parameter(Mandatory = true, ParameterSetName = ParameterSet.ScriptCreds)]
        [ValidatePassword]
        [Newtonsoft.Json.JsonConverter(typeof(SecureStringConverter))]
        public SecureString Password { get; set; }

        /// <see cref="BaseInputModel.DefaultParameterSetName"/>
        public override string DefaultParameterSetName()
        {
            return ParameterSet.Name;
        }

        /// <summary>
        /// See <see cref="BaseInputModel{T}.UpdateObject(BaseModel)"/>.
        /// </summary>
        public override bool UpdateObject(NotificationScript model)
        {
            if (model == null)
                return false;

            if (!String.IsNullOrEmpty(Name))
                model.Name = Name;
            if (!String.IsNullOrEmpty(Command))
                model.Command = Command;
            if (!String.IsNullOrEmpty(Arguments))
                model.Arguments = Arguments;
            if (!String.IsNullOrEmpty(InitialDirectory))
                model.InitialDirectory = InitialDirectory;
            if (!String.IsNullOrEmpty(Username))
                model.Username = Username;
            // The SecureString is handed to SetPassword with the session, not stored directly, and
            // only when one was supplied.
            if (Password != null)
                model.SetPassword(Password, ParentProcess.GetSession());

            return true;
        }
    }

    [SignalRCommand(SignalRCommandAttribute.COMMAND_NEW, SignalRCommandAttribute.COMMAND_NOTIFICATIONSCRIPT, typeof(NewNotificationScriptProc), typeof(NewNotificationScriptProcModel), APIVersion.v5)]
    public sealed class NewNotificationScriptProc : NewListObjProc<NewNotificationScriptProcModel, NotificationScript>
    {
        /// <summary>
        /// Ctor
        /// </summary>
        /// <param name="context"></param>
        public NewNotificationScriptProc(Context context) : base(context, RASObject.NotificationScript)
        {
        }
    }
}
