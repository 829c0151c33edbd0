/*
 * Creates and removes Azure virtual machines and Compute Gallery image versions through Resource
 * Manager in one subscription. Cloning builds a network interface in a chosen subnet, then a
 * Trusted Launch VM from a gallery image version, tags the VM and can add guest attestation.
 * Snapshotting records a VM's managed disks as a new image version, creating the gallery and image
 * definition if needed. Destroying deletes that version, then the image definition and gallery
 * once each is empty. Shared helpers walk resource group, gallery and image definition, with
 * allowCreate choosing between creating a missing one and returning null.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Azure.ResourceManager;
using Azure.ResourceManager.Compute;
using Azure.ResourceManager.Compute.Models;
using Azure.ResourceManager.Network;
using Azure.ResourceManager.Resources;
using VDIBackend.Azure.Models;
using VDIBackend.TemplateControls;

namespace VDIBackend.Azure.TemplateControls
{
    class TemplateControl : ITemplateControl<CloneInfo, TemplateInfo, ImageInfo>
    {
        /// <summary>
        /// Every lookup and create starts from this client and m_subscriptionID; resources are
        /// fetched again on each call rather than cached.
        /// </summary>
        ArmClient m_client;
        string    m_subscriptionID;

        internal TemplateControl(ArmClient client, string subscriptionID)
        {
            m_client         = client;
            m_subscriptionID = subscriptionID;
        }

        /// <summary>
        /// The steps run in a fixed order, each waiting for ARM to finish: the VM needs the NIC's
        /// ID, and tagging and the extension need the VM. templateID appears only in the error
        /// message; the image comes from cloneInfo.ImageVersion. The SDK calls block, so the body
        /// runs on the thread pool via Task.Run.
        /// </summary>
        async Task ITemplateControl<CloneInfo, TemplateInfo, ImageInfo>.CloneTemplateToGuest(string templateID, string guestName, CloneInfo cloneInfo)
        {
            await Task.Run(() => {
                try
                {
                    var subscription  = m_client.GetSubscriptionResource(SubscriptionResource.CreateResourceIdentifier(m_subscriptionID));
                    // Value unwraps the Response; a missing resource group throws
                    // RequestFailedException, which the catch below turns into a
                    // TemplateException.
                    var resourceGroup = subscription.GetResourceGroup(cloneInfo.ResourceGroup).Value;

                    // The NIC name comes from the guest name, e.g. guest vdi01 gets vdi01-nic;
                    // CreateOrUpdate on an existing name updates that NIC instead of failing.
                    string       interfaceName = $"{guestName}-nic";
                    var          nicCollection = resourceGroup.GetNetworkInterfaces();
                    var          interfaceData = new global::Azure.ResourceManager.Network.NetworkInterfaceData()
                    {
                        Location = new global::Azure.Core.AzureLocation(cloneInfo.Location),
                        IPConfigurations =
                            {
                                new global::Azure.ResourceManager.Network.NetworkInterfaceIPConfigurationData()
                                {
                                    Name   = "primary",
                                    Subnet = new global::Azure.ResourceManager.Network.SubnetData()
                                    {
                                        // The subnet ID is assembled from NetworkResouceGroup,
                                        // VirtualNetworkName and SubnetName, so the network can
                                        // sit in another resource group than the VM but must be in
                                        // the same subscription.
                                        Id = new global::Azure.Core.ResourceIdentifier($"/subscriptions/{m_subscriptionID}/resourceGroups/"+
                                                                               $"{cloneInfo.NetworkResouceGroup}/providers/Microsoft.Network/"+
                                                                               $"virtualNetworks/{cloneInfo.VirtualNetworkName}/subnets/{cloneInfo.SubnetName}")
                                    },

                                    PrivateIPAllocationMethod = global::Azure.ResourceManager.Network.Models.NetworkIPAllocationMethod.Dynamic
                                }
                            }
                    };

                    // Blocks until provisioning finishes so the NIC exists before the VM refers to
                    // it.
                    nicCollection.CreateOrUpdate(global::Azure.WaitUntil.Completed, interfaceName, interfaceData);
                    // Reads the NIC back to get its ARM resource ID for the VM's network profile.
                    var nic = resourceGroup.GetNetworkInterfaces().Get(interfaceName);

                    var virtualMachines = resourceGroup.GetVirtualMachines();
                    // Trusted Launch is always requested; SecureBoot and VTPM only set its UEFI
                    // options. The size is fixed at StandardB2Ms, and ResourceIdentifier.Parse
                    // throws if ImageVersion is not a full resource ID.
                    var virtualMachine  = virtualMachines.CreateOrUpdate(global::Azure.WaitUntil.Completed, guestName, new VirtualMachineData(cloneInfo.Location)
                    {
                        SecurityProfile = new SecurityProfile()
                        {
                            UefiSettings = new UefiSettings()
                            {
                                IsSecureBootEnabled = cloneInfo.SecureBoot,
                                IsVirtualTpmEnabled = cloneInfo.VTPM
                            },
                            SecurityType = SecurityType.TrustedLaunch
                        },

                        HardwareProfile = new VirtualMachineHardwareProfile()
                        {
                            VmSize = VirtualMachineSizeType.StandardB2Ms
                        },

                        StorageProfile = new VirtualMachineStorageProfile()
                        {
                            ImageReference = new ImageReference()
                            {
                                Id = global::Azure.Core.ResourceIdentifier.Parse(cloneInfo.ImageVersion)
                            },

                            OSDisk = new VirtualMachineOSDisk(DiskCreateOptionType.FromImage)
                            {
                                DeleteOption = DiskDeleteOptionType.Delete
                            }
                        },

                        NetworkProfile = new VirtualMachineNetworkProfile()
                        {
                            NetworkInterfaces =
                            {
                                new VirtualMachineNetworkInterfaceReference()
                                {
                                    // DeleteOption.Delete here and on the OS disk means deleting
                                    // the VM also deletes its NIC and OS disk.
                                    Id           = nic.Value.Id,
                                    DeleteOption = ComputeDeleteOption.Delete
                                }
                            }
                        }
                    });

                    // Reloads the VM by name to get a resource to tag.
                    var vm = virtualMachines.Get(guestName);
                    // Each AddTag is its own update, so a failure partway leaves only the earlier
                    // tags on the VM.
                    vm.Value.AddTag("RAS_Maintenance_Template", cloneInfo.TemplateGuestID);
                    vm.Value.AddTag("RAS_Identification",       cloneInfo.Identification);
                    vm.Value.AddTag("RAS_Usage",                "WVD");

                    // Runs only after the VM exists, since the extension is installed on it.
                    if (cloneInfo.IntegrityMonitoring)
                        EnableIntegrityMonitoring(vm.Value);
                }
                catch (Exception ex)
                {
                    // Wraps a failure from any step, keeping only the original message; a NIC or
                    // VM created before the failure is not removed here.
                    throw new Exceptions.TemplateException($"Cloning guest from template \"{templateID}\" failed with \"{ex.Message}\"");
                }
            });
        }

        /// <summary>
        /// Installs the Guest Attestation extension in the VM's own region and waits for
        /// completion; errors reach the caller's catch.
        /// </summary>
        void EnableIntegrityMonitoring(VirtualMachineResource vmResource)
        {
            // Get the collection of this VirtualMachineExtensionResource
            var extensionCollection = vmResource.GetVirtualMachineExtensions();

            // Invoke the operation
            string extensionName  = "Microsoft.Azure.Security.WindowsAttestation";
            // Settings is a JSON string that sets AttestationConfig.MaaSettings.maaTenantName to
            // GuestAttestation; the two upgrade flags let Azure move the extension to newer
            // versions.
            var    extensionData  = new VirtualMachineExtensionData(vmResource.Data.Location)
            {
                Publisher               = "Microsoft.Azure.Security.WindowsAttestation",
                ExtensionType           = "GuestAttestation",
                TypeHandlerVersion      = "1.0",
                AutoUpgradeMinorVersion = true,
                EnableAutomaticUpgrade  = true,
                Settings                = BinaryData.FromString("\r\n                        {\r\n                            \"AttestationConfig\": {\r\n                                \"MaaSettings\": {\r\n                                    \"maaTenantName\": \"GuestAttestation\"\r\n                                }\r\n                            }\r\n                        }")
            };

            // Because the extension name is fixed, a repeated call updates the same extension
            // instead of adding another.
            extensionCollection.CreateOrUpdate(global::Azure.WaitUntil.Completed, extensionName, extensionData);
        }

        async Task ITemplateControl<CloneInfo, TemplateInfo, ImageInfo>.ConvertGuestToTemplate(string guestID, TemplateInfo templateInfo)
        {
            await Task.CompletedTask;
        }

        async Task ITemplateControl<CloneInfo, TemplateInfo, ImageInfo>.ConvertTemplateToGuest(string templateID)
        {
            await Task.CompletedTask;
        }

        /// <summary>
        /// imageInfo.ID must be the VM's full ARM resource ID. Its disks are used directly as the
        /// version's source, and the gallery and image definition are created first if missing.
        /// </summary>
        async Task ITemplateControl<CloneInfo, TemplateInfo, ImageInfo>.CreateGuestSnapshot(ImageInfo imageInfo)
        {
            await Task.Run(() => {
                try
                {
                    // Get() loads the VM's current data, which supplies the disk IDs and, for a
                    // new image definition, the security type.
                    var virtualMachine = m_client.GetVirtualMachineResource(new global::Azure.Core.ResourceIdentifier(imageInfo.ID)).Get().Value;

                    var storageProfile = new global::Azure.ResourceManager.Compute.Models.GalleryImageVersionStorageProfile()
                    {
                        OSDiskImage = new global::Azure.ResourceManager.Compute.Models.GalleryOSDiskImage()
                        {
                            Source = new global::Azure.ResourceManager.Compute.Models.GalleryDiskImageSource()
                            {
                                // The OS disk must be a managed disk; if ManagedDisk is null the
                                // resulting NullReferenceException is wrapped below.
                                Id = virtualMachine.Data.StorageProfile.OSDisk.ManagedDisk.Id
                            }
                        }
                    };

                    // Each data disk keeps its LUN, e.g. disks at LUN 0 and 2 become data disk
                    // images 0 and 2 in the version.
                    virtualMachine.Data.StorageProfile.DataDisks.ToList().ForEach(dataDisk => {
                        storageProfile.DataDiskImages.Add(new global::Azure.ResourceManager.Compute.Models.GalleryDataDiskImage(dataDisk.Lun)
                        {
                            GallerySource = new global::Azure.ResourceManager.Compute.Models.GalleryDiskImageSource()
                            {
                                Id = dataDisk.ManagedDisk.Id
                            }
                        });
                    });

                    // allowCreate defaults to true, so a missing gallery or image definition is
                    // created here from this VM's settings.
                    var imageVersions = GetGalleryImageVersions(imageInfo, virtualMachine);
                    // The version is named VersionName, placed in imageInfo.Location and uses
                    // Shallow replication mode.
                    imageVersions.CreateOrUpdate(global::Azure.WaitUntil.Completed, imageInfo.VersionName, new GalleryImageVersionData(imageInfo.Location)
                    {
                        PublishingProfile = new global::Azure.ResourceManager.Compute.Models.GalleryImageVersionPublishingProfile()
                        {
                            ReplicationMode = global::Azure.ResourceManager.Compute.Models.GalleryReplicationMode.Shallow
                        },

                        StorageProfile = storageProfile
                    });
                }
                catch (Exception ex)
                {
                    // imageInfo.ID here is the source VM's resource ID.
                    throw new Exceptions.TemplateException($"Guest snapshot creation \"{imageInfo.ID}\" failed with \"{ex.Message}\"");
                }
            });
        }

        /// <summary>
        /// Lookups pass allowCreate false so nothing is created, and a missing gallery or image
        /// turns each step into a no-op. Unlike cloning and snapshot creation, errors from the
        /// deletes are not turned into TemplateException.
        /// </summary>
        async Task ITemplateControl<CloneInfo, TemplateInfo, ImageInfo>.DestroyGuestSnapshot(ImageInfo imageInfo)
        {
            await Task.Run(() => {
                // Kept to remove the image definition later; the next line walks the same lookup
                // path again to reach its versions.
                var galleryImage     = GetGalleryImage(imageInfo, null, false);
                var imageVersions = GetGalleryImageVersions(imageInfo, null, false);

                if (imageVersions != null)
                {
                    var deleteTasks = new List<Task<global::Azure.ResourceManager.ArmOperation>>();
                    // Only versions whose name equals VersionName are deleted; the deletes are
                    // started together and awaited as a group.
                    foreach (var galleryImageVersion in imageVersions)
                    {
                        if (galleryImageVersion.Data.Name == imageInfo.VersionName)
                            deleteTasks.Add(galleryImageVersion.DeleteAsync(global::Azure.WaitUntil.Completed));
                    }

                    var deleteTaskArray = deleteTasks.ToArray();
                    // Blocks this pool thread until each delete ends; with no match the array is
                    // empty and it returns at once, and a failed delete raises AggregateException.
                    Task.WaitAll(deleteTaskArray);
                }

                if (galleryImage != null)
                {
                    // Fetched again so the count reflects the deletes just done.
                    imageVersions = galleryImage.GetGalleryImageVersions();
                    // Count() enumerates every remaining version; an image definition that still
                    // has any is kept.
                    if (imageVersions != null && imageVersions.Count() == 0)
                    {
                        galleryImage.Delete(global::Azure.WaitUntil.Completed);

                        // allowCreate false: a missing gallery gives null instead of creating one.
                        var galleryResource = GetOrCreateGallery(imageInfo, false);
                        // The gallery is deleted only when the image definition just removed was
                        // its last.
                        if (galleryResource != null && galleryResource.GetGalleryImages().Count() == 0)
                            galleryResource.Delete(global::Azure.WaitUntil.Completed);
                    }
                }
            });
        }

        /// <summary>
        /// Relies on Response&lt;T&gt; converting implicitly to the resource; a missing group
        /// throws RequestFailedException.
        /// </summary>
        global::Azure.ResourceManager.Resources.ResourceGroupResource GetResourceGroup(ImageInfo imageInfo)
        {
            var subscription = m_client.GetSubscriptionResource(SubscriptionResource.CreateResourceIdentifier(m_subscriptionID));
            return subscription.GetResourceGroup(imageInfo.ResourceGroup);
        }

        /// <summary>
        /// Returns null when the gallery or image definition answers 404 and either allowCreate is
        /// false or the error code is not ResourceNotFound.
        /// </summary>
        global::Azure.ResourceManager.Compute.GalleryImageVersionCollection? GetGalleryImageVersions(ImageInfo imageInfo, global::Azure.ResourceManager.Compute.VirtualMachineResource? vm, bool allowCreate = true)
        {
            var image  = GetGalleryImage(imageInfo, vm, allowCreate);
            return image?.GetGalleryImageVersions();
        }

        /// <summary>
        /// Only RequestFailedException is turned into TemplateException here. vm is read only when
        /// a new image definition is created, so a caller passing null for vm must also pass
        /// allowCreate false.
        /// </summary>
        global::Azure.ResourceManager.Compute.GalleryImageResource GetGalleryImage(ImageInfo imageInfo, global::Azure.ResourceManager.Compute.VirtualMachineResource vm, bool allowCreate = true)
        {
            try
            {
                var gallery   = GetOrCreateGallery(imageInfo, allowCreate);
                var galleryImage = GetOrCreateGalleryImage(gallery, imageInfo, vm, allowCreate);

                return galleryImage;
            }
            catch (global::Azure.RequestFailedException ex)
            {
                throw new Exceptions.TemplateException($"Gallery image query for \"{imageInfo.ID}\" failed with \"{ex.Message}\"");
            }
        }

        /// <summary>
        /// Non-404 errors are rethrown. A 404 creates the gallery in imageInfo.Location only when
        /// its code is ResourceNotFound and allowCreate is true; any other 404 leads to null.
        /// </summary>
        global::Azure.ResourceManager.Compute.GalleryResource GetOrCreateGallery(ImageInfo imageInfo, bool allowCreate = true)
        {
            try
            {
                return GetResourceGroup(imageInfo).GetGallery(imageInfo.GalleryName);
            }
            catch (global::Azure.RequestFailedException ex)
            {
                if (ex.Status != 404)
                    throw;

                if (ex.ErrorCode == "ResourceNotFound" && allowCreate)
                {
                    // The resource group is looked up again for the create.
                    var galleryCollection = GetResourceGroup(imageInfo).GetGalleries();
                    var gallery           = galleryCollection.CreateOrUpdate(global::Azure.WaitUntil.Completed, imageInfo.GalleryName, new global::Azure.ResourceManager.Compute.GalleryData(imageInfo.Location));
                    return gallery.Value;
                }
            }

            return null;
        }

        /// <summary>
        /// Same pattern as GetOrCreateGallery one level down; a null gallery returns null at once,
        /// so callers need no separate check for a missing parent.
        /// </summary>
        global::Azure.ResourceManager.Compute.GalleryImageResource GetOrCreateGalleryImage(global::Azure.ResourceManager.Compute.GalleryResource gallery, ImageInfo imageInfo, global::Azure.ResourceManager.Compute.VirtualMachineResource vm, bool allowCreate = true)
        {
            if (gallery == null)
                return null;

            try
            {
                return gallery.GetGalleryImage(imageInfo.ImageName);
            }
            catch (global::Azure.RequestFailedException ex)
            {
                if (ex.Status != 404)
                    throw;

                if (ex.ErrorCode == "ResourceNotFound" && allowCreate)
                {
                    var galleryImageData =  new global::Azure.ResourceManager.Compute.GalleryImageData(imageInfo.Location)
                    {
                        // The definition is Windows, Specialized and Hyper-V Gen2; its identifier
                        // uses a fixed publisher, GalleryName as offer and ImageName as SKU, e.g.
                        // gallery vdi and image base give (Example-Publisher, vdi, base).
                        OSType     = global::Azure.ResourceManager.Compute.Models.SupportedOperatingSystemType.Windows,
                        OSState    = global::Azure.ResourceManager.Compute.Models.OperatingSystemStateType.Specialized,
                        Identifier = new global::Azure.ResourceManager.Compute.Models.GalleryImageIdentifier("Example-Publisher", imageInfo.GalleryName, imageInfo.ImageName),
                        HyperVGeneration = global::Azure.ResourceManager.Compute.Models.HyperVGeneration.V2
                    };

                    // The definition takes its SecurityType from the VM snapshotted when it is
                    // first created; later versions reuse the existing definition unchanged.
                    // vm.Data.SecurityProfile must be set or this throws.
                    galleryImageData.Features.Add(new global::Azure.ResourceManager.Compute.Models.GalleryImageFeature()
                    {
                        Name  = "SecurityType",
                        Value = vm.Data.SecurityProfile.SecurityType.ToString()
                    });

                    // Waits for creation and returns the new image definition.
                    var galleryImage = gallery.GetGalleryImages().CreateOrUpdate(global::Azure.WaitUntil.Completed, imageInfo.ImageName, galleryImageData);
                    return galleryImage.Value;
                }
            }

            return null;
        }
    }
}
