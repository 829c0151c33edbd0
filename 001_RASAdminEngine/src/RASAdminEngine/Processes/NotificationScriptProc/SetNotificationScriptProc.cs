/*
 * Edits an existing notification script. SetNotificationScriptProcModel finds the script by Name
 * with an optional SiteId, by Id (the default set), or by a NotificationScript object, and then
 * its UpdateObject writes only the fields that were supplied. Name only selects the script, while
 * NewName renames it. The password goes through SetPassword with the parent process's session.
 * SetNotificationScriptProc runs the inherited list-object set logic for the NotificationScript
 * kind and is registered only for v5.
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
    public class SetNotificationScriptProcModel : ListObjInputModel<NotificationScript>
    {
        /// <summary>
        /// Selects the script to edit. UpdateObject never copies it to the model, so changing the
        /// name needs NewName.
        /// </summary>
        [Parameter(Mandatory = true, ParameterSetName = ParameterSet.Name)]
        [ValidateLength]
        [ValidateNotNullOrEmpty]
        [RASOptions(ObjectSelector = true, AlternativeNameFor = nameof(NewName))]
        public string Name { get => m_Name; set => m_Name = value; }

        [Parameter(Mandatory = false, ParameterSetName = ParameterSet.Name)]
        [ValidateRange()]
        [RASOptions(ObjectSelector = true)]
        public uint SiteId {get => m_SiteId; set => m_SiteId = value;}

        [Parameter(Mandatory = true, ParameterSetName = ParameterSet.Id)]
        [ValidateRange()]
        [RASOptions(ObjectSelector = true)]
        public uint Id { get => m_Id; set => m_Id = value; }

        /// <summary>
        /// Unlike the remove command, this set does not take the object from the pipeline, so it
        /// must be passed by name. The getter casts m_InputObject to NotificationScript.
        /// </summary>
        [Parameter(Mandatory = true, ParameterSetName = ParameterSet.InputObject)]
        [ValidateNotNull]
        [RASOptions(ObjectSelector = true)]
        public new NotificationScript InputObject { get => (NotificationScript)m_InputObject; set => m_InputObject = value; }

        /// <summary>
        /// The only parameter that renames the script. Because empty strings are ignored in
        /// UpdateObject, a name cannot be cleared this way.
        /// </summary>
        [Parameter(Mandatory = false)]
        [ValidateLength]
        [ValidateNotNullOrEmpty]
        public string NewName { get; set; }

        [Parameter(Mandatory = false)]
        [ValidateLength]
        [ValidateNotNullOrEmpty]
        public string Command { get; set; }

        [Parameter(Mandatory = false)]
        [ValidateLength]
        [ValidateNotNullOrEmpty]
        [ValidateNotifScriptArguments]
        public string Arguments { get; set; }

        [Parameter(Mandatory = false)]
        [ValidateLength]
        [ValidateNotNullOrEmpty]
        public string InitialDirectory { get; set; }

        [Parameter(Mandatory = false)]
        [ValidateLength]
        [ValidateNotNullOrEmpty]
        public string Username { get; set; }

        [Parameter(Mandatory = false)]
        [ValidatePassword]
        [Newtonsoft.Json.JsonConverter(typeof(SecureStringConverter))]
        public SecureString Password { get; set; }

        /// <see cref="BaseInputModel.DefaultParameterSetName"/>
        public override string DefaultParameterSetName()
        {
            // Calls that bind no selector fall into the Id set, which then requires Id.
            return ParameterSet.Id;
        }

        /// <summary>
        /// See <see cref="BaseInputModel{T}.UpdateObject(BaseModel)"/>.
        /// </summary>
        public override bool UpdateObject(NotificationScript model)
        {
            if (model == null)
                return false;

            if (!String.IsNullOrEmpty(NewName))
                model.Name = NewName;
            if (!String.IsNullOrEmpty(Command))
                model.Command = Command;
            if (!String.IsNullOrEmpty(Arguments))
                model.Arguments = Arguments;
            if (!String.IsNullOrEmpty(InitialDirectory))
                model.InitialDirectory = InitialDirectory;
            if (!String.IsNullOrEmpty(Username))
                model.Username = Username;
            // Only when a password is supplied is it re-stored through SetPassword with the
            // session. Otherwise the stored password is kept.
            if (Password != null)
                model.SetPassword(Password, ParentProcess.GetSession());
            return true;
        }
    }

    [SignalRCommand(SignalRCommandAttribute.COMMAND_SET, SignalRCommandAttribute.COMMAND_NOTIFICATIONSCRIPT, typeof(SetNotificationScriptProc), typeof(SetNotificationScriptProcModel), APIVersion.v5)]
    public sealed class SetNotificationScriptProc : SetListObjProc<SetNotificationScriptProcModel, NotificationScript>
    {
        /// <summary>
        /// Ctor
        /// </summary>
        /// <param name="context"></param>
        public SetNotificationScriptProc(Context context) : base(context, RASObject.NotificationScript)
        {
        }
    }
}
