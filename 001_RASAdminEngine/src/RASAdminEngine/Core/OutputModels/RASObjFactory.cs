/*
 * Maps enum identifiers to new, empty model instances that the serializer then fills. Most cases
 * return one fixed class. Several enum values share a class that receives the value itself, so one
 * model covers several kinds. Provider, PubGlobal, Licensing, MFA and VDI host pool members
 * instead go through a sub-type resolver, which picks the concrete model from the message via an
 * identifier extractor. Agent status objects can also be chosen from the SrvTypeInt value of an
 * XML node or JSON object. Every method returns null for a value it does not list.
 */
namespace RASAdminEngine.Core.OutputModels
{
    using System.Globalization;
    using System.Xml;
    using Newtonsoft.Json.Linq;
    using RASAdminEngine.Core.OutputModels.AVD;
    using RASAdminEngine.Core.OutputModels.Tenant;
    using RASAdminEngine.Core.OutputModels.UserProfile;
    using RASAdminEngine.Core.OutputModels.Schedule;
    using RASAdminEngine.Core.OutputModels.Template;
    using RASAdminEngine.Core.OutputModels.WinDeviceGroup;
    using RASAdminEngine.Core.OutputModels.Provider;
    using RASAdminEngine.Processes.VirtualGenericProc;
    using RASAdminEngine.Core.OutputModels.VDI.VDIStatus;
    using RASAdminEngine.Processes.AVDProc.AVDHostPoolProc;
    using RASAdminEngine.Core.OutputModels.ProviderSystemInfo;
    using RASAdminEngine.Core.OutputModels.Template.TemplateStatus;

    /// <summary>
    /// RASObjFactory.
    /// </summary>
    public static class RASObjFactory
    {
        /// <summary>
        /// GetNewObject.
        /// </summary>
        /// <param name="objTableID">objTableID.</param>
        /// <param name="identifierExtractor">Identifier extractor.</param>
        /// <returns>RASSerilazableObj.</returns>
        public static RASSerilazableObj GetNewObject(RASObject objTableID, IdentifierExtractor identifierExtractor = null)
        {
            // Fixed-class cases build a fresh object on each call. Only the resolver cases read
            // identifierExtractor, so the other cases work when it is left null.
            switch (objTableID)
            {
                case RASObject.RDSHost:
                    return new RDSHost();

                case RASObject.Gateway:
                    return new Gateway();

                case RASObject.RDSHostPool:
                    return new RDSHostPool();

                case RASObject.Site:
                    return new Site();

                case RASObject.ConnectionBroker:
                    return new ConnectionBroker();

                case RASObject.Provider:
                    // ProviderSubTypeResolver picks the concrete Provider model from the
                    // identifiers in the message; it is not fixed here.
                    return new ProviderSubTypeResolver().GetSubType(identifierExtractor);

                case RASObject.Admin:
                    return new AdminAccount();

                case RASObject.AdminSession:
                    return new AdminSession();

                case RASObject.RDSSchedule:
                case RASObject.AVDSchedule:
                case RASObject.VDISchedule:
                    // The three schedule kinds share one class, and the enum value passed in
                    // records which kind this instance is.
                    return new Schedule.Schedule(objTableID);

                case RASObject.AVDTemplate:
                case RASObject.RDSTemplate:
                case RASObject.VDITemplate:
                    // One Template class serves AVD, RDS and VDI templates and is told its kind
                    // through the enum value.
                    return new Template.Template(objTableID);

                case RASObject.VDITemplateVersion:
                case RASObject.AVDTemplateVersion:
                case RASObject.RDSTemplateVersion:
                    // Template versions follow the same pattern, with the kind passed to
                    // TemplateVersion.
                    return new Template.TemplateVersion(objTableID);

                case RASObject.PubGlobal:
                    // The concrete published item model depends on the message, so
                    // PubItemSubTypeResolver chooses it from the extracted identifiers.
                    return new PubItemSubTypeResolver().GetSubType(identifierExtractor);

                case RASObject.System:
                    return new SystemSettings();

                case RASObject.Reporting:
                    return new ReportingSettings();

                case RASObject.PubSettings:
                    return new PubDefaultSettings();

                case RASObject.Licensing:
                    // The license model is likewise chosen by a resolver from the message
                    // identifiers.
                    return new LicenseSubTypeResolver().GetSubType(identifierExtractor);

                case RASObject.Notification:
                    return new Notification();

                case RASObject.NotificationScript:
                    return new NotificationScript();

                case RASObject.VDIHostPool:
                    return new VDIHostPool();

                case RASObject.Theme:
                    return new Theme();

                case RASObject.Certificate:
                    return new Certificate();

                case RASObject.ClientRules:
                    return new ClientRules();

                case RASObject.HALB:
                    return new HALBSettings();

                case RASObject.CustomRoute:
                    return new CustomRoute();

                case RASObject.IDProvider:
                    return new SAMLIDP();

                case RASObject.EnrollmentServer:
                    return new EnrollmentServer();

                case RASObject.LogonHours:
                    return new LogonHours();

                case RASObject.MFA:
                    // MFA uses the resolver in the OutputModels.MFA namespace, which also supplies
                    // the MFA default settings below.
                    return new OutputModels.MFA.MFASubTypeResolver().GetSubType(identifierExtractor);

                case RASObject.AppPackage:
                    return new AppPackage();

                case RASObject.WinDeviceGroup:
                    return new WinDeviceGroup.WinDeviceGroup();

                case RASObject.AVDWorkspace:
                    return new AVDWorkspace();

                case RASObject.AVDHostPool:
                    return new AVDHostPool();

                case RASObject.AVDResourceGroup:
                    return new AVDResourceGroup();

                case RASObject.AVDLocation:
                    return new AVDLocation();

                case RASObject.AVDVMSize:
                    return new AVDVMSize();

                case RASObject.AVDCustomHost:
                    return new AVDCustomHost();

                case RASObject.AVDVirtualNetwork:
                    return new AVDVirtualNetwork();

                case RASObject.Tenants:
                    // Tenant is qualified with its namespace, as WinDeviceGroup is above.
                    return new Tenant.Tenant();
                case RASObject.TunnelingPolicy:
                    return new TunnelingPolicy();
            }

            // Reached for any RASObject value without a case, so callers must handle null.
            return null;
        }
        /// <summary>
        /// Builds status objects for template versions only. Every other server type yields null,
        /// including the plain template types, which GetNewAgentObject handles.
        /// </summary>
        public static RASBaseGenericObj GetNewObject(RASServerType srvType)
        {
            switch (srvType)
            {
                // Template Version Status
                case RASServerType.VDITemplateVersion:
                case RASServerType.RDSTemplateVersion:
                case RASServerType.AVDTemplateVersion:
                    // The server type is passed on, so one class covers VDI, RDS and AVD template
                    // versions.
                    return new TemplateVersionStatus(srvType);
            }

            return null;
        }

        /// <summary>
        /// GetNewDefaultObject.
        /// </summary>
        /// <param name="defObjID">defObjID.</param>
        /// <returns>RASBaseGenericObj.</returns>
        public static RASBaseGenericObj GetNewDefaultObject(RASDefaultObject defObjID)
        {
            // Returns an empty default-settings model for each listed default object. Unlisted
            // values fall through to null.
            switch (defObjID)
            {
                case RASDefaultObject.RDSDefaultSettings:
                    return new RDSDefaultSettings();

                case RASDefaultObject.GatewayDefaultSettings:
                    return new GatewayDefaultSettings();

                case RASDefaultObject.FSLogixFeatures:
                    return new FSLogixFeaturesSettings();

                case RASDefaultObject.LBSettings:
                    return new LBSettings();

                case RASDefaultObject.AuthenticationSettings:
                    return new RASAuthSettings();

                case RASDefaultObject.ConnectionSettings:
                    return new RASSessionSetting();

                case RASDefaultObject.AllowedDevicesSettings:
                    return new RASAllowedDevicesSetting();

                case RASDefaultObject.CPUOptimization:
                    return new CPUOptimizationSettings();

                case RASDefaultObject.RDSessionMonitoring:
                    return new RDSessionMonitoringSettings();

                case RASDefaultObject.AutoPromotion:
                    return new ConnectionBrokerAutoPromotion();

                case RASDefaultObject.ADIntegration:
                    return new ADIntegrationSettings();

                case RASDefaultObject.Mailbox:
                    return new RASMailboxSettings();

                case RASDefaultObject.MFA:
                    // Qualified with the MFA namespace, matching the MFA resolver used in
                    // GetNewObject.
                    return new OutputModels.MFA.MFADefaultSettings();

                case RASDefaultObject.LetsEncrypt:
                    return new LetsEncryptSettings();

                case RASDefaultObject.URLRedirection:
                    return new URLRedirectionSettings();

                case RASDefaultObject.AppPackage:
                    return new AppPackageSettings();
                case RASDefaultObject.TenantBroker:
                    return new TenantBroker();
                case RASDefaultObject.TenantBrokerSettings:
                    return new TenantBrokerSettings();
                case RASDefaultObject.Scanning:
                    return new ScanningSettings();
                case RASDefaultObject.Printing:
                    return new PrintingSettings();
                case RASDefaultObject.AVDFeatures:
                    return new AVDFeaturesSettings();
                case RASDefaultObject.AVDSingleSessionDefaultSettings:
                case RASDefaultObject.AVDMultiSessionDefaultSettings:
                    // The cast keeps the numeric value. AVDDefaultSettings therefore receives the
                    // AVDDefObjType member whose number equals the single-session or multi-session
                    // RASDefaultObject value.
                    return new AVDDefaultSettings((AVDDefObjType)defObjID);
                case RASDefaultObject.AzureMarketplace:
                    return new AzureMarketplaceDeploymentSettings();
                case RASDefaultObject.ExcludeADGroups:
                    return new ExcludeADGroupsSettings();
                case RASDefaultObject.TemplateVersion:
                    return new TemplateVersionSettings();
                case RASDefaultObject.ConnectionBrokerDefaultSettings:
                    // Both connection broker settings classes come from the ConnectionBrokers
                    // namespace.
                    return new ConnectionBrokers.ConnectionBrokerDefaultSettings();
                case RASDefaultObject.ConnectionBrokerAPISettings:
                    return new ConnectionBrokers.CBAPISettings();
            }

            return null;
        }

        /// <summary>
        /// GetNewAgentObject.
        /// </summary>
        /// <param name="rootNode">rootNode.</param>
        /// <returns>RASBaseGenericObj.</returns>
        public static RASBaseGenericObj GetNewAgentObject(XmlNode rootNode)
        {
            // A null node gives null instead of an exception.
            if (rootNode == null)
            {
                return null;
            }

            // Reads the SrvTypeInt child's text as an unsigned number in the current culture, and
            // non-numeric text makes uint.Parse throw. RASTypeHelper then converts that number to
            // a RASServerType.
            uint serverRole = uint.Parse(rootNode.SelectSingleNode("SrvTypeInt").InnerText, CultureInfo.CurrentCulture);
            RASServerType srvType = OutputModels.RASBase.RASTypeHelper.GetRASServerTypeFromUInt32(serverRole);

            // Both the XML and the JSON overloads end in the RASServerType overload, so the chosen
            // class depends only on the converted server type.
            return GetNewAgentObject(srvType);
        }

        /// <summary>
        /// GetNewAgentObject.
        /// </summary>
        /// <param name="jsonObject">jsonNode.</param>
        /// <returns>RASBaseGenericObj.</returns>
        public static RASBaseGenericObj GetNewAgentObject(JObject jsonObject)
        {
            if (jsonObject == null)
            {
                return null;
            }

            // Reads the same SrvTypeInt field as the XML path, here as a JSON value converted to
            // uint.
            uint serverRole = jsonObject.GetValue("SrvTypeInt").Value<uint>();
            RASServerType srvType = OutputModels.RASBase.RASTypeHelper.GetRASServerTypeFromUInt32(serverRole);

            return GetNewAgentObject(srvType);
        }

        /// <summary>
        /// GetNewAgentObject.
        /// </summary>
        /// <param name="srvType">srvType.</param>
        /// <returns>RASBaseGenericObj.</returns>
        public static RASBaseGenericObj GetNewAgentObject(RASServerType srvType)
        {
            // Maps each server type to its system-info or status model. Template versions are
            // absent and return null here.
            switch (srvType)
            {
                case RASServerType.Gateway:
                    return new GatewaySysInfo();

                case RASServerType.ConnectionBroker:
                    return new ConnectionBrokerSysInfo();

                case RASServerType.RDSHost:
                    return new RDSHostSysInfo();

                case RASServerType.Site:
                    return new SiteSysInfo();

                case RASServerType.Provider:
                    return new ProviderSysInfo();

                case RASServerType.Guest:
                    return new GuestAgentInfo();

                // Template Status
                case RASServerType.VDITemplate:
                case RASServerType.RDSTemplate:
                case RASServerType.AVDTemplate:
                    // The server type is passed on, so one TemplateStatus class covers VDI, RDS
                    // and AVD templates.
                    return new TemplateStatus(srvType);

                case RASServerType.HALB:
                    // HALB virtual servers and HALB devices have separate status models.
                    return new HALBVirtualServerStatus();

                case RASServerType.HALBDevice:
                    return new HALBDeviceStatus();

                case RASServerType.RDSHostPool:
                    return new RDSHostPoolStatus();

                case RASServerType.Enrollment:
                    return new EnrollmentServerStatus();

                case RASServerType.VDIHost:
                    return new VDIHostSysInfo();
                case RASServerType.AVDHost:
                    return new AVDHostSysInfo();

                case RASServerType.AVDHostPool:
                    return new AVDHostPoolStatus();
                case RASServerType.AVDWorkspace:
                    return new AVDWorkspaceStatus();

                case RASServerType.VDIHostPool:
                    return new VDIHostPoolStatus();
            }

            return null;
        }

        /// <summary>
        /// GetNewObjectMemeber.
        /// </summary>
        /// <param name="objTableID">objTableID.</param>
        /// <param name="identifierExtractor">Identifier extractor.</param>
        /// <returns>RASSerilazableObj.</returns>
        public static RASSerilazableObj GetNewObjectMemeber(RASObject objTableID, IdentifierExtractor identifierExtractor)
        {
            // Only VDI host pools have a member resolver. It picks the concrete member model from
            // the message through the extractor.
            switch (objTableID)
            {
                case RASObject.VDIHostPool:
                    return new VDIHostPoolMembersSubTypeResolver().GetSubType(identifierExtractor);
            }

            return null;
        }

        internal static RASBaseGenericObj GetNewVMImageRequestObj(VMImageRequestType requestType)
        {
            // Maps a marketplace image request to the model of its result items. ListVersions and
            // LatestVersion both produce AVDMarketplaceVersion.
            switch (requestType)
            {
                case VMImageRequestType.ListPublishers:
                    return new AVDPublisher();
                case VMImageRequestType.ListOffers:
                    return new AVDOffer();
                case VMImageRequestType.ListSkus:
                    return new AVDSKU();
                case VMImageRequestType.ListVersions:
                case VMImageRequestType.LatestVersion:
                    return new AVDMarketplaceVersion();
            }

            return null;
        }
    }
}
