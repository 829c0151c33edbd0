/*
 * Implements the commands that create, remove and report status for RDS hosts and RDS host pools,
 * each pairing an input model with a process class. Create and remove build on generic list-object
 * base processes and add only small steps: pool creation first confirms that every referenced host
 * ID exists, and pool removal turns uninstall off. Status queries all go through
 * GetRDSHostGenericStatusProc, which picks the result element type from StatusLevel and returns
 * either one object or a list for a site. The session and process variants set the level first,
 * then narrow that result by SessionId and ProcessId. The "No..." switch properties store the
 * inverse of their switch in the model's fields.
 */
using Newtonsoft.Json;
using RASAdminEngine.Core;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.Interfaces;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Core.Parsing;
using RASAdminEngine.Core.Process;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Management.Automation;
using System.Security;

namespace RASAdminEngine.Processes.RDSProc
{
    /// <summary>
    /// Binds the New verb and RDSHostPool noun to this process and its input model for API v5.
    /// </summary>
    [SignalRCommand("New", "RDSHostPool", typeof(NewRDSHostPoolProc), typeof(NewRDSHostPoolProcModel), APIVersion.v5)]
    public class NewRDSHostPoolProc : NewListObjProc<NewRDSHostPoolProcModel, RDSHostPool>
    {
        public const string ParameterSet__AllParameterSets = "__AllParameterSets";
        public NewRDSHostPoolProc(Core.Interfaces.IContext context) :
            base(context, RASObject.RDSHostPool)
        {
        }

        protected override object BeginProcess()
        {
            // IDs from the passed pool objects are added to m_ValidRDSIds.
            if (InputModel.RDSObject != null && InputModel.RDSObject.Length > 0)
            {
                foreach (var item in InputModel.RDSObject)
                    InputModel.m_ValidRDSIds.Add(item.Id);
            }

            // RDSIds replaces the list rather than extending it, so when both inputs are given
            // only RDSIds counts: RDSObject ids {3} with RDSIds {5,6} leaves {5,6}.
            if (InputModel.RDSIds != null && InputModel.RDSIds.Length > 0)
                InputModel.m_ValidRDSIds = new List<uint>(InputModel.RDSIds);

            // Each ID must resolve to an existing RDS host; the first missing one throws
            // ObjectNotFound before the base process runs.
            foreach (uint id in InputModel.m_ValidRDSIds)
            {
                RDSHost rdsServer = (RDSHost)ListsProcessHelper.GetListObjByID(RASObject.RDSHost, id);
                if (rdsServer == null)
                    throw new RASOperationException(ErrorCode.AdminEngine_ObjectNotFound,
                        ResourceName.IDS_RDS_HOST_NOT_FOUND);
            }

            return base.BeginProcess();
        }
    }
    /// <summary>
    /// Input model for adding an RDS host; the public properties are views over fields of the
    /// list-object base model.
    /// </summary>
    public class NewRDSHostProcModel : ListObjInputModel<RDSHost>
    {
        /// <summary>
        /// Desktop Experience and Terminal Services install by default and are turned off only
        /// through NoDesktopExperience and NoTerminalServices.
        /// </summary>
        public NewRDSHostProcModel()
        {
            m_InstallDesktopExp = true;
            m_InstallTermServices = true;
        }

        /// <summary>
        /// Server is stored as the object name (m_Name) and is mandatory in both parameter sets.
        /// </summary>
        [Parameter(ParameterSetName = "Server", Mandatory = true, Position = 0)]
        [Parameter(ParameterSetName = "ServerWithCreds", Mandatory = true, Position = 0)]
        [ValidateServer]
        public string Server { get { return m_Name; } set { m_Name = value; } }

        [Parameter(ParameterSetName = "Server", Mandatory = false, Position = 1)]
        [Parameter(ParameterSetName = "ServerWithCreds", Mandatory = false, Position = 1)]
        [ValidateRange]
        public uint SiteId { get { return m_SiteId; } set { m_SiteId = value; } }

        /// <summary>
        /// Username and Password exist only in the ServerWithCreds set and are mandatory there, so
        /// supplying either one selects that set.
        /// </summary>
        [Parameter(ParameterSetName = "ServerWithCreds", Mandatory = true)]
        [ValidateNotNullOrEmpty]
        [RASOptions(HiddenInREST = true)]
        public string Username { get { return m_Username; } set { m_Username = value; } }

        [Parameter(ParameterSetName = "ServerWithCreds", Mandatory = true)]
        [ValidatePassword]
        [JsonConverter(typeof(SecureStringConverter))]
        [RASOptions(HiddenInREST = true)]
        public SecureString Password { get { return m_Password; } set { m_Password = value; } }

        /// <summary>
        /// NoInstall belongs only to the Server set, so it cannot be combined with credentials;
        /// setting the switch stores false in m_Install.
        /// </summary>
        [Parameter(ParameterSetName = "Server", Mandatory = false)]
        [RASOptions(HiddenInREST = true)]
        [JsonConverter(typeof(SwitchParameterConverter))]
        public SwitchParameter NoInstall { get { return !m_Install; } set { m_Install = !value; } }

        [Parameter(Mandatory = false)]
        [RASOptions(HiddenInREST = true)]
        [JsonConverter(typeof(SwitchParameterConverter))]
        public SwitchParameter NoRestart { get { return !m_RestartIfNeeded; } set { m_RestartIfNeeded = !value; } }

        [Parameter(Mandatory = false)]
        [RASOptions(HiddenInREST = true)]
        [JsonConverter(typeof(SwitchParameterConverter))]
        public SwitchParameter NoFireWallRules { get { return !m_AddFireWallRules; } set { m_AddFireWallRules = !value; } }

        [Parameter(Mandatory = false)]
        [RASOptions(HiddenInREST = true)]
        [JsonConverter(typeof(SwitchParameterConverter))]
        public SwitchParameter NoDesktopExperience { get { return !m_InstallDesktopExp; } set { m_InstallDesktopExp = !value; } }

        [Parameter(Mandatory = false)]
        [RASOptions(HiddenInREST = true)]
        [JsonConverter(typeof(SwitchParameterConverter))]
        public SwitchParameter NoTerminalServices { get { return !m_InstallTermServices; } set { m_InstallTermServices = !value; } }

        /// <summary>
        /// Optional list of users; validation turns it into SIDs.
        /// </summary>
        [Parameter(Mandatory = false)]
        public string[] AddUsersToRDSUsers { get; set; }

        public override string DefaultParameterSetName()
        {
            return "Server";
        }

        /// <summary>
        /// Resolves AddUsersToRDSUsers to CSV SIDs through the parent process's session and writes
        /// them into m_arrRDSUsersSIDs by ref before base validation; with no users the field is
        /// left untouched.
        /// </summary>
        public override bool ValidateInputModel()
        {
            if (this.AddUsersToRDSUsers != null)
                ProcessHelpers.ConvertUsersToCsvSids(this.ParentProcess.GetSession(), this.AddUsersToRDSUsers, ref m_arrRDSUsersSIDs);
            return base.ValidateInputModel();
        }

        /// <summary>
        /// Null model returns false; otherwise the new host is enabled and optimization is switched
        /// off and not inherited from defaults.
        /// </summary>
        public override bool UpdateObject(RDSHost model)
        {
            if (model == null)
                return false;

            model.Enabled = true;
            model.InheritDefaultOptimizationSettings = false;
            model.EnableOptimization = false;
            return true;
        }
    }

    [SignalRCommand("New", "RDSHost", typeof(NewRDSHostProc), typeof(NewRDSHostProcModel), APIVersion.v5)]
    public class NewRDSHostProc : NewListObjProc<NewRDSHostProcModel, RDSHost>
    {
        public const string ParameterSet_Server = "Server";
        public NewRDSHostProc(Context context)
            : base(context, RASObject.RDSHost)
        {
        }
    }

    /// <summary>
    /// Shared status lookup for RDS hosts; subclasses set StatusLevel and then reshape what
    /// BeginProcess returns.
    /// </summary>
    public class GetRDSHostGenericStatusProc<TInputModel> : BaseProcess<TInputModel> where TInputModel : GetRDSHostStatusProcModel
    {
        private readonly StatusProcessHelper StatusProcessHelper;

        public GetRDSHostGenericStatusProc(Context context)
            : base(context)
        {
            // The helper is created once per process, bound to the current session and the RDSHost
            // server type.
            StatusProcessHelper = new StatusProcessHelper(CurrentSession, RASServerType.RDSHost);
        }

        protected override object BeginProcess()
        {
            // The list's element type selects the status shape: for Level2 GenericTypeArguments[0]
            // is RDSHostSysInfoSession, and that type is passed to the single-object lookups as
            // well.
            IList typedList;
            switch (InputModel.StatusLevel)
            {
                case StatusLevel.Level2:
                    typedList = new List<RDSHostSysInfoSession>();
                    break;
                case StatusLevel.Level3:
                    typedList = new List<RDSHostSysInfoSessionApp>();
                    break;
                // Level1, and any level not listed, gives plain RDSHostSysInfo.
                default:
                    typedList = new List<RDSHostSysInfo>();
                    break;
            }
            switch (InputModel.ParameterSetName)
            {
                // With a server name a single status object is returned; with a null name the
                // switch falls through to the site-wide list below.
                case "Server":
                    if (InputModel.Server != null)
                        return StatusProcessHelper.GetObjStatusByServerAndName(typedList.GetType().GenericTypeArguments[0], InputModel.SiteId, InputModel.Server);
                    break;
                case "Id":
                    return StatusProcessHelper.GetObjStatusByID(typedList.GetType().GenericTypeArguments[0], InputModel.Id);
                // The pipeline object supplies only its Id; the lookup then matches the ID path.
                case "InputObject":
                    return StatusProcessHelper.GetObjStatusByID(typedList.GetType().GenericTypeArguments[0], InputModel.InputObject.Id);
                default:
                    // Any other parameter set name is rejected.
                    throw new RASOperationException(ErrorCode.AdminEngine_InvalidArgument, ResourceName.IDS_BAD_PARAMETER_SET_NAME);
            }

            // Fills typedList with the status of every RDS host in SiteId, which is why callers
            // cast the result to a List only in the Server-without-name case.
            StatusProcessHelper.GetListOfObjStatus(typedList, InputModel.SiteId);

            return typedList;
        }
    }

    /// <summary>
    /// Adds a process filter on top of the session filter.
    /// </summary>
    public class GetRDSHostProcessStatusProcModel : GetRDSHostSessionStatusProcModel
    {
        [ValidateRange]
        public uint? ProcessId { get; set; }

        /// <summary>
        /// A ProcessId is meaningful only inside a session: ProcessId 100 with no SessionId throws
        /// a missing-parameter error naming SessionId.
        /// </summary>
        public override bool ValidateInputModel()
        {
            if (ProcessId != null && SessionId == null)
                throw new RASInputModelValidationException(ResourceName.IDS_MISSING_PARAMETER, "SessionId");

            return base.ValidateInputModel();
        }
    }

    public class GetRDSHostProcessStatusProc : GetRDSHostGenericStatusProc<GetRDSHostProcessStatusProcModel>
    {
        public GetRDSHostProcessStatusProc(Context context)
            : base(context)
        {
        }

        /// <summary>
        /// Returns application entries (ServerAppInfo) rather than host status.
        /// </summary>
        protected override object BeginProcess()
        {
            // Forces Level3 whatever the caller passed, so the base returns
            // RDSHostSysInfoSessionApp data that carries per-session applications.
            InputModel.StatusLevel = StatusLevel.Level3;
            var data = base.BeginProcess();

            if (data == null)
                return data;

            // Site-wide case: flattens hosts to sessions to applications, treating null session or
            // application collections as empty.
            if (InputModel.ParameterSetName == "Server" && InputModel.Server == null)
            {
                var apps = ((List<RDSHostSysInfoSessionApp>)data)
                    .SelectMany(item => item.Sessions ?? Enumerable.Empty<RDSHostSessionApp>())
                    .SelectMany(appSession => appSession.Applications ?? Enumerable.Empty<ServerAppInfo>());
                return apps;
            }

            // Every other parameter set yields a single host object.
            RDSHostSysInfoSessionApp rdsInfo = (RDSHostSysInfoSessionApp)data;
            if (InputModel.SessionId != null)
            {
                // Takes the first session with the requested ID; no match gives an empty sequence,
                // not null.
                var diconnects = rdsInfo.Sessions?.FirstOrDefault(item => item.SessionID == InputModel.SessionId.Value);
                if (diconnects == null)
                    return Enumerable.Empty<ServerAppInfo>();

                // Narrows that session's applications to the matching PID; null Applications
                // yields an empty sequence.
                if (InputModel.ProcessId != null)
                    return diconnects.Applications?.Where(app => app.PID == InputModel.ProcessId.Value)
                        ?? Enumerable.Empty<ServerAppInfo>();

                return diconnects.Applications ?? Enumerable.Empty<ServerAppInfo>();
            }
            else
            {
                // Without SessionId, all applications from every session of the host are returned;
                // a null Sessions collection makes the result null.
                return rdsInfo.Sessions?
                    .SelectMany(appSession => appSession.Applications ?? Enumerable.Empty<ServerAppInfo>());
            }
        }
    }

    /// <summary>
    /// Adds an optional session filter to the host status model.
    /// </summary>
    public class GetRDSHostSessionStatusProcModel : GetRDSHostStatusProcModel
    {
        [ValidateRange]
        public uint? SessionId { get; set; }
    }

    public class GetRDSHostSessionStatusProc : GetRDSHostGenericStatusProc<GetRDSHostSessionStatusProcModel>
    {
        public GetRDSHostSessionStatusProc(Context context)
            : base(context)
        {
        }

        protected override object BeginProcess()
        {
            // Forces Level2 so the base returns RDSHostSysInfoSession objects that carry session
            // lists.
            InputModel.StatusLevel = StatusLevel.Level2;
            var data = base.BeginProcess();

            if (data == null)
                return data;

            List<RDSHostSysInfoSession> sysinfo;
            // A single host result is wrapped in a one-item list so both paths share the filtering
            // below.
            if (InputModel.ParameterSetName == "Server" && InputModel.Server == null)
                sysinfo = (List<RDSHostSysInfoSession>)data;
            else
                sysinfo = new List<RDSHostSysInfoSession> { (RDSHostSysInfoSession)data };

            // An empty site list is returned as is.
            if (sysinfo.Count <= 0)
                return sysinfo;

            if (InputModel.SessionId != null)
            {
                // Looks for the session only in the first entry's sessions; SingleOrDefault throws
                // InvalidOperationException if more than one session there has the ID.
                var session = sysinfo.FirstOrDefault()?.Sessions.SingleOrDefault(
                    item => item.SessionID == InputModel.SessionId.Value);

                // The cast to object lets ?? combine a session with a sequence; no match returns
                // an empty RDPSession sequence.
                return (object)session ?? Enumerable.Empty<RDPSession>();
            }
            else
            {
                // Without SessionId, the sessions of all entries are flattened into one sequence.
                return sysinfo.SelectMany(info => info.Sessions);
            }
        }
    }

    /// <summary>
    /// Selects hosts by server name and site, by ID, or by a piped RDSHost; the three parameter
    /// sets are exclusive and Server is the default.
    /// </summary>
    public class GetRDSHostStatusProcModel : BaseInputModel
    {
        [Parameter(ParameterSetName = "Server", Mandatory = false, Position = 0)]
        [ValidateServer]
        public string Server { get; set; }

        [Parameter(ParameterSetName = "Server", Mandatory = false, Position = 1)]
        [ValidateRange]
        [RASOptions(ObjectSelector = true)]
        public uint SiteId { get; set; }

        [Parameter(ParameterSetName = "Id", Mandatory = false, Position = 0)]
        [ValidateRange]
        [RASOptions(ObjectSelector = true)]
        public uint Id { get; set; }

        [Parameter(ParameterSetName = "InputObject", Mandatory = false, ValueFromPipeline = true, Position = 0)]
        [RASOptions(ObjectSelector = true)]
        public RDSHost InputObject { get; set; }

        public override string DefaultParameterSetName()
        {
            return "Server";
        }

        /// <summary>
        /// Not tied to a parameter set, so it applies to all of them; the session and process
        /// processes overwrite it.
        /// </summary>
        [Parameter(Mandatory = false)]
        public StatusLevel StatusLevel { get; set; } = StatusLevel.Level1;
    }


    /// <summary>
    /// Adds no steps, so callers get the base result: a single status object or a typed list for
    /// the site.
    /// </summary>
    [SignalRCommand("Get", "RDSHostStatus", typeof(GetRDSHostStatusProc), typeof(GetRDSHostStatusProcModel), APIVersion.v5)]
    public class GetRDSHostStatusProc : GetRDSHostGenericStatusProc<GetRDSHostStatusProcModel>
    {
        public const string ParameterSet_Server = "Server";
        public GetRDSHostStatusProc(Context context)
            : base(context)
        {
        }
    }

    /// <summary>
    /// Selects the pool to remove by name and site, by ID, or by piped object, defaulting to the Id
    /// set.
    /// </summary>
    public class RemoveRDSHostPoolProcModel : ListObjInputModel<RDSHostPool>
    {
        [Parameter(ParameterSetName = "Name", Mandatory = true, Position = 0)]
        [ValidateLength]
        [RASOptions(ObjectSelector = true)]
        public string Name { get { return m_Name; } set { m_Name = value; } }

        [Parameter(ParameterSetName = "Name", Mandatory = false, Position = 1)]
        [ValidateRange]
        [RASOptions(ObjectSelector = true)]
        public uint SiteId { get { return m_SiteId; } set { m_SiteId = value; } }

        [Parameter(ParameterSetName = "Id", Mandatory = true, Position = 0)]
        [ValidateRange]
        [RASOptions(ObjectSelector = true)]
        public uint Id { get { return m_Id; } set { m_Id = value; } }

        [Parameter(ParameterSetName = "InputObject", Mandatory = true, ValueFromPipeline = true, Position = 0)]
        [RASOptions(ObjectSelector = true)]
        public RDSHostPool InputObject { get { return (RDSHostPool)m_InputObject; } set { m_InputObject = value; } }

        public override string DefaultParameterSetName()
        {
            return "Id";
        }
    }

    [SignalRCommand("Remove", "RDSHostPool", typeof(RemoveRDSHostPoolProc), typeof(RemoveRDSHostPoolProcModel), APIVersion.v5)]
    public class RemoveRDSHostPoolProc : RemoveListObjProc<RemoveRDSHostPoolProcModel, RDSHostPool>
    {
        public const string ParameterSet_Id = "Id";
        public RemoveRDSHostPoolProc(Context context)
            : base(context, RASObject.RDSHostPool)
        {
        }

        /// <summary>
        /// Pool removal always sets m_Uninstall to false before the base removal runs.
        /// </summary>
        protected override object BeginProcess()
        {
            InputModel.m_Uninstall = false;
            return base.BeginProcess();
        }
    }

    /// <summary>
    /// Remove-host model with six parameter sets: Server, Id and InputObject, each with a matching
    /// WithCreds variant.
    /// </summary>
    public class RemoveRDSHostProcModel : ListObjInputModel<RDSHost>
    {
        [Parameter(ParameterSetName = "Server", Mandatory = true, Position = 0)]
        [Parameter(ParameterSetName = "ServerWithCreds", Mandatory = true, Position = 0)]
        [ValidateServer]
        [RASOptions(ObjectSelector = true)]
        public string Server { get { return m_Name; } set { m_Name = value; } }

        [Parameter(ParameterSetName = "Server", Mandatory = false, Position = 1)]
        [Parameter(ParameterSetName = "ServerWithCreds", Mandatory = false, Position = 1)]
        [ValidateRange]
        [RASOptions(ObjectSelector = true)]
        public uint SiteId { get { return m_SiteId; } set { m_SiteId = value; } }

        [Parameter(ParameterSetName = "Id", Mandatory = true, Position = 0)]
        [Parameter(ParameterSetName = "IdWithCreds", Mandatory = true, Position = 0)]
        [ValidateRange]
        [RASOptions(ObjectSelector = true)]
        public uint Id { get { return m_Id; } set { m_Id = value; } }

        /// <summary>
        /// NoUninstall exists only in the sets without credentials; setting it stores false in
        /// m_Uninstall.
        /// </summary>
        [Parameter(ParameterSetName = "Server", Mandatory = false)]
        [Parameter(ParameterSetName = "Id", Mandatory = false)]
        [Parameter(ParameterSetName = "InputObject", Mandatory = false)]
        [RASOptions(HiddenInREST = true)]
        [JsonConverter(typeof(SwitchParameterConverter))]
        public SwitchParameter NoUninstall { get { return !m_Uninstall; } set { m_Uninstall = !value; } }

        /// <summary>
        /// Username and Password are mandatory in all three WithCreds sets, which is how a
        /// credentialed removal is selected.
        /// </summary>
        [Parameter(ParameterSetName = "ServerWithCreds", Mandatory = true)]
        [Parameter(ParameterSetName = "IdWithCreds", Mandatory = true)]
        [Parameter(ParameterSetName = "InputObjectWithCreds", Mandatory = true)]
        [ValidateNotNullOrEmpty]
        [RASOptions(HiddenInREST = true)]
        public string Username { get { return m_Username; } set { m_Username = value; } }

        [Parameter(ParameterSetName = "ServerWithCreds", Mandatory = true)]
        [Parameter(ParameterSetName = "IdWithCreds", Mandatory = true)]
        [Parameter(ParameterSetName = "InputObjectWithCreds", Mandatory = true)]
        [ValidatePassword]
        [JsonConverter(typeof(SecureStringConverter))]
        [RASOptions(HiddenInREST = true)]
        public SecureString Password { get { return m_Password; } set { m_Password = value; } }

        /// <summary>
        /// Pipeline input binds to either InputObject set; the getter casts the stored base object
        /// back to RDSHost.
        /// </summary>
        [Parameter(ParameterSetName = "InputObject", Mandatory = true, ValueFromPipeline = true, Position = 0)]
        [Parameter(ParameterSetName = "InputObjectWithCreds", Mandatory = true, ValueFromPipeline = true, Position = 0)]
        [RASOptions(ObjectSelector = true)]
        public RDSHost InputObject { get { return (RDSHost)m_InputObject; } set { m_InputObject = value; } }

        public override string DefaultParameterSetName()
        {
            return "Id";
        }
    }

    /// <summary>
    /// Unlike pool removal, host removal leaves m_Uninstall as the input model set it.
    /// </summary>
    [SignalRCommand("Remove", "RDSHost", typeof(RemoveRDSHostProc), typeof(RemoveRDSHostProcModel), APIVersion.v5)]
    public class RemoveRDSHostProc : RemoveListObjProc<RemoveRDSHostProcModel, RDSHost>
    {
        public const string ParameterSet_Id = "Id";
        public RemoveRDSHostProc(Context context)
            : base(context, RASObject.RDSHost)
        {
        }
    }
}
