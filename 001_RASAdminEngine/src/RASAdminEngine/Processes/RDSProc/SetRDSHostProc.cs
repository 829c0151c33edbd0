/*
 * Takes the parameters for changing one existing RDS host and applies to the host model only those
 * that were supplied, leaving the rest as they were. UpdateObject sorts the changes into four
 * groups (session, printer, user profile disk, desktop access) and at the end logs a warning for
 * each changed group whose settings the host inherits from defaults. Validation is split:
 * ValidateInputModel rejects the automatic-broker switch when it is on together with an explicit
 * broker, and UpdateObject repeats that check by parameter name. Breaking the rules for user
 * profile disk paths or restricted users throws rather than being ignored. The command class only
 * binds this model to RDSHost objects.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Management.Automation;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Core;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.Interfaces;
using RASAdminEngine.Core.OutputModels.UserProfile;
using RASAdminEngine.Core.Parsing;
using Newtonsoft.Json;
using RASAdminEngine.Core.CodeEmission;

namespace RASAdminEngine.Processes.RDSProc
{
    /// <summary>
    /// The host is picked in one of three ways (Server with an optional SiteId, Id, or a piped
    /// InputObject); the other properties are optional, and a null nullable setting is left
    /// unchanged by UpdateObject.
    /// </summary>
    public class SetRDSHostProcModel : ListObjInputModel<RDSHost>
    {
        /// <summary>
        /// The name of the server that this item is for. Formatted X.FQDN, e.g., w1.foo.net.
        /// </summary>
        [Parameter(ParameterSetName = "Server", Mandatory = true, Position = 0)]
        [ValidateServer]
        [RASOptions(ObjectSelector = true, AlternativeNameFor = "NewServer")]
        public string Server
        {
            // Server has no field of its own and reads and writes the inherited m_Name field.
            get { return m_Name; }
            set { m_Name = value; }
        }

        [Parameter(ParameterSetName = "Server", Mandatory = false, Position = 1)]
        [Core.Attributes.ValidateRange]
        [RASOptions(ObjectSelector = true)]
        public uint SiteId
        {
            get { return m_SiteId; }
            set { m_SiteId = value; }
        }

        [Parameter(ParameterSetName = "Id", Mandatory = true, Position = 0)]
        [Core.Attributes.ValidateRange]
        [RASOptions(ObjectSelector = true)]
        public uint Id
        {
            get { return m_Id; }
            set { m_Id = value; }
        }

        [Parameter(ParameterSetName = "InputObject", Mandatory = true, ValueFromPipeline = true, Position = 0)]
        [RASOptions(ObjectSelector = true)]
        public RDSHost InputObject
        {
            // The getter casts the inherited m_InputObject back to RDSHost.
            get { return (RDSHost)m_InputObject; }
            set { m_InputObject = value; }
        }

        /// <summary>
        /// Null leaves the host's Enabled flag as it is; true or false is copied over.
        /// </summary>
        [Parameter(Mandatory = false)]
        public bool? Enabled { get; set; }

        /// <summary>
        /// Renames the host; UpdateObject also moves DirectAddress along when it equalled the old
        /// name.
        /// </summary>
        [Parameter(Mandatory = false)]
        [Core.Attributes.ValidateLength]
        public string NewServer { get; set; }

        [Parameter(Mandatory = false)]
        [ValidateDescription]
        public string Description { get; set; }

        /// <summary>
        /// Applied after NewServer in UpdateObject, so an explicit address here wins over the one
        /// NewServer carried along.
        /// </summary>
        [Parameter(Mandatory = false)]
        [ValidateAddress]
        public string DirectAddress { get; set; }

        /// <summary>
        /// Setting an Inherit flag to true makes UpdateObject warn whenever settings of the
        /// matching group change in the same call.
        /// </summary>
        [Parameter(Mandatory = false)]
        public bool? InheritDefaultAgentSettings { get; set; }

        [Parameter(Mandatory = false)]
        public bool? InheritDefaultPrinterSettings { get; set; }

        [Parameter(Mandatory = false)]
        public bool? InheritDefaultUserProfileSettings { get; set; }

        [Parameter(Mandatory = false)]
        public bool? InheritDefaultDesktopAccessSettings { get; set; }

        [Parameter(Mandatory = false)]
        public bool? InheritDefaultOptimizationSettings { get; set; }

        [Parameter(Mandatory = false)]
        public bool? InheritDefaultAppPackageSettings { get; set; }

        /// <summary>
        /// Port is limited to 1 to 65535 and counts as a session setting.
        /// </summary>
        [Parameter(Mandatory = false)]
        [Core.Attributes.ValidateRange(1, 65535)]
        public uint? Port { get; set; }

        /// <summary>
        /// MaxSessions is limited to 1 to 1000 and counts as a session setting.
        /// </summary>
        [Parameter(Mandatory = false)]
        [Core.Attributes.ValidateRange(1, 1000)]
        public uint? MaxSessions { get; set; }

        [Parameter(Mandatory = false)]
        [Core.Attributes.ValidateRange(20, 1641600, 0)]
        public uint? DisconnectActiveSessionAfter
        {
            get;
            set;
        }

        [Parameter(Mandatory = false)]
        [Core.Attributes.ValidateRange(20, 1641600, 0, 1)]
        public uint? LogoffDisconnectedSessionAfter
        {
            get;
            set;
        }

        [Parameter(Mandatory = false)]
        public AllowURLAndMailRedirection? AllowURLAndMailRedirection
        {
            get;
            set;
        }

        [Parameter(Mandatory = false)]
        public bool? SupportShellURLNamespaceObjects { get; set; }

        [Parameter(Mandatory = false)]
        public bool? AllowRemoteExec { get; set; }

        [Parameter(Mandatory = false)]
        public bool? EnableAppMonitoring { get; set; }

        [Parameter(Mandatory = false)]
        public bool? UseRemoteApps { get; set; }

        [Parameter(Mandatory = false)]
        public FileTransferControlMode? FileTransferMode { get; set; }
        /// <summary>
        /// An empty string is ignored the same as null, so this parameter cannot clear an existing
        /// location.
        /// </summary>
        [Parameter(Mandatory = false)]
        public string FileTransferLocation { get; set; }
        [Parameter(Mandatory = false)]
        public bool? FileTransferLockLocation { get; set; }
        [Parameter(Mandatory = false)]
        public bool? FileTransferSuppressPromptForUploadFiles { get; set; }
        [Parameter(Mandatory = false)]
        public FileTransferExistingFileMode? FileTransferExistingFileMode { get; set; }
        [Parameter(Mandatory = false)]
        public bool? FileTransferAutoCloseWindow { get; set; }

        [Parameter(Mandatory = false)]
        public DragAndDropModeValue? DragAndDropMode { get; set; }

        [Parameter(Mandatory = false)]
        public ManageRDPTransportProtocol? ManageRDPTransportProtocol
        {
            get;
            set;
        }

        [Parameter(Mandatory = false)]
        public bool? EnablePrinting { get; set; }

        [Parameter(Mandatory = false)]
        public bool? EnableTWAIN { get; set; }

        [Parameter(Mandatory = false)]
        public bool? EnableWIA { get; set; }

        [Parameter(Mandatory = false)]
        public PrnNameFormat? PrinterNameFormat { get; set; }

        [Parameter(Mandatory = false)]
        public bool? RemoveClientNameFromPrinterName { get; set; }

        [Parameter(Mandatory = false)]
        public bool? RemoveSessionNumberFromPrinterName { get; set; }

        /// <summary>
        /// When on, UpdateObject writes 0 as the preferred broker ID; it cannot be combined with
        /// PreferredConnectionBrokerObj or PreferredConnectionBrokerId. The old name
        /// AutoPreferredBroker is kept for API version 4.
        /// </summary>
        [Parameter(Mandatory = false)]
        [JsonConverter(typeof(SwitchParameterConverter))]
        [ParamAlias("AutoPreferredBroker", RASAdminEngine.Core.Interfaces.APIVersion.v4)]
        public SwitchParameter AutoPreferredConnectionBroker
        {
            get;
            set;
        }

        /// <summary>
        /// Only the object's Id is used, as the preferred broker ID.
        /// </summary>
        [Parameter(Mandatory = false)]
        [RASOptions(HiddenInREST = true)]
        [ParamAlias("PreferredBrokerObj", RASAdminEngine.Core.Interfaces.APIVersion.v4)]
        public ConnectionBroker PreferredConnectionBrokerObj
        {
            get;
            set;
        }

        /// <summary>
        /// If both this and PreferredConnectionBrokerObj are given, this ID is applied last and
        /// wins.
        /// </summary>
        [Parameter(Mandatory = false)]
        [ParamAlias("PreferredBrokerId", RASAdminEngine.Core.Interfaces.APIVersion.v4)]
        public uint? PreferredConnectionBrokerId
        {
            get;
            set;
        }

        [Parameter(Mandatory = false)]
        public bool? EnableDriveRedirectionCache
        {
            get;
            set;
        }

        [Parameter(Mandatory = false)]
        public bool? EnableZOrder
        {
            get;
            set;
        }

        [Parameter(Mandatory = false)]
        public UserProfileTech? Technology
        {
            get;
            set;
        }

        /// <summary>
        /// UPDMode decides which user profile disk details are accepted: they are applied only when
        /// the host's mode ends up Enabled, and otherwise any of them throws.
        /// </summary>
        [Parameter(Mandatory = false)]
        public UPDMode? UPDMode
        {
            get;
            set;
        }

        /// <summary>
        /// Accepted only when the host's UPD mode is Enabled after this update.
        /// </summary>
        [Parameter(Mandatory = false)]
        public UPDRoamingMode? UPDRoamingMode
        {
            get;
            set;
        }

        /// <summary>
        /// Limited to 255 characters; an empty string is ignored like null, so the path cannot be
        /// cleared here.
        /// </summary>
        [Parameter(Mandatory = false)]
        [Core.Attributes.ValidateLength(0, 255)]
        public string UPDiskPath
        {
            get;
            set;
        }

        [Parameter(Mandatory = false)]
        [Core.Attributes.ValidateRange(1, 9999)]
        public uint? MaxUserProfileDiskSizeGB
        {
            get;
            set;
        }

        /// <summary>
        /// Accepted only in Include roaming mode; a null or empty array leaves the host's list
        /// unchanged.
        /// </summary>
        [Parameter(Mandatory = false)]
        public string[] IncludeFolderPath
        {
            get;
            set;
        }

        [Parameter(Mandatory = false)]
        public string[] IncludeFilePath
        {
            get;
            set;
        }

        /// <summary>
        /// Accepted in any roaming mode other than Include; a null or empty array leaves the host's
        /// list unchanged.
        /// </summary>
        [Parameter(Mandatory = false)]
        public string[] ExcludeFolderPath
        {
            get;
            set;
        }

        [Parameter(Mandatory = false)]
        public string[] ExcludeFilePath
        {
            get;
            set;
        }

        [Parameter(Mandatory = false)]
        public bool? RestrictDesktopAccess
        {
            get;
            set;
        }

        /// <summary>
        /// Needs RestrictDesktopAccess to be true on the host after this update, or UpdateObject
        /// throws; an empty array is ignored, so the list cannot be cleared here.
        /// </summary>
        [Parameter(Mandatory = false)]
        public string[] RestrictedUsers
        {
            get;
            set;
        }

        /// <summary>
        /// Changes model in place and returns true on every path that does not throw; invalid
        /// combinations throw RASOperationException. A null model is skipped and still returns
        /// true. The four flags record which groups changed, for the warnings at the end.
        /// </summary>
        public override bool UpdateObject(RDSHost model)
        {
            bool bUpdateSessionSetting = false;
            bool bUpdatePrinterSetting = false;
            bool bUpdateUPD = false;
            bool bUpdateDesktopSetting = false;

            if (model != null)
            {
                if (this.Enabled != null)
                    model.Enabled = this.Enabled.GetValueOrDefault();


                // Example: with Server and DirectAddress both w1.foo.net, NewServer w2.foo.net
                // moves both; with DirectAddress gw.foo.net, only Server changes.
                if (this.NewServer != null)
                {
                    // make sure that we only update DirectAddress if it's the same with Server.
                    // this condition check is needed if Server is specified and DirectAddress is not specified both - otherwise we want NewServer to have no effect on DirectAddress
                    if (model.Server == model.DirectAddress)
                        model.DirectAddress = NewServer;

                    // Server is overwritten only after the comparison above, which needs the old
                    // name.
                    model.Server = NewServer;
                }

                if(this.DirectAddress != null)
                    model.DirectAddress = this.DirectAddress;

                if (this.Description != null)
                    model.Description = this.Description;

                #region RDS Default Agent Settings
                // The Inherit flags raise no group flag themselves, but the warnings at the end
                // read these updated values.
                if (this.InheritDefaultAgentSettings != null)
                    model.InheritDefaultAgentSettings = this.InheritDefaultAgentSettings.GetValueOrDefault();

                if (this.InheritDefaultPrinterSettings != null)
                    model.InheritDefaultPrinterSettings = this.InheritDefaultPrinterSettings.GetValueOrDefault();

                if (this.InheritDefaultUserProfileSettings != null)
                    model.InheritDefaultUserProfileSettings = this.InheritDefaultUserProfileSettings.GetValueOrDefault();

                if (this.InheritDefaultDesktopAccessSettings != null)
                    model.InheritDefaultDesktopAccessSettings = this.InheritDefaultDesktopAccessSettings.GetValueOrDefault();

                if (this.InheritDefaultOptimizationSettings != null)
                    model.InheritDefaultOptimizationSettings = this.InheritDefaultOptimizationSettings.GetValueOrDefault();

                if (this.InheritDefaultAppPackageSettings != null)
                    model.InheritDefaultAppPackageSettings = this.InheritDefaultAppPackageSettings.GetValueOrDefault();

                // Each session setting from here down to EnableZOrder raises
                // bUpdateSessionSetting, which feeds the agent-settings warning.
                if (this.Port != null)
                {
                    model.Port = this.Port.GetValueOrDefault();
                    bUpdateSessionSetting = true;
                }

                if (this.MaxSessions != null)
                {
                    model.MaxSessions = this.MaxSessions.GetValueOrDefault();
                    bUpdateSessionSetting = true;
                }

                if (this.DisconnectActiveSessionAfter != null)
                {
                    model.DisconnectActiveSessionAfter = this.DisconnectActiveSessionAfter.GetValueOrDefault();
                    bUpdateSessionSetting = true;
                }

                if (this.LogoffDisconnectedSessionAfter != null)
                {
                    model.LogoffDisconnectedSessionAfter = this.LogoffDisconnectedSessionAfter.GetValueOrDefault();
                    bUpdateSessionSetting = true;
                }

                if (this.AllowURLAndMailRedirection != null)
                {
                    model.AllowURLAndMailRedirection = this.AllowURLAndMailRedirection.GetValueOrDefault();
                    bUpdateSessionSetting = true;
                }

                if (this.SupportShellURLNamespaceObjects != null)
                {
                    model.SupportShellURLNamespaceObjects = this.SupportShellURLNamespaceObjects.GetValueOrDefault();
                    bUpdateSessionSetting = true;
                }

                if (this.AllowRemoteExec != null)
                {
                    model.AllowRemoteExec = this.AllowRemoteExec.GetValueOrDefault();
                    bUpdateSessionSetting = true;
                }

                if (this.EnableAppMonitoring != null)
                {
                    model.EnableAppMonitoring = this.EnableAppMonitoring.GetValueOrDefault();
                    bUpdateSessionSetting = true;
                }

                if (this.UseRemoteApps != null)
                {
                    model.UseRemoteApps = this.UseRemoteApps.GetValueOrDefault();
                    bUpdateSessionSetting = true;
                }

                if (this.FileTransferMode != null)
                {
                    model.FileTransferMode = this.FileTransferMode.GetValueOrDefault();
                    bUpdateSessionSetting = true;
                }

                // IsNullOrEmpty is used instead of a null check, so an empty location counts as
                // not supplied.
                if (!string.IsNullOrEmpty(this.FileTransferLocation))
                {
                    model.FileTransferLocation = this.FileTransferLocation;
                    bUpdateSessionSetting = true;
                }

                if (this.FileTransferLockLocation != null)
                {
                    model.FileTransferLockLocation = this.FileTransferLockLocation.GetValueOrDefault();
                    bUpdateSessionSetting = true;
                }

                if (this.FileTransferSuppressPromptForUploadFiles != null)
                {
                    model.FileTransferSuppressPromptForUploadFiles = this.FileTransferSuppressPromptForUploadFiles.GetValueOrDefault();
                    bUpdateSessionSetting = true;
                }

                if (this.FileTransferExistingFileMode != null)
                {
                    model.FileTransferExistingFileMode = this.FileTransferExistingFileMode.GetValueOrDefault();
                    bUpdateSessionSetting = true;
                }

                if (this.FileTransferAutoCloseWindow != null)
                {
                    model.FileTransferAutoCloseWindow = this.FileTransferAutoCloseWindow.GetValueOrDefault();
                    bUpdateSessionSetting = true;
                }

                if (this.DragAndDropMode != null)
                {
                    model.DragAndDropMode = this.DragAndDropMode.GetValueOrDefault();
                    bUpdateSessionSetting = true;
                }

                if (this.ManageRDPTransportProtocol != null)
                {
                    model.ManageRDPTransportProtocol = this.ManageRDPTransportProtocol.GetValueOrDefault();
                    bUpdateSessionSetting = true;
                }

                // Checks by name whether the switch was passed at all, so
                // -AutoPreferredConnectionBroker:$false next to a broker object or ID still throws
                // here, while ValidateInputModel only catches the switch when it is on.
                if (this.BoundParameters.Contains("AutoPreferredConnectionBroker"))
                {
                    if (this.BoundParameters.Contains("PreferredConnectionBrokerObj") || this.BoundParameters.Contains("PreferredConnectionBrokerId"))
                        throw new RASOperationException(ErrorCode.AdminEngine_InvalidData, ResourceName.IDS_CANNOT_SPECIFY_BOTH_SAME_TIME);
                }

                // The switch converts to its on/off state, so only a switch that is on resets the
                // broker ID to 0.
                if (this.AutoPreferredConnectionBroker != false)
                {
                    model.PreferredConnectionBrokerId = 0;
                    bUpdateSessionSetting = true;
                }

                // The object and ID branches below do not exclude each other: with an object whose
                // Id is 4 and PreferredConnectionBrokerId 9, the host ends with 9.
                if (this.PreferredConnectionBrokerObj != null)
                {
                    model.PreferredConnectionBrokerId = this.PreferredConnectionBrokerObj.Id;
                    bUpdateSessionSetting = true;
                }

                if (this.PreferredConnectionBrokerId != null)
                {
                    model.PreferredConnectionBrokerId = (uint)this.PreferredConnectionBrokerId;
                    bUpdateSessionSetting = true;
                }

                if (this.EnableDriveRedirectionCache != null)
                {
                    model.EnableDriveRedirectionCache = this.EnableDriveRedirectionCache.GetValueOrDefault();
                    bUpdateSessionSetting = true;
                }

                if (this.EnableZOrder != null)
                {
                    model.EnableZOrder = this.EnableZOrder.GetValueOrDefault();
                    bUpdateSessionSetting = true;
                }

                // Printing and scanning settings raise bUpdatePrinterSetting, which feeds the
                // printer warning.
                if (this.EnablePrinting != null)
                {
                    model.EnablePrinting = this.EnablePrinting.GetValueOrDefault();
                    bUpdatePrinterSetting = true;
                }

                if (this.EnableTWAIN != null)
                {
                    model.EnableTWAIN = this.EnableTWAIN.GetValueOrDefault();
                    bUpdatePrinterSetting = true;
                }

                if (this.EnableWIA != null)
                {
                    model.EnableWIA = this.EnableWIA.GetValueOrDefault();
                    bUpdatePrinterSetting = true;
                }

                if (this.PrinterNameFormat != null)
                {
                    model.PrinterNameFormat = this.PrinterNameFormat.GetValueOrDefault();
                    bUpdatePrinterSetting = true;
                }

                if (this.RemoveSessionNumberFromPrinterName != null)
                {
                    model.RemoveSessionNumberFromPrinterName = this.RemoveSessionNumberFromPrinterName.GetValueOrDefault();
                    bUpdatePrinterSetting = true;
                }

                if (this.RemoveClientNameFromPrinterName != null)
                {
                    model.RemoveClientNameFromPrinterName = this.RemoveClientNameFromPrinterName.GetValueOrDefault();
                    bUpdatePrinterSetting = true;
                }

                // Technology and UPDMode are applied before the mode test below, so enabling UPD
                // and setting its details can happen in one call.
                if (this.Technology != null)
                {
                    model.Technology = this.Technology.GetValueOrDefault();
                    bUpdateUPD = true;
                }

                if (this.UPDMode != null)
                {
                    model.UPDMode = this.UPDMode.GetValueOrDefault();
                    bUpdateUPD = true;
                }

                // Tests the host's mode after the update: if the host is already Enabled, details
                // are accepted without UPDMode, and if this call sets it to Disabled, any details
                // throw.
                if (model.UPDMode == Core.OutputModels.UPDMode.Enabled)
                {
                    if (this.UPDRoamingMode != null)
                    {
                        model.RoamingMode = this.UPDRoamingMode.GetValueOrDefault();
                        bUpdateUPD = true;
                    }

                    if (!string.IsNullOrEmpty(this.UPDiskPath))
                    {
                        model.DiskPath = this.UPDiskPath;
                        bUpdateUPD = true;
                    }

                    if (this.MaxUserProfileDiskSizeGB != null)
                    {
                        model.MaxUserProfileDiskSizeGB = this.MaxUserProfileDiskSizeGB.GetValueOrDefault();
                        bUpdateUPD = true;
                    }

                    // Roaming mode is read from the model after the update above. Each run of
                    // either branch empties the other mode's two lists, even when no paths were
                    // given and without raising bUpdateUPD.
                    if (model.RoamingMode == Core.OutputModels.UPDRoamingMode.Include)
                    {
                        // A null array makes the ?. comparison false, so only non-empty exclude
                        // lists cause the error.
                        if ((this.ExcludeFilePath?.Length > 0) || (this.ExcludeFolderPath?.Length > 0))
                        {
                            throw new RASOperationExceptionWithParams(ErrorCode.AdminEngine_InvalidData, ResourceName.IDS_CANNOT_UPDATE_UDP_EXCLUDE_PATHS, model.RoamingMode);
                        }
                        if (this.IncludeFilePath?.Length > 0)
                        {
                            model.IncludeFilePath = this.IncludeFilePath.ToList();
                            bUpdateUPD = true;
                        }
                        if (this.IncludeFolderPath?.Length > 0)
                        {
                            model.IncludeFolderPath = this.IncludeFolderPath.ToList();
                            bUpdateUPD = true;
                        }
                        // Empty the exclude path
                        model.ExcludeFilePath = new List<String>();
                        model.ExcludeFolderPath = new List<String>();
                    }
                    else
                    {
                        // This branch covers every roaming mode other than Include and rejects
                        // include paths there.
                        if ((this.IncludeFilePath?.Length > 0) || (this.IncludeFolderPath?.Length > 0))
                        {
                            throw new RASOperationExceptionWithParams(ErrorCode.AdminEngine_InvalidData, ResourceName.IDS_CANNOT_UPDATE_UDP_PATHS, model.RoamingMode);
                        }
                        if (this.ExcludeFilePath?.Length > 0)
                        {
                            model.ExcludeFilePath = this.ExcludeFilePath.ToList();
                            bUpdateUPD = true;
                        }
                        if (this.ExcludeFolderPath?.Length > 0)
                        {
                            model.ExcludeFolderPath = this.ExcludeFolderPath.ToList();
                            bUpdateUPD = true;
                        }
                        // Empty the include path
                        model.IncludeFilePath = new List<String>();
                        model.IncludeFolderPath = new List<String>();
                    }
                }
                else
                {
                    // UPD is disabled. Check for invalid setting
                    if ((this.UPDRoamingMode != null) || !string.IsNullOrEmpty(this.UPDiskPath) ||
                        (this.MaxUserProfileDiskSizeGB != null) ||
                        (this.IncludeFilePath?.Length > 0) ||
                        (this.IncludeFolderPath?.Length > 0) ||
                        (this.ExcludeFilePath?.Length > 0) ||
                        (this.ExcludeFolderPath?.Length > 0))
                    {
                        // Any user profile disk detail with UPD not Enabled is an error, not a
                        // silent skip; the host's current mode is passed into the message.
                        throw new RASOperationExceptionWithParams(ErrorCode.AdminEngine_InvalidData, ResourceName.IDS_CANNOT_UPDATE_UDP_SETTINGS, model.UPDMode);;
                    }
                }

                // The desktop access group raises bUpdateDesktopSetting, which feeds the desktop
                // access warning.
                if (this.RestrictDesktopAccess != null)
                {
                    model.RestrictDesktopAccess = this.RestrictDesktopAccess.GetValueOrDefault();
                    bUpdateDesktopSetting = true;
                }

                if (this.RestrictedUsers != null && this.RestrictedUsers.Length > 0)
                {
                    // Reads the host value after the step above, so passing RestrictDesktopAccess
                    // true together with users works, while an unchanged false throws.
                    if (!model.RestrictDesktopAccess)
                        throw new RASOperationException(ErrorCode.AdminEngine_InvalidData, ResourceName.IDS_CANNOT_UPDATE_RESTRICTED_USERS_LIST);

                    model.RestrictedUsers = this.RestrictedUsers.ToList();
                    bUpdateDesktopSetting = true;
                }

                // The current session is fetched through the parent process's context, and is used
                // only to log the warnings below.
                ParentProcess.GetContext().GetSession(out IRemoteSettings currentSession);

                // The warnings compare the groups changed against the host's Inherit flags after
                // the update, so passing InheritDefaultAgentSettings false together with Port
                // gives no warning, while Port alone on a host that inherits gives one.
                if (bUpdateSessionSetting && model.InheritDefaultAgentSettings)
                    currentSession.Log("Some properties are not used since their value is inherited from RDS default agent settings", LogLevel.Warning);

                if (bUpdatePrinterSetting && model.InheritDefaultPrinterSettings)
                    currentSession.Log("Some properties are not used since their value is inherited from RDS default printer settings", LogLevel.Warning);

                if (bUpdateUPD && model.InheritDefaultUserProfileSettings)
                    currentSession.Log("Some properties are not used since their value is inherited from RDS default User Profile settings", LogLevel.Warning);

                if (bUpdateDesktopSetting && model.InheritDefaultDesktopAccessSettings)
                    currentSession.Log("Some properties are not used since their value is inherited from RDS default Desktop Access settings", LogLevel.Warning);
                #endregion
            }

            // Reaching this point means every supplied value has been applied.
            return true;
        }

        /// <summary>
        /// Rejects the automatic-broker switch when it is on together with an explicit broker
        /// object or ID, then defers to the base validation. A switch that was passed as off gets
        /// past here and is caught in UpdateObject.
        /// </summary>
        public override bool ValidateInputModel()
        {
            if (this.AutoPreferredConnectionBroker != false && ((PreferredConnectionBrokerObj != null) || PreferredConnectionBrokerId != null))
                throw new RASOperationException(ErrorCode.AdminEngine_InvalidData, ResourceName.IDS_CANNOT_UPDATE_CONNECTION_BROKER);

            return base.ValidateInputModel();
        }
    }

    /// <summary>
    /// Pairs the Set verb for RDSHost with this class and SetRDSHostProcModel for API version 5.
    /// </summary>
    [SignalRCommand(Verb.Set, RASObject.RDSHost, typeof(SetRDSHostProc), typeof(SetRDSHostProcModel), RASAdminEngine.Core.Interfaces.APIVersion.v5)]
    public class SetRDSHostProc : SetListObjProc<SetRDSHostProcModel, RDSHost>
    {
        /// <summary>
        /// Matches the "Server" parameter set name used on the model's Server and SiteId
        /// properties.
        /// </summary>
        public const string ParameterSet_Server = "Server";
        public SetRDSHostProc(Core.Context context) : base (context, RASObject.RDSHost)
        {

        }
    }
}
