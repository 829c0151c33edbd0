/*
 * Creates a template from an existing machine. BeginProcess first works out the provider, site and
 * machine id, either from a piped VM or from the Name parameters. It then checks through the
 * provider that templates are allowed and fills in AVD or VDI specific settings before passing
 * everything to VDIProcessHelper.AddVDITemplateObj. An AVD template comes either from a custom
 * host, whose settings seed any values the caller did not bind, or from an Azure gallery, and
 * blank network and subnet details are looked up on a best-effort basis. A VDI template needs a
 * source VM that resolves to exactly one machine that is not already a template.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Management.Automation;
using RASAdminEngine.Core;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.Interfaces;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Core.OutputModels.AVD;
using RASAdminEngine.Core.OutputModels.Provider;
using RASAdminEngine.Core.OutputModels.ProviderSystemInfo;
using RASAdminEngine.Core.OutputModels.Template;
using RASAdminEngine.Core.Parsing;
using RASAdminEngine.Core.Process;
using static RASAdminEngine.Core.ResourceName;

namespace RASAdminEngine.Processes.TemplateProc
{
    [SignalRCommand("New", Nouns.Template,
        typeof(NewTemplateProc), typeof(NewTemplateProcModel), APIVersion.v5)]
    public class NewTemplateProc : BaseListObjProc<NewTemplateProcModel, Core.OutputModels.Template.Template>
    {
        public readonly VDIProcessHelper VDIProcessHelper;
        private readonly ListsProcessHelper listsProcessHelper;
        private readonly AVDHostProcessHelper AVDHostProcessHelper;
        /// <summary>
        /// Cache for GetProviderSysInfo that holds one provider's info at a time and is replaced
        /// when a different provider id is requested.
        /// </summary>
        private ProviderSysInfo providerSysInfo = null;

        public NewTemplateProc(IContext context) : base(context, RASObject.NoTable)
        {
            VDIProcessHelper = new VDIProcessHelper(CurrentSession);
            listsProcessHelper = new ListsProcessHelper(CurrentSession);
            AVDHostProcessHelper = new AVDHostProcessHelper(CurrentSession);
        }

        protected override void PreProcess()
        {
            // The table depends on the requested object type, so AVD and VDI templates are stored
            // apart; BeginProcess passes m_TableId to AddVDITemplateObj.
            m_TableId = (RASObject)InputModel.ObjType;
        }

        /// <summary>
        /// Fills in whichever of VirtualNetworkName, VirtualNetworkID, SubnetName and SubnetId are
        /// still empty and never overwrites a value the caller supplied. With a custom host, the
        /// network text comes from the host whose AzureId equals azureId; otherwise it comes from
        /// VirtualNetworkName. Any missing piece or any exception ends the lookup quietly and
        /// leaves the remaining fields as they were.
        /// </summary>
        private void TryPopulateVirtualNetworkAndSubnet(string azureId, uint providerId, string location)
        {
            try
            {
                string vnetName = null;
                if (InputModel.CustomHost.IsPresent)
                {
                    Processes.AVDProc.AVDCustomHostProc.GetAVDCustomHostProcModel getHostModel = new AVDProc.AVDCustomHostProc.GetAVDCustomHostProcModel
                    {
                        ProviderId = providerId
                    };
                    AVDProc.AVDCustomHostProc.GetAVDCustomHostProc avdCustomHostProc = new AVDProc.AVDCustomHostProc.GetAVDCustomHostProc(GetContext());
                    var avdCustomHosts = ((IList)avdCustomHostProc.BeginProcess(getHostModel)).Cast<AVDCustomHost>().ToList();

                    var AVDCustomHost = avdCustomHosts.Where(x => x.AzureId == azureId).FirstOrDefault();
                    if (AVDCustomHost != null)
                    {
                        vnetName = AVDCustomHost.VirtualNetwork;
                    }
                }
                else
                {
                    vnetName = InputModel.VirtualNetworkName;
                }

                if (string.IsNullOrEmpty(vnetName))
                {
                    return;
                }

                string vnVal = vnetName.Split('/')[0];
                if (string.IsNullOrEmpty(vnVal))
                {
                    return;
                }

                var inputModelGetAVDVnetProcModel = new AVDProc.AVDVirtualNetworkProc.GetAVDVirtualNetworkProcModel
                {
                    Location = location,
                    ProviderId = providerId
                };

                var avdVirtNetProc = new AVDProc.AVDVirtualNetworkProc.GetAVDVirtualNetworkProc(GetContext());
                var azVirNetList = ((IList)avdVirtNetProc.BeginProcess(inputModelGetAVDVnetProcModel)).Cast<Core.OutputModels.AVD.AVDVirtualNetwork>().ToList();
                // The network is matched by exact, case-sensitive name among those listed for this
                // provider and location.
                var azVirNetwork = azVirNetList.Where(x => x.Name.Equals(vnVal)).FirstOrDefault();

                if (azVirNetwork == null)
                {
                    return;
                }

                if (string.IsNullOrEmpty(InputModel.VirtualNetworkName))
                {
                    InputModel.VirtualNetworkName = azVirNetwork.Name;
                }

                if (string.IsNullOrEmpty(InputModel.VirtualNetworkID))
                {
                    InputModel.VirtualNetworkID = azVirNetwork.AzureId;
                }

                string subnetName = null;
                if (InputModel.CustomHost.IsPresent)
                {
                    subnetName = vnetName.Split('/')[1].Split(' ')[0];
                }
                else
                {
                    subnetName = InputModel.SubnetName;
                }

                if (string.IsNullOrEmpty(subnetName))
                {
                    return;
                }

                // The subnet is matched by exact name within the matched network only.
                var azSubnet = azVirNetwork.Subnets.Where(x => x.Name.Equals(subnetName)).FirstOrDefault();
                if (azSubnet == null)
                {
                    return;
                }

                if (string.IsNullOrEmpty(InputModel.SubnetName))
                {
                    InputModel.SubnetName = azSubnet.Name;
                }

                if (string.IsNullOrEmpty(InputModel.SubnetId))
                {
                    InputModel.SubnetId = azSubnet.AzureId;
                }

            }
            catch (Exception) { }
        }

        /// <summary>
        /// Returns the cached info when it belongs to providerId, otherwise queries the provider
        /// status by id and replaces the cache. For example, two calls for provider 5 make one
        /// request, and a following call for provider 7 makes another.
        /// </summary>
        private ProviderSysInfo GetProviderSysInfo(uint providerId)
        {
            if (providerSysInfo == null || providerSysInfo.m_IdInt != providerId)
            {
                var processHelper = new StatusProcessHelper(CurrentSession, RASServerType.Provider);
                providerSysInfo = (ProviderSysInfo)processHelper.GetObjStatusByID(typeof(ProviderSysInfo), providerId, "");
            }

            return providerSysInfo;
        }

        /// <summary>
        /// Throws when templates cannot be made on the provider and returns normally otherwise.
        /// Custom providers are refused when their reported template method is None; other types
        /// are judged by the session's support check for the type.
        /// </summary>
        private void IsTemplateSupported(ProviderMajorType providerType, uint providerId)
        {
            if (providerType == ProviderMajorType.Custom)
            {
                ProviderSysInfo sysInfo = GetProviderSysInfo(providerId);
                if (sysInfo.m_TemplateMethod == TemplateMethod.None)
                    throw new RASInputModelValidationException(IDS_TEMPLATE_UNSUPPORTED_ON_PROVIDER, providerId);
            }
            else if (!GetSession().IsTemplateSupported((uint)providerType))
            {
                throw new RASInputModelValidationException(IDS_UNSUPPORTED_PROVIDER_TYPE, providerType);
            }
        }

        /// <summary>
        /// Follows the same pattern for linked clones: custom providers must report
        /// m_CanLinkClones, and other types are checked through the session.
        /// </summary>
        internal void IsLinkedCloneSupported(ProviderMajorType providerType, uint providerId)
        {
            if (providerType == ProviderMajorType.Custom)
            {
                ProviderSysInfo sysInfo = GetProviderSysInfo(providerId);
                if (!sysInfo.m_CanLinkClones)
                    throw new RASInputModelValidationException(IDS_LINKEDCLONES_UNSUPPORTED_ON_PROVIDER, providerId);
            }
            else if (!GetSession().IsLinkedCloneSupported((uint)providerType))
            {
                throw new RASInputModelValidationException(IDS_LINKED_CLONE_UNSUPPORTED, providerType);
            }
        }

        protected override object BeginProcess()
        {
            uint providerId = 0;
            uint siteId = 0;
            string vmId = "";
            string name = InputModel.Name;

            // The InputObject set takes provider, site and id from the piped VM; every other set
            // reads them from the model.
            switch (InputModel.ParameterSetName)
            {
                case VDIProcessHelper.inputObjParamSet:
                    VM vm = InputModel.InputObject;
                    providerId = vm.ProviderId;
                    siteId = vm.SiteId;
                    vmId = vm.Id;
                    break;
                default: //Name
                    providerId = InputModel.ProviderId;
                    siteId = InputModel.SiteId;
                    if (!string.IsNullOrEmpty(InputModel.VMId))
                    {
                        vmId = InputModel.VMId;
                    }

                    // AzureId is read after VMId, so it wins when both are given; e.g. VMId "vm-a"
                    // with AzureId "az-b" leaves vmId as "az-b".
                    if (!string.IsNullOrEmpty(InputModel.AzureId))
                    {
                        vmId = InputModel.AzureId;
                    }
                    break;
            }

            // The provider's type decides which support check applies and is also stored on the
            // model.
            Provider provider = (Provider)VDIProcessHelper.GetListObjByID(RASObject.Provider, providerId);
            IsTemplateSupported(provider.Type, provider.Id);
            InputModel.m_ProviderType = provider.Type;

            if (InputModel.ObjType == TemplateObjType.AVDTemplate)
            {
                // for AVD template, we need to get VM Id from the AVD custom host
                if (InputModel.CustomHost.IsPresent)
                {
                    // The host is found through vmId as chosen above. Its VMId, Location,
                    // ResourceGroup and SecurityType always replace the model's values, while
                    // VMSize, EnableSecureBoot, EnableVTPM and IntegrityMonitoring are taken only
                    // when the caller did not bind them.
                    Core.OutputModels.AVD.AVDCustomHost _avdCustomHost = AVDHostProcessHelper.GetAVDHost(vmId, providerId);
                    InputModel.VMId = _avdCustomHost.m_VMId;
                    InputModel.Location = _avdCustomHost.Location;
                    InputModel.ResourceGroup = _avdCustomHost.ResourceGroup;
                    if (!InputModel.BoundParameters.Contains(nameof(InputModel.VMSize)))
                    {
                        InputModel.VMSize = _avdCustomHost.m_VMSize;
                    }

                    // An empty name falls back to the host's name.
                    if (string.IsNullOrEmpty(name))
                    {
                        name = _avdCustomHost.m_Name;
                    }

                    InputModel.SecurityType = _avdCustomHost.m_SecurityType;
                    if (!InputModel.BoundParameters.Contains(nameof(InputModel.EnableSecureBoot)))
                    {
                        InputModel.EnableSecureBoot = _avdCustomHost.m_EnableSecureBoot;
                    }

                    if (!InputModel.BoundParameters.Contains(nameof(InputModel.EnableVTPM)))
                    {
                        InputModel.EnableVTPM = _avdCustomHost.m_EnableVTPM;
                    }

                    if (!InputModel.BoundParameters.Contains(nameof(InputModel.IntegrityMonitoring)))
                    {
                        InputModel.IntegrityMonitoring = _avdCustomHost.m_IntegrityMonitoring;
                    }

                    // The lookup runs when at least one of the four network fields is empty. For
                    // example, it still runs when only SubnetId is blank, and then it fills only
                    // the blanks.
                    if (!(!string.IsNullOrEmpty(InputModel.VirtualNetworkName)
                        && !string.IsNullOrEmpty(InputModel.VirtualNetworkID)
                        && !string.IsNullOrEmpty(InputModel.SubnetName)
                        && !string.IsNullOrEmpty(InputModel.SubnetId)))
                    {
                        TryPopulateVirtualNetworkAndSubnet(vmId, providerId, _avdCustomHost.Location);
                    }
                }
                else if (InputModel.AzureGallery.IsPresent)
                {
                    if (!(!string.IsNullOrEmpty(InputModel.VirtualNetworkName)
                        && !string.IsNullOrEmpty(InputModel.VirtualNetworkID)
                        && !string.IsNullOrEmpty(InputModel.SubnetName)
                        && !string.IsNullOrEmpty(InputModel.SubnetId)))
                    {
                        // The gallery path has no host to read a location from, so the caller's
                        // Location is used.
                        TryPopulateVirtualNetworkAndSubnet(vmId, providerId, InputModel.Location);
                    }
                }
                else
                {
                    // An AVD template with neither a custom host nor a gallery source is rejected.
                    throw new RASInputModelValidationException(IDS_AVD_TEMPLATE_MISSING_SOURCE);
                }
            }
            else
            {
                // VDI
                if(!InputModel.NoDesktopExperience.IsPresent)
                {
                    InputModel.m_InstallDesktopExp = true;
                }
                if(!InputModel.NoTerminalServices.IsPresent)
                {
                    InputModel.m_InstallTermServices = true;
                }

                List<VM> vmList = VDIProcessHelper.GetVMList<VM>(vmId, provider.Id, provider.SiteId);
                // Both an empty result and several matches fail as not found.
                if (vmList == null || vmList.Count != 1)
                {
                    throw new RASOperationException(ErrorCode.AdminEngine_ObjectNotFound, IDS_VM_OBJECT_WAS_NOT_FOUND);
                }

                VM vmItem = vmList[0];
                if (vmItem.m_IsTemplate)
                {
                    throw new RASOperationException(ErrorCode.AdminEngine_InvalidData, IDS_VDI_HOST_IS_ALREADY_A_TEMPLATE);
                }

                if (string.IsNullOrEmpty(name))
                {
                    name = vmItem.Name;
                }

                // A site id of 0 takes the VM's site, and an empty vmId takes the VM's id.
                if (siteId == 0)
                {
                    siteId = vmItem.SiteId;
                }

                if (string.IsNullOrEmpty(vmId))
                {
                    vmId = vmItem.Id;
                }

                // The security type is copied only when the VM reports a non-empty one.
                if (!string.IsNullOrEmpty(vmItem.m_SecurityTypeStr))
                {
                    InputModel.SecurityType = vmItem.m_SecurityType;
                }
            }

            // The final name must pass VerifyTemplateName, whether the caller supplied it or it
            // came from the host or VM.
            if (!Core.OutputModels.Template.Template.VerifyTemplateName(name))
            {
                throw new RASOperationException(ErrorCode.AdminEngine_InvalidData, IDS_INVALID_TEMPLATE);
            }

            string pass = null;
            // The password is converted to plain text only when it is non-empty; otherwise null is
            // passed on.
            if (InputModel.Password != null && InputModel.Password.Length > 0)
                pass = ProcessHelpers.SecureStringToString(InputModel.Password);

            InputModel.CheckForParallelsPowerPlan(listsProcessHelper, providerId);

            return VDIProcessHelper.AddVDITemplateObj(InputModel, m_TableId, name, providerId, siteId, vmId,
                InputModel.GetInstallFlags(), InputModel.ComputerName, InputModel.Username, pass);
        }
    }
}
