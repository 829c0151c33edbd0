/*
 * Holds the user portal's gateway overrides and its launch, transfer, CORS and client-detection
 * settings. They are exchanged with XML in one Serialize method that assigns each RASSerialize
 * result back to its property, for both load and save. The CORS domain list is the only
 * collection, and it travels in a single tag.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;

using Microsoft.Win32;
using System.Xml;

using RASSerializeLib;
using RASSerializeLib.Interfaces;

namespace RASAdminEngine.Core.OutputModels.Themes.UserPortal
{
    /// <summary>
    /// Gateway HTML5 theme gateway settings object.
    /// </summary>
    public class ThemeUserPortalGateway : RASAdminEngine.Core.OutputModels.RASBaseGenericObj
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        public ThemeUserPortalGateway()
        {
            // Created here so Serialize gets a non-null list to fill or write, even when no
            // domains are configured.
            AllowedDomainsForCORS = new List<string>();
        }
        
        public bool OverrideGatewaySettings { get; internal set; } = false;

        public LaunchSession LaunchMethod { get; internal set; }

        public bool AllowLaunchMethod { get; internal set; } = false;

        public bool AllowAppsInNewTab { get; internal set; } = false;

        /// <summary>
        /// Used as the console "--output table" format header.
        /// </summary>
        /// <returns>Object name</returns>
        internal override string GetObjectTableDesc()
        {
            // Header text used for table output.
            return "RAS Theme - User Portal - Gateway";
        }

        public bool Pre2000Cred { get; internal set; } = false;

        public bool AllowEmbed { get; internal set; } = false;

        public bool UseAutoKeyboardDetect { get; internal set; } = false;

        public FileTransferControlMode FileTransferMode { get; internal set; }

        public ClipboardDirections ClipboardDirection { get; internal set; }

        public bool AllowCORS { get; internal set; } = false;

        /// <summary>
        /// Kept as a list in memory but stored as a single CORSDomain value.
        /// </summary>
        public List<string> AllowedDomainsForCORS { get; internal set; }

        public uint BrowserCacheTimeInMonths { get; internal set; }

        public bool UseClientIPDetectionService { get; internal set; } = false;

        public string ClientIPPDetectionServiceURL { get; internal set; }

        public DetectClientMode DetectClientMode { get; internal set; }

        public uint ClientDetectionTimeout { get; internal set; }

        /// <summary>
        /// Sends/Retrieves Gateway settings to/from the appropriate XML tag(s).
        /// </summary>
        /// <param name="bLoad">If true, load the settings, otherwise save the settings</param>
        /// <param name="parentNode">XML node containing the settings</param>
        internal override void Serialize(bool bLoad, ref XmlNode parentNode)
        {
            // Several tag names differ from the property names. AllowLaunchMethod uses
            // AllowlaunchMethod with a lower-case l, FileTransferMode uses FTDirection,
            // BrowserCacheTimeInMonths uses BrowserCacheTime and UseClientIPDetectionService uses
            // UseClientIPDetectSvc. The tag strings decide what is read and written.
            OverrideGatewaySettings = RASSerialize.Property<bool>(OverrideGatewaySettings, bLoad, ref parentNode, "OverrideGWSettings", true);
            AllowLaunchMethod = RASSerialize.Property<bool>(AllowLaunchMethod, bLoad, ref parentNode, "AllowlaunchMethod", true);
            LaunchMethod = RASSerialize.Property<LaunchSession>(LaunchMethod, bLoad, ref parentNode, "LaunchMethod", true);
            AllowAppsInNewTab = RASSerialize.Property<bool>(AllowAppsInNewTab, bLoad, ref parentNode, "AllowAppsInNewTab", true);
            Pre2000Cred = RASSerialize.Property<bool>(Pre2000Cred, bLoad, ref parentNode, "Pre2000Cred", true);
            AllowEmbed = RASSerialize.Property<bool>(AllowEmbed, bLoad, ref parentNode, "AllowEmbed", true);
            UseAutoKeyboardDetect = RASSerialize.Property<bool>(UseAutoKeyboardDetect, bLoad, ref parentNode, "UseAutoKeyboardDetect", true);
            FileTransferMode = RASSerialize.Property<FileTransferControlMode>(FileTransferMode, bLoad, ref parentNode, "FTDirection", true);
            ClipboardDirection = RASSerialize.Property<ClipboardDirections>(ClipboardDirection, bLoad, ref parentNode, "ClipboardDirection", true);
            AllowCORS = RASSerialize.Property<bool>(AllowCORS, bLoad, ref parentNode, "AllowCORS", true);
            // CSVList's return value is assigned back to the property, with ';' passed as the
            // separator between domains in the single CORSDomain tag.
            AllowedDomainsForCORS = RASSerialize.CSVList(AllowedDomainsForCORS, bLoad, ref parentNode, "CORSDomain", ';');
            BrowserCacheTimeInMonths = RASSerialize.Property<uint>(BrowserCacheTimeInMonths, bLoad, ref parentNode, "BrowserCacheTime", true);
            UseClientIPDetectionService = RASSerialize.Property<bool>(UseClientIPDetectionService, bLoad, ref parentNode, "UseClientIPDetectSvc", true);
            ClientIPPDetectionServiceURL = RASSerialize.Property<string>(ClientIPPDetectionServiceURL, bLoad, ref parentNode, "ClientIPDetectSvcURL", true);
            // The client detection mode and its timeout use tag names that differ from the
            // property names, so search by the tag string when tracing the XML.
            DetectClientMode = RASSerialize.Property<DetectClientMode>(DetectClientMode, bLoad, ref parentNode, "ParallelsClientDetectMode", true);
            ClientDetectionTimeout = RASSerialize.Property<uint>(ClientDetectionTimeout, bLoad, ref parentNode, "ParallelsClientCommTimeout", true);
        }
    }
}
