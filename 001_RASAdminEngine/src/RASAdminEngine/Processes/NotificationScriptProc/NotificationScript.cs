/*
 * Provides the input models and processes behind the Get, New, Remove and Set commands for
 * notification scripts. Each process builds a ListsProcessHelper from its session in the
 * constructor. In BeginProcess, it reads the bound parameter set name from its input model to
 * choose how to find the script: by id, by name within a site, or from a passed object. The New
 * and Set models copy only the values supplied onto a script through UpdateObject, and the Set
 * model's Validate refuses a request that changes nothing.
 */
using Newtonsoft.Json;
using RASAdminEngine.Core;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Core.Parsing;
using RASAdminEngine.Core.Process;
using System;
using System.Security;
using ParameterAttribute = System.Management.Automation.ParameterAttribute;

namespace RASAdminEngine.Processes.NotificationScriptProc
{
    /// <summary>
    /// Both Name-set parameters are optional, so a call with no arguments falls into the default
    /// Name set and lists the scripts for SiteId; an unbound SiteId keeps its default of 0.
    /// </summary>
    public sealed class GetRASNotificationScriptProcModel : BaseInputModel
    {
        #region Name ParameterSet

        [Parameter(Mandatory = false, ParameterSetName = "Name", Position = 0)]
        [ValidateLength(1, 255)]
        [ValidateNotNullOrEmpty]
        public string Name { get; set; }

        [Parameter(Mandatory = false, ParameterSetName = "Name", Position = 1)]
        [ValidateRange(1, UInt32.MaxValue)]
        public UInt32 SiteId { get; set; }

        #endregion

        #region Id ParameterSet

        [Parameter(Mandatory = true, ParameterSetName = "Id", Position = 0)]
        [ValidateRange(1, UInt32.MaxValue)]
        public UInt32 Id { get; set; }

        #endregion

        public override string DefaultParameterSetName()
        {
            return "Name";
        }

        /// <summary>
        /// Performs no cross-parameter checks; the attributes on the properties hold every
        /// constraint for this model.
        /// </summary>
        public override bool Validate()
        {
            return true;
        }
    }

    [SignalRCommand("Get", "RASNotificationScript", typeof(GetRASNotificationScriptProc), typeof(GetRASNotificationScriptProcModel))]
    public sealed class GetRASNotificationScriptProc : BaseProcess<GetRASNotificationScriptProcModel>
    {
        /// <summary>
        /// Created once per process from CurrentSession; every lookup in BeginProcess goes through
        /// it.
        /// </summary>
        ListsProcessHelper ListsProcessHelper;

        public GetRASNotificationScriptProc(Context context) : base(context)
        {
            ListsProcessHelper = new ListsProcessHelper(CurrentSession);
        }

        /// <summary>
        /// Returns a single script for the Id set or a named lookup, and a list of scripts when
        /// Name is empty. Any other parameter set name returns null, since the switch has no
        /// default.
        /// </summary>
        protected override Object BeginProcess()
        {
            Object ret = null;

            switch (InputModel.ParameterSetName)
            {
                case "Id":
                    {
                        // The explicit cast throws InvalidCastException if the helper returns an
                        // object of another type; a null result passes through as null.
                        ret = (RASNotificationScript)ListsProcessHelper.GetListObjByID(RASObjects.NotificationScript, InputModel.Id);
                        break;
                    }
                case "Name":
                    {
                        // Name is optional here, so a missing or empty name turns the single
                        // lookup into a listing of every script for SiteId.
                        if (!string.IsNullOrEmpty(InputModel.Name))
                        {
                            ret = (RASNotificationScript)ListsProcessHelper.GetListObjByName(RASObjects.NotificationScript, InputModel.SiteId, InputModel.Name);
                        }
                        else
                        {
                            // ConvertAll turns the list of general list objects into a list typed
                            // as RASNotificationScript, so callers receive script objects.
                            ret = (ListsProcessHelper.GetListOfListObj(RASObjects.NotificationScript, InputModel.SiteId)).ConvertAll(x => (RASNotificationScript)x);
                        }
                        break;
                    }

            }
            return ret;

        }

    }

    /// <summary>
    /// Name and Command are mandatory in the default set. The ScriptCreds set instead makes
    /// Username and Password mandatory together.
    /// </summary>
    public sealed class NewRASNotificationScriptProcModel : BaseInputModel<RASNotificationScript>
    {
        #region Default ParameterSet

        [Parameter(Mandatory = true, ParameterSetName = "default")]
        [ValidateLength(1, 255)]
        [ValidateNotNullOrEmpty]
        public string Name { get; set; }

        [Parameter(Mandatory = true, ParameterSetName = "default")]
        [ValidateLength(1, 255)]
        [ValidateNotNullOrEmpty]
        public string Command { get; set; }

        [Parameter(Mandatory = false, ParameterSetName = "default")]
        [ValidateLength(1, 255)]
        [ValidateNotNullOrEmpty]
        public string Arguments { get; set; }

        [Parameter(Mandatory = false, ParameterSetName = "default")]
        [ValidateLength(1, 255)]
        [ValidateNotNullOrEmpty]
        public string InitialDirectory { get; set; }

        #endregion

        #region Script modifiers (Default & ScriptCreds ParameterSets)

        /// <summary>
        /// In the ScriptCreds set Username and Password must both be given, while in the default
        /// set either may be omitted.
        /// </summary>
        [Parameter(Mandatory = false, ParameterSetName = "default")]
        [Parameter(Mandatory = true, ParameterSetName = "ScriptCreds")]
        [ValidateLength(1, 255)]
        [ValidateNotNullOrEmpty]
        public string Username { get; set; }

        [Parameter(Mandatory = false, ParameterSetName = "default")]
        [Parameter(Mandatory = true, ParameterSetName = "ScriptCreds")]
        [ValidateNotNullOrEmpty]
        [JsonConverter(typeof(SecureStringConverter))]
        public SecureString Password { get; set; }

        #endregion

        /// <summary>
        /// Left unbound it stays 0, and that value is passed on to AddListObj unchanged.
        /// </summary>
        [Parameter(Mandatory = false, ParameterSetName = "default")]
        [ValidateRange(1, UInt32.MaxValue)]
        public UInt32 SiteId { get; set; }

        public override string DefaultParameterSetName()
        {
            return "default";
        }

        /// <summary>
        /// Copies only supplied values, so null or empty strings leave the script's existing fields
        /// untouched. The password stays a SecureString and is handed to SetPassword together with
        /// the parent process's session rather than assigned directly.
        /// </summary>
        public override bool UpdateObject(RASNotificationScript model)
        {
            if (!string.IsNullOrEmpty(Name))
                model.Name = Name;
            if (!string.IsNullOrEmpty(Command))
                model.Command = Command;
            if (!string.IsNullOrEmpty(Arguments))
                model.Arguments = Arguments;
            if (!string.IsNullOrEmpty(InitialDirectory))
                model.InitialDirectory = InitialDirectory;
            if (!string.IsNullOrEmpty(Username))
                model.Username = Username;
            if (Password != null)
                model.SetPassword(Password, ParentProcess.GetSession());

            return true;
        }

        public override bool Validate()
        {
            return true;
        }
    }

    public sealed class NewRASNotificationScriptProc : BaseProcess<NewRASNotificationScriptProcModel>
    {
        ListsProcessHelper ListsProcessHelper;

        public NewRASNotificationScriptProc(Context context) : base(context)
        {
            ListsProcessHelper = new ListsProcessHelper(CurrentSession);
        }

        protected override Object BeginProcess()
        {
            // The model, its SiteId and its Name go to AddListObj separately, and whatever
            // AddListObj returns becomes the command's result.
            return ListsProcessHelper.AddListObj(InputModel, RASObjects.NotificationScript, InputModel.SiteId, InputModel.Name, RASAgentOSType.Win32, false, "", "");
        }

    }

    /// <summary>
    /// The default set is Id, and the InputObject set accepts a script from the pipeline, such as
    /// one produced by the Get process.
    /// </summary>
    public sealed class RemoveRASNotificationScriptProcModel : BaseInputModel
    {
        #region Name ParameterSet

        [Parameter(Mandatory = true, ParameterSetName = "Name")]
        [ValidateNotNullOrEmpty]
        public string Name { get; set; }

        [Parameter(Mandatory = false, ParameterSetName = "Name", Position = 1)]
        [ValidateRange(1, UInt32.MaxValue)]
        public UInt32 SiteId { get; set; }

        #endregion

        #region Id ParameterSet

        [Parameter(Mandatory = true, ParameterSetName = "Id")]
        [ValidateRange(1, UInt32.MaxValue)]
        public UInt32 Id { get; set; }

        #endregion

        #region InputObject ParameterSet

        [Parameter(Mandatory = true, ValueFromPipeline = true, ParameterSetName = "InputObject")]
        [ValidateNotNull]
        public RASNotificationScript InputObject { get; set; }

        #endregion

        public override string DefaultParameterSetName()
        {
            return "Id";
        }

        public override bool Validate()
        {
            return true;
        }

    }

    public sealed class RemoveRASNotificationScriptProc : BaseProcess<RemoveRASNotificationScriptProcModel>
    {
        ListsProcessHelper ListsProcessHelper;

        public RemoveRASNotificationScriptProc(Context context) : base(context)
        {
            ListsProcessHelper = new ListsProcessHelper(CurrentSession);
        }

        /// <summary>
        /// Finds the script by id, by name within SiteId, or takes the piped object, then deletes
        /// it using that object's own Name and Id. Nothing is returned in any case.
        /// </summary>
        protected override Object BeginProcess()
        {
            RASNotificationScript script = null;

            switch (InputModel.ParameterSetName)
            {
                case "Id":
                    {
                        script = (RASNotificationScript)ListsProcessHelper.GetListObjByID(RASObjects.NotificationScript, InputModel.Id);
                        break;
                    }

                case "Name":
                    {
                        script = (RASNotificationScript)ListsProcessHelper.GetListObjByName(RASObjects.NotificationScript, InputModel.SiteId, InputModel.Name);
                        break;
                    }
                case "InputObject":
                    {
                        // Repeats the ValidateNotNull rule inside the process, so a null object is
                        // reported as an InvalidArgument RASOperationException.
                        if (InputModel.InputObject == null)
                            throw new RASOperationException("InputObject cannot be null.", RASErrorCategory.InvalidArgument);

                        script = InputModel.InputObject;
                        break;
                    }
            }

            // A null lookup result or an unrecognised parameter set skips the delete without
            // raising an error.
            if (script != null)
                ListsProcessHelper.DelListObj(RASObjects.NotificationScript, script.Name, script.Id, RASAgentOSType.Win32, false, "", "");
            return null;
        }

    }

    /// <summary>
    /// Identifies the target by Id, by Name within SiteId, or by a passed object. Renaming goes
    /// through NewName because Name is used only for the lookup.
    /// </summary>
    public sealed class SetRASNotificationScriptProcModel : BaseInputModel<RASNotificationScript>
    {
        #region Name ParameterSet

        [Parameter(Mandatory = true, ParameterSetName = "Name")]
        [ValidateLength(1, 255)]
        [ValidateNotNullOrEmpty]
        public string Name { get; set; }

        [Parameter(Mandatory = false, ParameterSetName = "Name")]
        [ValidateRange(1, UInt32.MaxValue)]
        public UInt32 SiteId { get; set; }

        #endregion

        #region Id ParameterSet

        [Parameter(Mandatory = true, ParameterSetName = "Id")]
        [ValidateRange(1, UInt32.MaxValue)]
        public UInt32 Id { get; set; }

        #endregion

        #region InputObject ParameterSet

        [Parameter(Mandatory = true, ParameterSetName = "InputObject")]
        [ValidateNotNull]
        public RASNotificationScript InputObject { get; set; }

        #endregion

        [Parameter(Mandatory = false)]
        [ValidateLength(1, 255)]
        [ValidateNotNullOrEmpty]
        public string NewName { get; set; }

        [Parameter(Mandatory = false)]
        [ValidateLength(1, 255)]
        [ValidateNotNullOrEmpty]
        public string Command { get; set; }

        [Parameter(Mandatory = false)]
        [ValidateLength(1, 255)]
        [ValidateNotNullOrEmpty]
        public string Arguments { get; set; }

        [Parameter(Mandatory = false)]
        [ValidateLength(1, 255)]
        [ValidateNotNullOrEmpty]
        public string InitialDirectory { get; set; }

        [Parameter(Mandatory = false)]
        [ValidateNotNullOrEmpty]
        [ValidateLength(1, 255)]
        public string Username { get; set; }

        [Parameter(Mandatory = false)]
        [ValidateNotNullOrEmpty]
        [JsonConverter(typeof(SecureStringConverter))]
        public SecureString Password { get; set; }

        public override string DefaultParameterSetName()
        {
            return "Id";
        }

        /// <summary>
        /// Follows the same copy-if-supplied rule as creation, but an empty SecureString is also
        /// skipped. The password is converted to a plain string with
        /// ProcessHelpers.SecureStringToString and assigned to the Password property.
        /// </summary>
        public override bool UpdateObject(RASNotificationScript model)
        {
            if (!string.IsNullOrEmpty(NewName))
                model.Name = NewName;
            if (!string.IsNullOrEmpty(Command))
                model.Command = Command;
            if (!string.IsNullOrEmpty(Arguments))
                model.Arguments = Arguments;
            if (!string.IsNullOrEmpty(InitialDirectory))
                model.InitialDirectory = InitialDirectory;
            if (!string.IsNullOrEmpty(Username))
                model.Username = Username;
            if (Password != null && Password.Length > 0)
                model.Password = ProcessHelpers.SecureStringToString(Password);
            return true;
        }

        public override bool Validate()
        {
            // Throws InvalidOperation when every optional value is null or empty, for example when
            // only -Id 5 is given, since such a request would change nothing.
            if (string.IsNullOrEmpty(NewName) && string.IsNullOrEmpty(Command) && string.IsNullOrEmpty(Arguments) && string.IsNullOrEmpty(InitialDirectory) && string.IsNullOrEmpty(Username) && (Password == null || Password.Length == 0))
                throw new RASOperationException("Missing parameters.", RASErrorCategory.InvalidOperation);

            return true;
        }

    }

    public sealed class SetRASNotificationScriptProc : BaseProcess<SetRASNotificationScriptProcModel>
    {
        ListsProcessHelper ListsProcessHelper;

        public SetRASNotificationScriptProc(Context context) : base(context)
        {
            ListsProcessHelper = new ListsProcessHelper(CurrentSession);
        }

        /// <summary>
        /// Each branch passes the model, whose UpdateObject holds the requested changes, together
        /// with the way to find the script. The method always returns null, and an unknown
        /// parameter set does nothing.
        /// </summary>
        protected override Object BeginProcess()
        {
            switch (InputModel.ParameterSetName)
            {
                case "Id":
                    {
                        ListsProcessHelper.UpdateRASObjByID(InputModel, RASObjects.NotificationScript, InputModel.Id);
                        break;
                    }
                case "Name":
                    {
                        ListsProcessHelper.UpdateRASObjByName(InputModel, RASObjects.NotificationScript, InputModel.SiteId, InputModel.Name);
                        break;
                    }
                case "InputObject":
                    {
                        if (InputModel.InputObject == null)
                            throw new RASOperationException("InputObject cannot be null.", RASErrorCategory.InvalidArgument);

                        // Only the passed object's Id is used, so other values on it are not
                        // written back; the changes still come from this model's parameters.
                        ListsProcessHelper.UpdateRASObjByID(InputModel, RASObjects.NotificationScript, InputModel.InputObject.Id);
                        break;
                    }
            }

            return null;
        }

    }
}
