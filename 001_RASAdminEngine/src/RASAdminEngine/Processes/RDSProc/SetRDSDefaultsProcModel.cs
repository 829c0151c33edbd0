/*
 * Holds the optional parameters for changing a site's RDS default settings and applies them to a
 * fetched RDSDefaultSiteSettings object. Validate rejects a call that supplies no setting.
 * UpdateObject copies each supplied value into the agent, printer, user profile disk or desktop
 * access part of the model and enforces the rules between fields, such as which UPD path lists the
 * roaming mode allows. It then saves for SiteId, and on any error it unlocks the defaults and
 * rethrows a wrapped exception.
 */
using System;
using Newtonsoft.Json;
using RASAdminEngine.Core;
using System.Collections.Generic;
using System.Linq;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Exceptions;
using System.Management.Automation;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Core.Process;

namespace RASAdminEngine.Processes.RDSProc
{
    public class SetRDSDefaultsProcModel : BaseInputModel<RDSDefaultSiteSettings>
    {
        /// <summary>
        /// Not nullable, so it is 0 when omitted; this value goes to both the save call and the
        /// unlock calls.
        /// </summary>
        [Parameter(Mandatory = false)]
        [HiddenInREST]
        public uint SiteId { get; set; }

        [Parameter(Mandatory = false)]
        [ValidateRange(1, 65535)]
        public uint? Port { get; set; }

        [Parameter(Mandatory = false)]
        [ValidateRange(1, 1000)]
        public uint? MaxSessions { get; set; }

        /// <summary>
        /// Unlike Port and MaxSessions, this range starts at 0, so 0 is accepted.
        /// </summary>
        [Parameter(Mandatory = false)]
        [ValidateRange(0, 1641600)]
        public uint? SessionTimeout { get; set; }

        [Parameter(Mandatory = false)]
        [ValidateRange(0, 1641600)]
        public uint? SessionLogoffTimeout { get; set; }

        [Parameter(Mandatory = false)]
        public AllowURLAndMailRedirection? AllowURLAndMailRedirection { get; set; }

        [Parameter(Mandatory = false)]
        public bool? SupportShellURLNamespaceObjects { get; set; }

        /// <summary>
        /// The preferred PA can be set in three ways: this switch, a PA object, or its id.
        /// UpdateObject folds them all into PreferredPAId.
        /// </summary>
        [Parameter(Mandatory = false)]
        public SwitchParameter AutoPreferredPA { get; set; }
        [Parameter(Mandatory = false)]
        [HiddenInREST]
        public PA PreferredPAObj { get; set; }
        [Parameter(Mandatory = false)]
        public uint? PreferredPAId { get; set; }

        [Parameter(Mandatory = false)]
        public bool? AllowRemoteExec { get; set; }

        [Parameter(Mandatory = false)]
        public bool? EnableAppMonitoring { get; set; }

        [Parameter(Mandatory = false)]
        public bool? UseRemoteApps { get; set; }

        [Parameter(Mandatory = false)]
        public bool? AllowFileTransfer { get; set; }
        
        /// <summary>
        /// Obsolete and hidden; when given, UpdateObject maps it onto the lowest bit of
        /// DragAndDropMode.
        /// </summary>
        [Parameter(Mandatory = false,DontShow = true)]
        [Obsolete("Use -DragAndDropMode instead")]
        [Rest(DontShow = true)]
        public bool? AllowDragAndDrop{ get; set; }

        [Parameter(Mandatory = false)]
        public DragAndDropModeValues? DragAndDropMode { get; set; }

        [Parameter(Mandatory = false)]
        public PrnNameFormat? PrinterNameFormat { get; set; }

        [Parameter(Mandatory = false)]
        public bool? RemoveClientNameFromPrinterName { get; set; }

        [Parameter(Mandatory = false)]
        public bool? RemoveSessionNumberFromPrinterName { get; set; }

        [Parameter(Mandatory = false)]
        public UPDMode? UPDMode { get; set; }

        [Parameter(Mandatory = false)]
        public UPDRoamingMode? UPDRoamingMode { get; set; }

        /// <summary>
        /// A length of 0 is allowed, but UpdateObject ignores an empty path.
        /// </summary>
        [Parameter(Mandatory = false)]
        [ValidateLength(0, 255)]
        public string UPDiskPath { get; set; }

        [Parameter(Mandatory = false)]
        [ValidateRange(1, 9999)]
        public uint? MaxUserProfileDiskSizeGB { get; set; }

        /// <summary>
        /// The four path lists replace the stored lists wholesale; which pair is allowed depends on
        /// the UPD roaming mode.
        /// </summary>
        [Parameter(Mandatory = false)]
        public string[] IncludeFolderPath { get; set; }

        [Parameter(Mandatory = false)]
        public string[] IncludeFilePath { get; set; }

        [Parameter(Mandatory = false)]
        public string[] ExcludeFolderPath { get; set; }

        [Parameter(Mandatory = false)]
        public string[] ExcludeFilePath { get; set; }

        [Parameter(Mandatory = false)]
        public bool? RestrictDesktopAccess { get; set; }

        [Parameter(Mandatory = false)]
        public String[] RestrictedUsers { get; set; }

        /// <summary>
        /// Every parameter here belongs to all parameter sets.
        /// </summary>
        public override string DefaultParameterSetName()
        {
            return AllParameterSets;
        }
            
        /// <summary>
        /// Applies each supplied value onto the fetched model, enforces the rules between fields,
        /// then saves. Values that later checks read, such as UPDMode, UPDRoamingMode and
        /// RestrictDesktopAccess, are written before those checks, so the order of steps matters.
        /// </summary>
        public override bool UpdateObject(RDSDefaultSiteSettings model)
        {
            IRemoteSettings  currentsession;
            // The model is not a process, so it gets the session from its parent process's context
            // and builds its own helper.
            ParentProcess.GetContext().GetSession(out currentsession);
            var ListsProcessHelper = new ListsProcessHelper((CRemoteSettings)currentsession);

            try
            {
                // Each setting is written only when supplied; omitted ones keep the value fetched
                // from the site.
                if(Port.HasValue)
                    model.GetDefAgentSettings().Port = (uint)Port.GetValueOrDefault();

                if(MaxSessions.HasValue)
                    model.GetDefAgentSettings().MaxSessions = (uint)MaxSessions.GetValueOrDefault();

                if(SessionTimeout.HasValue)
                    model.GetDefAgentSettings().SessionTimeout = (uint)SessionTimeout.GetValueOrDefault();

                if(SessionLogoffTimeout.HasValue)
                    model.GetDefAgentSettings().SessionLogoffTimeout = (uint)SessionLogoffTimeout.GetValueOrDefault();

                if(AllowURLAndMailRedirection.HasValue)
                    model.GetDefAgentSettings().AllowURLAndMailRedirection = (AllowURLAndMailRedirection)AllowURLAndMailRedirection.GetValueOrDefault();

                if(SupportShellURLNamespaceObjects.HasValue)
                    model.GetDefAgentSettings().SupportShellURLNamespaceObjects = (bool)SupportShellURLNamespaceObjects.GetValueOrDefault();

                // Tests whether the parameters were bound rather than their values, so naming the
                // switch together with either PA parameter throws.
                if (BoundParameters.Contains("AutoPreferredPA") &&
                    (BoundParameters.Contains("PreferredPAObj") || BoundParameters.Contains("PreferredPAId")))
                    throw new RASOperationException("Cannot specify AutoPreferredPA and PreferredPAObj at the same time.",
                        RASErrorCategory.InvalidOperation);

                // The switch is stored as PreferredPAId 0. A PA object is applied next, so it wins
                // over a plain id: an object with Id 4 plus PreferredPAId 9 writes 4.
                if ((bool)AutoPreferredPA)
                    PreferredPAId = 0;

                if (PreferredPAObj != null)
                    PreferredPAId = PreferredPAObj.Id;
                
                if(PreferredPAId.HasValue)
                    model.GetDefAgentSettings().PreferredPAId = (uint)PreferredPAId.GetValueOrDefault();

                if(AllowRemoteExec.HasValue)
                    model.GetDefAgentSettings().AllowRemoteExec = (bool)AllowRemoteExec.GetValueOrDefault();

                if(EnableAppMonitoring.HasValue)
                    model.GetDefAgentSettings().EnableAppMonitoring = (bool)EnableAppMonitoring.GetValueOrDefault();
                
                if(UseRemoteApps.HasValue)
                    model.GetDefAgentSettings().UseRemoteApps = (bool)UseRemoteApps.GetValueOrDefault();

                if (AllowFileTransfer.HasValue)
                    model.GetDefAgentSettings().AllowFileTransfer = (bool)AllowFileTransfer.GetValueOrDefault();
                
                // Maps the legacy flag onto the lowest bit of the current mode and keeps the other
                // bits: mode 2 with true gives 2|1 = 3, and mode 3 with false gives 3 & ~1 = 2.
                if (AllowDragAndDrop.HasValue)
                    model.GetDefAgentSettings().DragAndDropMode = (DragAndDropModeValues)
                        (AllowDragAndDrop.GetValueOrDefault()?((uint) model.GetDefAgentSettings().DragAndDropMode | 1): 
                        ((uint)model.GetDefAgentSettings().DragAndDropMode & ~1));

                // Applied after the legacy flag, so DragAndDropMode wins when both are given.
                if(DragAndDropMode.HasValue)
                    model.GetDefAgentSettings().DragAndDropMode = (DragAndDropModeValues)DragAndDropMode.GetValueOrDefault();

                if(PrinterNameFormat.HasValue)
                    model.GetDefPrinterSettings().PrinterNameFormat = (PrnNameFormat)PrinterNameFormat.GetValueOrDefault();

                if(RemoveSessionNumberFromPrinterName.HasValue)
                    model.GetDefPrinterSettings().RemoveSessionNumberFromPrinterName = (bool)RemoveSessionNumberFromPrinterName.GetValueOrDefault();

                if(RemoveClientNameFromPrinterName.HasValue)
                    model.GetDefPrinterSettings().RemoveClientNameFromPrinterName = (bool)RemoveClientNameFromPrinterName.GetValueOrDefault();

                if(UPDMode.HasValue)
                    model.GetDefUPDSettings().UPDMode = (UPDMode)UPDMode.GetValueOrDefault();
                
               

                // Reads the model rather than the parameter, so it sees a UPDMode set just above
                // as well as a mode already enabled on the site. Enabling UPD and setting its
                // paths in one call therefore works.
                if (model.GetDefUPDSettings().UPDMode == RASAdminEngine.Core.OutputModels.UPDMode.Enabled)
                {
                    if(UPDRoamingMode.HasValue)
                        model.GetDefUPDSettings().RoamingMode = (UPDRoamingMode)UPDRoamingMode.GetValueOrDefault();
                    
                    // A null or empty path leaves the stored path unchanged.
                    if(!String.IsNullOrEmpty(UPDiskPath))
                        model.GetDefUPDSettings().DiskPath = UPDiskPath;
                    
                    if(MaxUserProfileDiskSizeGB.HasValue) 
                        model.GetDefUPDSettings().MaxUserProfileDiskSizeGB = (uint)MaxUserProfileDiskSizeGB.GetValueOrDefault();

                    // Compared after the optional roaming mode update, so the new mode decides
                    // which lists are allowed.
                    if (model.GetDefUPDSettings().RoamingMode == RASAdminEngine.Core.OutputModels.UPDRoamingMode.Include)
                    {
                        if ((ExcludeFilePath != null && ExcludeFilePath.Length > 0) ||
                            (ExcludeFolderPath != null && ExcludeFolderPath.Length > 0))
                            throw new RASOperationException("Cannot update UPD exclude paths - UPD roaming mode is set to: " + model.GetDefUPDSettings().RoamingMode, RASErrorCategory.InvalidOperation);

                        if (IncludeFilePath != null && IncludeFilePath.Length > 0)
                            model.GetDefUPDSettings().IncludeFilePath = IncludeFilePath.ToList();
                
                        if (IncludeFolderPath != null && IncludeFolderPath.Length > 0)
                            model.GetDefUPDSettings().IncludeFolderPath = IncludeFolderPath.ToList();

                        // The exclude lists are emptied every time this branch runs, even when no
                        // include paths were supplied.
                        model.GetDefUPDSettings().ExcludeFilePath = new List<string>();
                        model.GetDefUPDSettings().ExcludeFolderPath = new List<string>(); 
                    }
                    else
                    {
                        // Any roaming mode other than Include lands here: include paths are
                        // rejected, and the stored include lists are cleared.
                        if ((IncludeFilePath != null && IncludeFilePath.Length > 0) ||
                            (IncludeFolderPath != null && IncludeFolderPath.Length > 0))
                            throw new RASOperationException("Cannot update UPD include paths - UPD roaming mode is set to: " + model.GetDefUPDSettings().RoamingMode, RASErrorCategory.InvalidOperation);

                        if (ExcludeFilePath != null && ExcludeFilePath.Length > 0)
                            model.GetDefUPDSettings().ExcludeFilePath = ExcludeFilePath.ToList();
                
                        if (ExcludeFolderPath != null && ExcludeFolderPath.Length > 0)
                            model.GetDefUPDSettings().ExcludeFolderPath = ExcludeFolderPath.ToList();

                        model.GetDefUPDSettings().IncludeFilePath = new List<string>();
                        model.GetDefUPDSettings().IncludeFolderPath = new List<string>();
                    }
                }
                else
                {
                    // With UPD not enabled, any UPD sub-setting throws instead of being stored.
                    // Empty arrays and an empty path count as not supplied.
                    if (UPDRoamingMode.HasValue || !String.IsNullOrEmpty(UPDiskPath) || MaxUserProfileDiskSizeGB.HasValue ||
                        (IncludeFilePath != null && IncludeFilePath.Length > 0) ||
                        (IncludeFolderPath != null && IncludeFolderPath.Length > 0) ||
                        (ExcludeFilePath != null && ExcludeFilePath.Length > 0) ||
                        (ExcludeFolderPath != null && ExcludeFolderPath.Length > 0))
                        throw new RASOperationException("Cannot update UPD settings - UPD mode is set to: "+model.GetDefUPDSettings().UPDMode, RASErrorCategory.InvalidOperation);
                }
                
                // Written before the users check, so enabling access restriction and listing users
                // in one call succeeds.
                if(RestrictDesktopAccess.HasValue)
                    model.GetDefDASettings().RestrictDesktopAccess = (bool)RestrictDesktopAccess.GetValueOrDefault();

                if (RestrictedUsers != null && RestrictedUsers.Length > 0)
                {
                    // Checks the resulting flag, which may also be a value already stored for the
                    // site.
                    if(!model.GetDefDASettings().RestrictDesktopAccess)
                         throw new RASOperationException("Cannot update restricted users list - 'RestrictDesktopAccess' is disabled.",RASErrorCategory.InvalidOperation);
                    model.GetDefDASettings().RestrictedUsers = RestrictedUsers.ToList();
                }


                // Saves the updated defaults for SiteId; a failure here also reaches the unlock
                // calls below.
                ListsProcessHelper.SetDefaultListObject(model,SiteId);

                return true;
            }
            catch (RASOperationException me)
            {
                // Unlocks the defaults before rethrowing, keeping the original error category and
                // passing the caught exception as the inner exception.
                ListsProcessHelper.UnlockDefaultListObject(model,SiteId);
                throw new RASOperationException("Error occured", me.ErrorCategory, me);
            }
            catch (Exception e)
            {
                // Any other error is unlocked the same way and wrapped with the InvalidResult
                // category.
                ListsProcessHelper.UnlockDefaultListObject(model,SiteId);
                throw new RASException("Error occured", RASErrorCategory.InvalidResult, e);
            }
        }

        /// <summary>
        /// Throws unless at least one setting parameter is supplied. SiteId alone does not count,
        /// and empty arrays, an empty UPDiskPath and an unset AutoPreferredPA all count as absent.
        /// </summary>
        public override bool Validate()
        {
            if(!UseRemoteApps.HasValue && !AllowFileTransfer.HasValue && !EnableAppMonitoring.HasValue &&
                !AllowRemoteExec.HasValue && !AllowURLAndMailRedirection.HasValue && !SupportShellURLNamespaceObjects.HasValue
                && !AutoPreferredPA && PreferredPAObj == null && !PreferredPAId.HasValue && !SessionLogoffTimeout.HasValue
                && !SessionTimeout.HasValue && !MaxSessions.HasValue && !Port.HasValue && !PrinterNameFormat.HasValue
                && !RemoveClientNameFromPrinterName.HasValue && !RemoveSessionNumberFromPrinterName.HasValue && !UPDMode.HasValue
                && !MaxUserProfileDiskSizeGB.HasValue && (IncludeFolderPath == null || IncludeFolderPath.Length == 0) &&
                (IncludeFilePath == null || IncludeFilePath.Length == 0) && (ExcludeFolderPath == null || ExcludeFolderPath.Length == 0) &&
                (ExcludeFilePath == null || ExcludeFilePath.Length == 0) && !UPDRoamingMode.HasValue && String.IsNullOrEmpty(UPDiskPath) &&
                !RestrictDesktopAccess.HasValue && (RestrictedUsers == null || RestrictedUsers.Length == 0) && !AllowDragAndDrop.HasValue && !DragAndDropMode.HasValue )
            {
                throw new RASOperationException("Missing parameters", RASErrorCategory.InvalidOperation);
            }
            return true;
        }
    }
}
