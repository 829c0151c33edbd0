/*
 * Defines the admin commands for published items: reading an item's icon, listing items and their
 * running status, sorting folders, moving, removing, changing filters and setting publishing
 * defaults. Each process class is bound to its input model by a SignalRCommand attribute. Most
 * processes build a helper from CurrentSession in the constructor and then do their work in
 * BeginProcess, or in PreProcess and SubProcess hooks of shared base classes. Input models hold
 * the parameters and their parameter sets, check cross-parameter rules, and copy only the values
 * the caller supplied onto the fetched object. Many uint parameters use uint.MaxValue to mean "not
 * given".
 */
using RASAdminEngine.Core;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.Interfaces;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Core.OutputModels.Assignment;
using RASAdminEngine.Core.Process;
using RASAdminEngine.Processes.PublishingProc;
using System;
using System.Collections.Generic;
using System.IO;
using System.Management.Automation;
using SessionState = RASAdminEngine.Core.SessionState;

namespace RASAdminEngine.Processes.PublishingProc
{
	#region Models

	#endregion Models

	#region Processes

	#region Get-RASAdminPubItemIcon

	/// <summary>
	/// Writes the icon of one published item into a directory and returns the resulting file path
	/// in a RASFiles collection.
	/// </summary>
	[SignalRCommand("Get", "PubItemIcon", typeof(GetPubItemIconProc), typeof(GetPubItemIconProcModel), APIVersion.v5)]
	public sealed class GetPubItemIconProc : BaseProcess<GetPubItemIconProcModel>
	{
		internal PubProcessHelper PubProcessHelper { get; set; }
		/// <summary>
		/// Collects the written icon path. The collection is returned empty when the helper yields
		/// no path.
		/// </summary>
		private readonly RASFiles iconPaths;

		#region Constructors

		public GetPubItemIconProc(Context context) : base(context)
		{
			PubProcessHelper = new PubProcessHelper(CurrentSession);
			iconPaths = new RASFiles();
		}

		#endregion Constructors

		/// <summary>
		/// The directory is normalised first and then checked twice: for an empty result and for
		/// existence. The icon is requested only after both checks pass. The item type is forced to
		/// Any, so an icon can be fetched for any kind of published item.
		/// </summary>
		protected override object BeginProcess()
		{
			InputModel.PubType = RASPubObject.Any;
			InputModel.DirPath = RASFiles.CheckOrCreateDirectory(InputModel.DirPath);
			if (string.IsNullOrEmpty(InputModel.DirPath))
				throw new RASOperationException(ErrorCode.AdminEngine_InvalidData, ResourceName.IDS_DIRECTORY_PATH_IS_REQUIRED);
			if (!Directory.Exists(InputModel.DirPath))
				throw new RASOperationException(ErrorCode.AdminEngine_InvalidData, ResourceName.IDS_DIRECTORY_PATH_DOES_NOT_EXIST);

			var path = PubProcessHelper.GetPubObjIcon(InputModel.Id, InputModel.Format, InputModel.IconSize.Value, InputModel.DirPath);
			// An empty or null path from the helper is not added, so the caller gets an empty
			// collection instead of a blank entry.
			if (!string.IsNullOrEmpty(path))
				iconPaths.Add(path);

			return iconPaths;
		}
	}

	#endregion Get-PubObjIconProc

	#region Get-RASAdminPubItem

	/// <summary>
	/// Adds an optional parent folder, accepted from the pipeline in the "Name" parameter set, so a
	/// search by name can be limited to one folder.
	/// </summary>
	public class GetPubItemProcModel : PubItemGetProcModel
	{
		[Parameter(ParameterSetName = "Name", Mandatory = false, ValueFromPipeline = true)]
		public PubFolder Parent { get; set; }

		public override string DefaultParameterSetName()
		{
			return "Name";
		}
	}

	[SignalRCommand("Get", "PubItem", typeof(GetPubItemProc), typeof(GetPubItemProcModel), APIVersion.v5)]
	public class GetPubItemProc : BasePubItemGetUpdateProc<GetPubItemProcModel>
	{
		#region Constructors

		public GetPubItemProc(Context context) : base(context, false) { }

		#endregion Constructors

		/// <summary>
		/// Runs before the shared get logic. It widens the search to every published item type and
		/// copies the pipeline Parent into PubParent, the field the base class reads.
		/// </summary>
		protected override void PreProcess()
		{
			InputModel.PubType = RASPubObject.Any;
			InputModel.PubParent = InputModel.Parent;
		}
	}

	#endregion Get-PubItemProc

	#region Get-RASAdminPubItemStatus

	/// <summary>
	/// Parameters for listing running published items. Id, Session, ThemeId, GroupId and the
	/// internal ServerId default to uint.MaxValue, meaning "not given". SiteId defaults to 0.
	/// </summary>
	public class GetPubItemStatusProcModel : BaseInputModel
	{
		[Parameter(ParameterSetName = "Id", Mandatory = false), ValidateRange]
		[RASOptions(ObjectSelector = true)]
		public uint Id { get; set; } = uint.MaxValue;

		[Parameter(ParameterSetName = "ServerId", Mandatory = true)]
		[ValidateLength(0, 255)]
		public string SessionHostId { get; set; }

		[Parameter(ParameterSetName = "ServerName", Mandatory = true)]
		[ValidateServer]
		public string SessionHostName { get; set; }

		[Parameter(ParameterSetName = "Id", Mandatory = false)]
		public SessionType SessionType { get; set; } = SessionType.All;

		[Parameter(Mandatory = false)]
		[ValidateNotNullOrEmpty]
		public string User { get; set; }

		[Parameter(Mandatory = false)]
		[ValidateLength(0, 255)]
		[ValidateNotNullOrEmpty]
		public string IP { get; set; }

		[Parameter(Mandatory = false)]
		[ValidateRange]
		public uint Session { get; internal set; } = uint.MaxValue;

		[Parameter(Mandatory = false)]
		[ValidateRange]
		[RASOptions(ObjectSelector = true)]
		public uint SiteId { get; set; } = 0;

		/// <summary>
		/// Mandatory in both host-based parameter sets. Because validation rejects the All default
		/// whenever a host is named, callers must pick a concrete source there.
		/// </summary>
		[Parameter(ParameterSetName = "Source", Mandatory = false)]
		[Parameter(ParameterSetName = "ServerName", Mandatory = true)]
		[Parameter(ParameterSetName = "ServerId", Mandatory = true)]
		public RDSessionSource Source { get; set; } = RDSessionSource.All;

		[Parameter(Mandatory = false)]
		public SessionState State { get; set; } = SessionState.All;

		[Parameter(Mandatory = false)]
		[ValidateRange]
		public uint ThemeId { get; set; } = uint.MaxValue;

		[Parameter(Mandatory = false)]
		[ValidateRange]
		public uint GroupId { get; set; } = uint.MaxValue;

		/// <summary>
		/// Filled only during validation, by parsing SessionHostId when Source is RDS. RDS queries
		/// use this number instead of the host id string.
		/// </summary>
		internal uint ServerId { get; set; } = uint.MaxValue;

		/// <summary>
		/// Applies the cross-parameter rules before the base checks. A named host requires a
		/// concrete Source, and a GroupId requires Source RDS. For RDS, the host id text is parsed
		/// into ServerId using the current culture. For example, SessionHostId "12" with Source RDS
		/// gives ServerId 12. A value such as "abc" or "-1" fails to convert, and that failure is
		/// rethrown as an invalid-host-id error.
		/// </summary>
		public override bool ValidateInputModel()
		{
			if (((!string.IsNullOrEmpty(SessionHostName)) || (!string.IsNullOrEmpty(SessionHostId))) && (Source == RDSessionSource.All))
				throw new RASOperationException(ErrorCode.AdminEngine_InvalidData, ResourceName.IDS_SOURCE_IS_INVALID);

			if ((GroupId != uint.MaxValue) && (Source != RDSessionSource.RDS))
				throw new RASOperationException(ErrorCode.AdminEngine_InvalidArgument, ResourceName.IDS_SOURCE_NEEDS_TO_BE_SET_TO_RDS);

			if ((Source == RDSessionSource.RDS) && (!string.IsNullOrEmpty(SessionHostId)))
			{
				try
				{
					ServerId = Convert.ToUInt32(SessionHostId, System.Globalization.CultureInfo.CurrentCulture);
				}
				catch
				{
					throw new RASOperationExceptionWithParams(ErrorCode.AdminEngine_InvalidData, ResourceName.IDS_INVALID_SESSION_HOST_ID, uint.MaxValue);
				}
			}
			return base.ValidateInputModel();
		}
	}

	[SignalRCommand("Get", "PubItemStatus", typeof(GetPubItemStatusProc), typeof(GetPubItemStatusProcModel), APIVersion.v5)]
	public class GetPubItemStatusProc : BaseProcess<GetPubItemStatusProcModel>
	{
		public const string ParameterSetName_Source = "Source";
		/// <summary>
		/// Built with RASServerType.All, so it is not limited to one server type.
		/// </summary>
		private readonly StatusProcessHelper StatusProcessHelper;

		#region Constructors

		public GetPubItemStatusProc(Context context) : base(context)
		{
			StatusProcessHelper = new StatusProcessHelper(CurrentSession, RASServerType.All);
		}

		#endregion Constructors

		/// <summary>
		/// Maps the chosen source to a numeric type and then picks one of two argument layouts for
		/// the running-apps query.
		/// </summary>
		protected override object BeginProcess()
		{
			object result = null;

			var defaultType = RASAdminEngine.Core.OutputModels.RASBase.RASTypeHelper.GetRASTypeAsUInt32((uint)InputModel.Source);
			switch (InputModel.Source)
			{
				// AVD and VDI hosts are identified by the host id and name strings. The numeric
				// server id is therefore passed as uint.MaxValue and the server name as an empty
				// string.
				case RDSessionSource.AVD:
				case RDSessionSource.VDI:
					result = StatusProcessHelper.GetListOfRunningApps(InputModel.SiteId, defaultType, uint.MaxValue, "", (uint)InputModel.State, InputModel.User, InputModel.IP, InputModel.ThemeId, InputModel.GroupId, InputModel.Id, (uint)InputModel.SessionType, InputModel.Session, InputModel.SessionHostId, InputModel.SessionHostName);
					break;
				// Every other source, including All and RDS, identifies the host by the parsed
				// ServerId and SessionHostName. The two AVD/VDI host strings are passed empty.
				default:
					result = StatusProcessHelper.GetListOfRunningApps(InputModel.SiteId, defaultType, InputModel.ServerId, InputModel.SessionHostName, (uint)InputModel.State, InputModel.User, InputModel.IP, InputModel.ThemeId, InputModel.GroupId, InputModel.Id, (uint)InputModel.SessionType, InputModel.Session, "", "");
					break;
			}
			return result;
		}
	}

	#endregion Get-PubItemStatusProc

	#region Invoke-RASAdminPubItem

	/// <summary>
	/// Selects an item either by Id or by a PubItem object, plus the command to run on it.
	/// </summary>
	public class InvokePubItemProcModel : BaseInputModel
	{
		[Parameter(ParameterSetName = "Id", Mandatory = false), ValidateRange(0, uint.MaxValue)]
		[RASOptions(ObjectSelector = true)]
		public uint Id { get; set; } = 0;

		[Parameter(ParameterSetName = "InputObject", Mandatory = true, ValueFromPipeline = false, Position = 0)]
		[RASOptions(ObjectSelector = true)]
		public PubItem InputObject { get; set; }

		[Parameter(Mandatory = true)]
		public PubItemCmd Command { get; set; }

		public override string DefaultParameterSetName()
		{
			return "Id";
		}
	}

	[SignalRCommand("Invoke", "PubItem", typeof(InvokePubItemProc), typeof(InvokePubItemProcModel), APIVersion.v5)]
	public sealed class InvokePubItemProc : BaseProcess<InvokePubItemProcModel>
	{
		#region Members
		private readonly PubProcessHelper PubProcessHelper;

		#endregion Members

		#region Constructors

		public InvokePubItemProc(Context context) : base(context)
		{
			PubProcessHelper = new PubProcessHelper(CurrentSession);
		}

		#endregion Constructors

		/// <summary>
		/// First resolves the target: an Id is looked up in the current site, a nonzero Id that is
		/// not found throws, and an InputObject is used as given without a lookup. Then it runs the
		/// command. The process always returns null.
		/// </summary>
		protected override object BeginProcess()
		{
			PubItem model = null;
			switch (InputModel.ParameterSetName)
			{
				case "Id":
					if (InputModel.Id != 0)
					{
						model = PubProcessHelper.GetPubObjByID(InputModel.Id, RASPubObject.Any, CurrentSession.GetCurrentSiteId());
						if (model == null)
							throw new RASOperationExceptionWithParams(ErrorCode.AdminEngine_ObjectNotFound, ResourceName.IDS_PUBLISHED_ITEM_FOR_ID, InputModel.Id);
					}

					break;

				case "InputObject":
					model = InputModel.InputObject;
					break;

				default:
					throw new RASOperationException(ErrorCode.AdminEngine_InvalidArgument, ResourceName.IDS_BAD_PARAMETER_SET_NAME);
			}

			switch (InputModel.Command)
			{
				// With no target, the sort is requested with 0, the same value Id defaults to. A
				// given target must be a folder, and its own Id is passed to the sort.
				case PubItemCmd.SortFolder:
					if (model == null)
						PubProcessHelper.SortPubObj(0);
					else
					{
						if (model.Type != RASPubObject.Folder)
							throw new RASOperationExceptionWithParams(ErrorCode.AdminEngine_ObjectNotFound, ResourceName.IDS_PUBLISHED_FOLDER_FOR_ID_WAS_NOT_FOUND, InputModel.Id);
						PubProcessHelper.SortPubObj(model.Id);
					}
					break;

				// SortFolder is the only command handled here. Any other value throws an
				// invalid-command error.
				default:
					throw new RASOperationException(ErrorCode.AdminEngine_InvalidArgument, ResourceName.IDS_PUBITEMCMD_FAILED_INVALID_COMMAND);
			}
			return null;
		}
	}

	#endregion Invoke-RASAdminPubItem

	#region Move-RASAdminPubItem

	/// <summary>
	/// Selects the item to move by Id or from the pipeline, and gives the destination as a parent
	/// folder, a preceding item, or both.
	/// </summary>
	public class MovePubItemProcModel : BaseInputModel
	{
		[Parameter(ParameterSetName = "Id", Mandatory = true), ValidateRange]
		[RASOptions(ObjectSelector = true)]
		public uint Id { get; set; }

		[Parameter(ParameterSetName = "InputObject", Mandatory = true, ValueFromPipeline = true, Position = 0)]
		[RASOptions(ObjectSelector = true)]
		public PubItem InputObject { get; set; }

		[Parameter(Mandatory = false), ValidateRange(0, uint.MaxValue)]
		public uint ParentId { get; set; } = uint.MaxValue;

		[Parameter(Mandatory = false), ValidateRange]
		public uint PreviousId { get; set; } = uint.MaxValue;

		public override string DefaultParameterSetName()
		{
			return "Id";
		}
	}

	[SignalRCommand("Move", "PubItem", typeof(MovePubItemProc), typeof(MovePubItemProcModel), APIVersion.v5)]
	public sealed class MovePubItemProc : BaseProcess<MovePubItemProcModel>
	{
		#region Members
		private readonly PubProcessHelper PubProcessHelper;

		#endregion Members

		#region Constructors

		public MovePubItemProc(Context context) : base(context)
		{
			PubProcessHelper = new PubProcessHelper(CurrentSession);
		}

		#endregion Constructors

		protected override object BeginProcess()
		{
			// At least one destination is required. For example, ParentId 5 with PreviousId left
			// unset passes this check and moves the item under 5 with PreviousId still
			// uint.MaxValue.
			if ((InputModel.ParentId == uint.MaxValue) && (InputModel.PreviousId == uint.MaxValue))
				throw new RASOperationException(ErrorCode.AdminEngine_InvalidData, ResourceName.IDS_NO_DESTINATION_WAS_SPECIFIED);

			switch (InputModel.ParameterSetName)
			{
				case "Id":
					// In the Id set the item is looked up in the current site first, and a missing
					// item throws object-not-found. The InputObject set skips this lookup and uses
					// the object's Id directly.
					var model = PubProcessHelper.GetPubObjByID(InputModel.Id, RASPubObject.Any, CurrentSession.GetCurrentSiteId());
					if (model != null)
						PubProcessHelper.MovePubObj(model.Id, InputModel.ParentId, InputModel.PreviousId);
					else
						throw new RASOperationExceptionWithParams(ErrorCode.AdminEngine_ObjectNotFound, ResourceName.IDS_PUBLISHED_ITEM_FOR_ID, InputModel.Id);
					break;

				case "InputObject":
					PubProcessHelper.MovePubObj(InputModel.InputObject.Id, InputModel.ParentId, InputModel.PreviousId);
					break;

				default:
					throw new RASOperationException(ErrorCode.AdminEngine_InvalidArgument, ResourceName.IDS_BAD_PARAMETER_SET_NAME);
			}

			return null;
		}
	}

	#endregion Move-RASAdminPubItem

	#region Remove-RASAdminPubItem

	[SignalRCommand("Remove", "PubItem", typeof(RemovePubItemProc), typeof(PubItemRemoveProcModel), APIVersion.v5)]
	public sealed class RemovePubItemProc : BasePubItemRemoveProc
	{
		#region Constructors

		public RemovePubItemProc(Context context) : base(context) { }

		#endregion Constructors

		/// <summary>
		/// Lets the shared removal logic accept any type of published item.
		/// </summary>
		protected override void PreProcess() => InputModel.PubType = RASPubObject.Any;
	}

	#endregion Remove-RASAdminPubItem

	#region Set-RASAdminPubDefaultSettings

	/// <summary>
	/// Nullable parameters mean "leave as is": UpdateObject copies only the values the caller
	/// supplied onto the settings object.
	/// </summary>
	public class SetPubDefaultSettingsProcModel : BaseInputModel<PubDefaultSettings>
	{
		[Parameter(Mandatory = false), ValidateRange]
		[RASOptions(ObjectSelector = true)]
		public uint SiteId { get; set; }

		[Parameter(Mandatory = false)]
		public bool? CreateShortcutOnDesktop { get; set; }

		[Parameter(Mandatory = false)]
		public bool? ReplicateShortcutSettings { get; set; }

		[Parameter(Mandatory = false)]
		public bool? CreateShortcutInStartFolder { get; set; }

		[Parameter(Mandatory = false)]
		public bool? CreateShortcutInStartUpFolder { get; set; }

		[Parameter(Mandatory = false), ValidateLength]
		public string StartPath { get; set; }

		[Parameter(Mandatory = false)]
		public bool? ReplicateDisplaySettings { get; set; }

		[Parameter(Mandatory = false)]
		public bool? StartMaximized { get; set; }

		[Parameter(Mandatory = false)]
		public bool? StartFullscreen { get; set; }

		[Parameter(Mandatory = false)]
		public bool? WaitForPrinters { get; set; }

		/// <summary>
		/// Printer wait timeout is limited to 0 through 99999.
		/// </summary>
		[Parameter(Mandatory = false), ValidateRange(0, 99999)]
		public uint? WaitForPrintersTimeout { get; set; }

		[Parameter(Mandatory = false)]
		public ColorDepth? ColorDepth { get; set; }

		[Parameter(Mandatory = false)]
		public bool? ReplicateLicenseSettings { get; set; }

		[Parameter(Mandatory = false)]
		public bool? DisableSessionSharing { get; set; }

		[Parameter(Mandatory = false)]
		public bool? OneInstancePerUser { get; set; }

		/// <summary>
		/// Concurrent license count is limited to 0 through 9999999.
		/// </summary>
		[Parameter(Mandatory = false), ValidateRange(0, 9999999)]
		public uint? ConCurrentLicenses { get; set; }

		[Parameter(Mandatory = false)]
		public LimitNotify? LicenseLimitNotify { get; set; }

		[Parameter(Mandatory = false), ValidateLength]
		public string MaintenanceMessage_en_US { get; set; }

		[Parameter(Mandatory = false), ValidateLength]
		public string MaintenanceMessage_ja_JP { get; set; }

		[Parameter(Mandatory = false), ValidateLength]
		public string MaintenanceMessage_fr_FR { get; set; }

		[Parameter(Mandatory = false), ValidateLength]
		public string MaintenanceMessage_es_ES { get; set; }

		[Parameter(Mandatory = false), ValidateLength]
		public string MaintenanceMessage_it_IT { get; set; }

		[Parameter(Mandatory = false), ValidateLength]
		public string MaintenanceMessage_pt_BR { get; set; }

		[Parameter(Mandatory = false), ValidateLength]
		public string MaintenanceMessage_de_DE { get; set; }

		[Parameter(Mandatory = false), ValidateLength]
		public string MaintenanceMessage_nl_NL { get; set; }

		[Parameter(Mandatory = false), ValidateLength]
		public string MaintenanceMessage_zh_TW { get; set; }

		[Parameter(Mandatory = false), ValidateLength]
		public string MaintenanceMessage_zh_CN { get; set; }

		[Parameter(Mandatory = false), ValidateLength]
		public string MaintenanceMessage_ko_KR { get; set; }

		[Parameter(Mandatory = false)]
		public bool? ReplicateMaintenance { get; set; }

		/// <summary>
		/// Writes each of the eleven language messages only when its parameter is not null. An
		/// empty string is not null, so it is still written. A null model is ignored without error.
		/// </summary>
		private void SetMaintenanceMessages(PubDefaultSettings model)
		{
			if (model == null) return;
			var maintenanceMessages = model.MaintenanceMessages;
			if (MaintenanceMessage_en_US != null)
			{
				maintenanceMessages.SetMaintenanceMessage_EN_US(MaintenanceMessage_en_US);
			}
			if (MaintenanceMessage_de_DE != null)
			{
				maintenanceMessages.SetMaintenanceMessage_DE_DE(MaintenanceMessage_de_DE);
			}
			if (MaintenanceMessage_es_ES != null)
			{
				maintenanceMessages.SetMaintenanceMessage_ES_ES(MaintenanceMessage_es_ES);
			}
			if (MaintenanceMessage_fr_FR != null)
			{
				maintenanceMessages.SetMaintenanceMessage_FR_FR(MaintenanceMessage_fr_FR);
			}
			if (MaintenanceMessage_it_IT != null)
			{
				maintenanceMessages.SetMaintenanceMessage_IT_IT(MaintenanceMessage_it_IT);
			}
			if (MaintenanceMessage_ja_JP != null)
			{
				maintenanceMessages.SetMaintenanceMessage_JA_JP(MaintenanceMessage_ja_JP);
			}
			if (MaintenanceMessage_ko_KR != null)
			{
				maintenanceMessages.SetMaintenanceMessage_KO_KR(MaintenanceMessage_ko_KR);
			}
			if (MaintenanceMessage_nl_NL != null)
			{
				maintenanceMessages.SetMaintenanceMessage_NL_NL(MaintenanceMessage_nl_NL);
			}
			if (MaintenanceMessage_pt_BR != null)
			{
				maintenanceMessages.SetMaintenanceMessage_PT_BR(MaintenanceMessage_pt_BR);
			}
			if (MaintenanceMessage_zh_CN != null)
			{
				maintenanceMessages.SetMaintenanceMessage_ZH_CN(MaintenanceMessage_zh_CN);
			}
			if (MaintenanceMessage_zh_TW != null)
			{
				maintenanceMessages.SetMaintenanceMessage_ZH_TW(MaintenanceMessage_zh_TW);
			}
		}

		/// <summary>
		/// Returns true only when all eleven language messages were supplied. A single missing
		/// language makes it false.
		/// </summary>
		protected bool ValidateMaintenanceMessages()
		{
			return ((MaintenanceMessage_en_US != null)
				&& (MaintenanceMessage_de_DE != null)
				&& (MaintenanceMessage_es_ES != null)
				&& (MaintenanceMessage_fr_FR != null)
				&& (MaintenanceMessage_it_IT != null)
				&& (MaintenanceMessage_ja_JP != null)
				&& (MaintenanceMessage_ko_KR != null)
				&& (MaintenanceMessage_nl_NL != null)
				&& (MaintenanceMessage_pt_BR != null)
				&& (MaintenanceMessage_zh_CN != null)
				&& (MaintenanceMessage_zh_TW != null));
		}

		/// <summary>
		/// A null model throws object-not-found. ReplicateMaintenance falls back to the model's
		/// current value, which has the same effect as the HasValue checks below. The method always
		/// returns true once it gets past the null check.
		/// </summary>
		public override bool UpdateObject(PubDefaultSettings model)
		{
			if (model == null)
				throw new RASOperationException(ErrorCode.AdminEngine_ObjectNotFound, ResourceName.IDS_RDS_PUBLISHED_DEFAULT_SETTINGS_NOT_FOUND);

			model.ReplicateMaintenance = ReplicateMaintenance.GetValueOrDefault(model.ReplicateMaintenance);
			SetMaintenanceMessages(model);

			if (CreateShortcutOnDesktop.HasValue)
				model.CreateShortcutOnDesktop = CreateShortcutOnDesktop.GetValueOrDefault();

			if (ReplicateShortcutSettings.HasValue)
				model.ReplicateShortcutSettings = ReplicateShortcutSettings.GetValueOrDefault();

			if (CreateShortcutInStartFolder.HasValue)
				model.CreateShortcutInStartFolder = CreateShortcutInStartFolder.GetValueOrDefault();

			if (CreateShortcutInStartUpFolder.HasValue)
				model.CreateShortcutInStartUpFolder = CreateShortcutInStartUpFolder.GetValueOrDefault();

			// Unlike the maintenance messages, an empty StartPath is skipped, so this parameter
			// cannot clear an existing path.
			if (!string.IsNullOrEmpty(StartPath))
				model.StartPath = StartPath;

			if (ReplicateDisplaySettings.HasValue)
				model.ReplicateDisplaySettings = ReplicateDisplaySettings.GetValueOrDefault();

			if (StartMaximized.HasValue)
				model.StartMaximized = StartMaximized.GetValueOrDefault();

			if (StartFullscreen.HasValue)
				model.StartFullscreen = StartFullscreen.GetValueOrDefault();

			if (WaitForPrinters.HasValue)
				model.WaitForPrinters = WaitForPrinters.GetValueOrDefault();

			if (WaitForPrintersTimeout.HasValue)
				model.WaitForPrintersTimeout = WaitForPrintersTimeout.GetValueOrDefault();

			if (ColorDepth.HasValue)
				model.ColorDepth = ColorDepth.GetValueOrDefault();

			if (ReplicateLicenseSettings.HasValue)
				model.ReplicateLicenseSettings = ReplicateLicenseSettings.GetValueOrDefault();

			if (DisableSessionSharing.HasValue)
				model.DisableSessionSharing = DisableSessionSharing.GetValueOrDefault();

			if (OneInstancePerUser.HasValue)
				model.OneInstancePerUser = OneInstancePerUser.GetValueOrDefault();

			if (ConCurrentLicenses.HasValue)
				model.ConCurrentLicenses = ConCurrentLicenses.GetValueOrDefault();

			if (LicenseLimitNotify.HasValue)
				model.LicenseLimitNotify = LicenseLimitNotify.GetValueOrDefault();
			return true;
		}
	}

	[SignalRCommand("Set", "PubDefaultSettings", typeof(SetPubDefaultSettingsProc), typeof(SetPubDefaultSettingsProcModel), APIVersion.v5)]
	public sealed class SetPubDefaultSettingsProc : BaseProcess<SetPubDefaultSettingsProcModel>
	{
		#region Members
		private readonly GenericProcessHelper GenericProcessHelper;

		#endregion Members

		#region Constructors

		public SetPubDefaultSettingsProc(Context context) : base(context)
		{
			GenericProcessHelper = new GenericProcessHelper(CurrentSession);
		}

		#endregion Constructors

		/// <summary>
		/// Builds a fresh settings instance and passes it, the input model, the settings type and
		/// the site id to GenericProcessHelper.UpdateGenObjSettings. The settings are not read or
		/// written directly here, and the process returns null.
		/// </summary>
		protected override object BeginProcess()
		{
			PubDefaultSettings newSettings = new PubDefaultSettings();
			GenericProcessHelper.UpdateGenObjSettings(InputModel, newSettings, typeof(PubDefaultSettings), InputModel.SiteId);
			return null;
		}
	}

	#endregion Set-RASAdminPubDefaultSettings

	#region Set-RASAdminPubItemFilter

	/// <summary>
	/// Changes the default assignment of a published item's filter. All other fields are handled by
	/// the base update model.
	/// </summary>
	public class SetPubItemFilterProcModel : BasePubItemUpdateProcModel
	{
		[Parameter(Mandatory = false)]
		public DefaultAssignmentType? Default { get; set; }

		public SetPubItemFilterProcModel()
		{
			// Sets the inherited bLock flag to true for every instance of this model.
			bLock = true;
		}

		public override string DefaultParameterSetName()
		{
			return "Id";
		}

		/// <summary>
		/// A null model returns false instead of throwing. When Default is omitted, the filter
		/// keeps its current value. The base update then applies the remaining common fields.
		/// </summary>
		public override bool UpdateObject(PubItem model)
		{
			if (model == null) return false;
			model.Filter.Default = Default.GetValueOrDefault(model.Filter.Default);
			return base.UpdateObject(model);
		}
	}

	[SignalRCommand("Set", "PubItemFilter", typeof(SetPubItemFilterProc), typeof(SetPubItemFilterProcModel), APIVersion.v5)]
	public class SetPubItemFilterProc : BasePubItemUpdateProc<SetPubItemFilterProcModel>
	{
		#region Constructors

		public SetPubItemFilterProc(Context context) : base(context, true) { }

		#endregion Constructors

		/// <summary>
		/// Lets the shared update logic match any type of published item.
		/// </summary>
		protected override void PreProcess() => InputModel.PubType = RASPubObject.Any;

		/// <summary>
		/// The input is copied onto the model before SetPubObj is called, so the object that is
		/// saved already carries the new filter values.
		/// </summary>
		protected override void SubProcess(PubItem model, bool APLock)
		{
			InputModel.UpdateObject(model);
			PubProcessHelper.SetPubObj(model, APLock);
		}
	}

	#endregion Set-RASAdminPubItemFilter

	#region Set-RASAdminPubItem

	/// <summary>
	/// Only changes the default parameter set to "Id". Everything else comes from
	/// BasePubItemSetProcModel.
	/// </summary>
	public class SetPubItemProcModel : BasePubItemSetProcModel
	{
		public override string DefaultParameterSetName()
		{
			return "Id";
		}
	}

	#endregion Set-RASAdminPubItem
}
#endregion Processes
