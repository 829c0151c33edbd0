using System;
using System.Collections.Generic;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Core.OutputModels.Host;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.Interfaces;
using RASAdminEngine.Processes.VDIHostPoolProc;
using RASAdminEngine.Processes.VDIHostProc;
using System.Xml;
using System.Globalization;

namespace RASAdminEngine.Core.Process
{
    /// <summary>
    /// This class provide the process helper methods for VDI - Added for RASAdmin/PSEngine v11.0 release
    /// </summary>
    public class VDIProcessHelper : GenericProcessHelper
    {
        public VDIProcessHelper(IRemoteSettings session) : base(session) { }

        internal const string inputObjParamSet = "InputObject";

        #region Internal methods used for process methods

        /// <summary>
        /// siteId is passed by reference and may be changed by the server, and the returned value
        /// is used for every host. One host that fails to serialize throws and discards the whole
        /// list.
        /// </summary>
        internal List<VDIPersistentHost> GetListOfVDIPersHostObj(uint siteId)
        {
            XmlDocument doc = new XmlDocument();
            string err = "";

            uint retVal = CurrentSession.GetListOfPersHosts(ref siteId, ref doc, ref err);
            if (!CurrentSession.IsSuccess(retVal))
                throw new RASOperationExceptionWithParams((ErrorCode)retVal, ResourceName.IDS_FAILED_TO_RETRIEVE_LIST_OF_VDI_PERSISTENT_HOST, err);

            // bInstalled is shared across iterations, so one host's value is what the next host's
            // call starts with.
            bool bInstalled = false;
            List<VDIPersistentHost> hostList = new List<VDIPersistentHost>();
            // Each ItemList child must hold an ID and a RootXML node. A missing node makes the
            // parse or OuterXml below throw.
            XmlNodeList nodes = doc.SelectSingleNode("ItemList").ChildNodes;
            for (int i = 0; i < nodes.Count; ++i)
            {
                XmlNode tempItem = nodes[i].SelectSingleNode("ID");
                uint ID = uint.Parse(tempItem.InnerText, CultureInfo.CurrentCulture);

                XmlNode rootXML = nodes[i].SelectSingleNode("RootXML");
                // Each host's RootXML is copied into its own document because SerializeObject
                // takes a whole document by reference.
                XmlDocument xDoc = new XmlDocument();
                xDoc.LoadXml(rootXML.OuterXml);

                VDIPersistentHost newHost = new VDIPersistentHost();
                if (!newHost.SerializeObject(CurrentSession, true, ref xDoc, ref ID, ref siteId, ref bInstalled, ref err))
                {
                    throw new RASSerializationException(ResourceName.IDS_ERROR_MESSAGE, err);
                }
                hostList.Add(newHost);
            }
            CurrentSession.Log($"Successfully retrieved {hostList.Count} VDI Persistent Host Objects", LogLevel.Verbose);
            return hostList;
        }

        internal void RemovePersHostObjByID(uint hostId, string desktopId, uint siteId)
        {
            string err = "";
            uint retVal = CurrentSession.RemovePersHostByID(hostId, desktopId, siteId, ref err);
            if (!CurrentSession.IsSuccess(retVal))
                throw new RASOperationExceptionWithParams((ErrorCode)retVal, ResourceName.IDS_FAILED_TO_REMOVE_VDI_PERSISTENT_HOST, err);
            CurrentSession.Log($"Successfully removed VDI Persistent Host - Host ID: {desktopId}", LogLevel.Verbose);
        }

        internal void SetPersHostObj(uint hostId, string desktopId, uint siteId, string user, string sid, string device)
        {
            //Convert user\domain to user@domain
            if (!String.IsNullOrEmpty(user) && user.Contains("\\"))
            {
                string[] userSplit = user.Split('\\');
                user = userSplit[userSplit.Length - 1] + "@" + userSplit[0];
            }
            string err = "";
            uint retVal = CurrentSession.SetPersHost(hostId, desktopId, siteId, user, sid, device, ref err);
            if (!CurrentSession.IsSuccess(retVal))
                throw new RASOperationExceptionWithParams((ErrorCode)retVal, ResourceName.IDS_FAILED_TO_SET_VDI_PERSISTENT_HOST, err);
            CurrentSession.Log($"Successfully set VDI Persistent Host - Host ID: {desktopId} (User: {user}, SID: {sid}, Device: {device})", LogLevel.Verbose);
        }

        /// <summary>
        /// Returns true only on success; a failure code throws with the action name and any server
        /// text.
        /// </summary>
        internal bool VDIControlHostAction(string Id, uint ProviderId, uint siteId, VMPowerAction vmAction)
        {
            //Call PS API
            string err = "";

            uint retVal = CurrentSession.VDIControlHost(Id, ProviderId, siteId, (uint)vmAction, ref err);
            if (!CurrentSession.IsSuccess(retVal))
            {
                string errMsg = "Failed VM control action: " + vmAction.ToString();
                if (!String.IsNullOrEmpty(err)) { errMsg = errMsg + " - " + err; }

                throw new RASSerializationException((ErrorCode)retVal, ResourceName.IDS_ERROR_MESSAGE, errMsg);
            }
            CurrentSession.Log($"Successfully sent VM action", LogLevel.Verbose);
            return true;
        }

        /// <summary>
        /// Fills a placeholder VM for integration testing with fixed values. Id must not be null,
        /// because IndexOf would throw.
        /// </summary>
        internal static void UpdateWithFakeDetails(BaseVM v, string Id, uint ProviderId)
        {
            v.Id = Id;
            v.ProviderId = ProviderId;
            v.m_HostOSState = VDIHostOSState.Unknown;
            v.m_AgentVersion = "3";
            // This is an exact type check, so subclasses of VM do not get the pool, OS version and
            // OS type filled in.
            if (v.GetType() == typeof(VM))
            {
                VM vm = (VM)v;
                vm.NativePoolId = "1";
                vm.m_OSVersion = "Windows";
                vm.m_OSType = OSType.Windows;
            }
            //Get template ID if the VM is a host from template
            int tempStringPos = Id.IndexOf("_From_Template_", StringComparison.CurrentCultureIgnoreCase);
            if (tempStringPos != -1)
            {
                // 15 is the length of "_From_Template_", so this skips the marker. Example: an Id
                // ending in "_From_Template_12" gives template ID 12. Everything after the marker
                // must parse as a uint, or uint.Parse throws. That includes an empty remainder.
                tempStringPos += 15;
                v.m_TemplateID = uint.Parse(Id.Substring(tempStringPos, Id.Length - tempStringPos), CultureInfo.CurrentCulture);
                v.Name = "FAKE_VDI_HOST_FROM_TEMPLATE";
            }
            else
            {
                v.Name = "FAKE_VDI_HOST";
            }
        }

        /// <summary>
        /// Returns the VMs for Id (empty means the full list) or the hosts of a template. A server
        /// failure throws unless the test prefix applies.
        /// </summary>
        internal List<VMType> GetVMList<VMType>(string Id, uint ProviderId, uint siteId, uint vdiTemplateId = 0, string persUserName = "", bool isHostOnly = false) where VMType : BaseVM, new()
        {
            string err;
            uint retVal;
            XmlDocument doc = new XmlDocument();
            List<VMType> hostsList = new List<VMType>();
            err = "";
            retVal = 0;
            // A non-zero template ID selects the template host list. Id is then not sent to the
            // server, but it still decides the fake-host handling below.
            if (vdiTemplateId != 0)
            {
                retVal = CurrentSession.GetTemplateHostList(vdiTemplateId, ProviderId, siteId, persUserName, isHostOnly, ref doc, ref err);
            }
            else
            {
                retVal = CurrentSession.GetHostList(
                    Id,             // Id: Host ID or empty to get the full list
                    ProviderId,     // pid type 
                    siteId,
                    persUserName,
                    isHostOnly,
                    2013,
					ref doc,
                    ref err
                );
             }
            // A failed host list is tolerated only for the integration test prefix, and the fake
            // VM is appended below instead. The document may then be empty, which the null root
            // check covers.
            if (!CurrentSession.IsSuccess(retVal))
            {
                if (Id != null && Id.StartsWith("fake_guest_agent_for_integration_testing", StringComparison.CurrentCultureIgnoreCase) == true)
                {
                    //continue on the fake vdi host
                }
                else
                {
					string errMsg = "Failed to load list of hosts";
					if (!String.IsNullOrEmpty(err)) { errMsg = errMsg + " - " + err; }

					throw new RASSerializationException((ErrorCode)retVal, ResourceName.IDS_ERROR_MESSAGE, errMsg);
                }
            }

            XmlNode root = doc.SelectSingleNode("RootXML");
            if (root != null) RASSerialize.List(hostsList, true, ref root, "Guest0000", 1, false);


            // The fake VM is appended whenever the Id has the test prefix, even when the server
            // call succeeded and returned hosts. Its site comes from the provider, so a missing
            // provider throws a RASException.
            if(Id != null && Id.StartsWith("fake_guest_agent_for_integration_testing", StringComparison.CurrentCultureIgnoreCase) == true)
            {
                OutputModels.Provider.Provider p; 
                try
                {
                    p = (OutputModels.Provider.Provider)GetListObjByID(RASObject.Provider, ProviderId, false, false);
                }
                catch (RASException)
                {
                    throw;
                }
                VMType vm = new VMType();
                vm.SiteId = p.SiteId;
                UpdateWithFakeDetails(vm, Id, ProviderId);
                hostsList.Add(vm);
                
            }

            CurrentSession.Log($"Successfully retrieved {hostsList.Count} VMs", LogLevel.Verbose);
            return hostsList;
        }

        /// <summary>
        /// Exactly one match is required, and none or several throw ObjectNotFound. hostID is
        /// passed on as the provider ID.
        /// </summary>
        internal VMType GetVMObj<VMType>(uint siteID, uint hostID, string desktopID, bool isHostOnly) where VMType : BaseVM, new()
        {
            List<VMType> vmsList = GetVMList<VMType>(desktopID, hostID, siteID, 0, "", isHostOnly);
            if (vmsList.Count != 1) { throw new RASOperationException(ErrorCode.AdminEngine_ObjectNotFound, ResourceName.IDS_SPECIFIED_VM_WAS_NOT_FOUND); }
            return vmsList[0];
        }

        internal VMType GetVDIHostObj<VMType>(uint siteID, uint hostID, string desktopID) where VMType : BaseVM, new()
        {
            // Templates are rejected, so only hosts come back.
            VMType v = GetVMObj<VMType>(siteID, hostID, desktopID, true);
            //Check if this is a template, we only accept host
            if (v.m_IsTemplate) { throw new RASOperationException(ErrorCode.AdminEngine_InvalidData, ResourceName.IDS_VM_IS_A_VDITEMPLATE); }
            return v;
        }

        internal void AddVDIHostObj(uint poolId, string desktopId, uint providerId, VDIHostPoolMemberType poolMemberType, InstallFlags flags,
                                    string computerName)
        {
            AddVDIHostPoolMemberProcModel model = new AddVDIHostPoolMemberProcModel();
            model.Name = computerName;
            model.VMId = desktopId;
            model.VDIHostPoolId = poolId;
            model.Type = poolMemberType;
            model.ProviderId = providerId;
            // The host is added by updating the pool object, with flags passed through as a raw
            // uint.
            UpdateRASObjByID(model, RASObject.VDIHostPool, poolId, (uint)flags);
        }

        internal void RemoveVDIHostObj(RemoveVDIHostProcModel model, string Password = "")
        {
            // The host is looked up with site 0, and the removal uses its own SiteId, so the
            // caller supplies no site.
            VDIHost hostFromTemplateObj = GetVDIHostObj<VDIHost>(0, model.ProviderId, model.Id);
            // Fake test hosts are flagged as not real for the removal call.
            bool isRealHost = !hostFromTemplateObj.Id.StartsWith("fake_guest_agent_for_integration_testing", StringComparison.CurrentCultureIgnoreCase);
            string vmName = hostFromTemplateObj.Name;
            // "%Default%" is sent as an empty VM name.
            if (String.Compare(vmName, "%Default%", StringComparison.CurrentCultureIgnoreCase) == 0) vmName = ""; //If no VMName is specified, then set as default as empty
            string err = "";
            uint retVal = CurrentSession.RemoveHostObj(model.ProviderId, hostFromTemplateObj.SiteId, model.Id, vmName, !(bool)model.NoUninstall, model.Username, Password, isRealHost, ref err);
            if (CurrentSession.IsSuccess(retVal))
            {
                // Success can still carry text, and it is logged as a warning.
                if (err.Length > 0)
                    CurrentSession.Log(err, LogLevel.Warning);
            }
            else
            {
                throw new RASOperationExceptionWithParams((ErrorCode)retVal, ResourceName.IDS_FAILED_TO_REMOVE_VDI_HOST, err);
            }
        }

        internal List<VMType> GetVDIHostList<VMType>(string vdiHostId, uint? ProviderId, uint vdiTemplateId, uint siteId = 0, string PersUserName = "") where VMType : BaseVM, new()
        {
            // A null ProviderId becomes -1 cast to uint, i.e. 4294967295 (uint.MaxValue), and that
            // is the provider ID sent to the server.
            List<VMType> vmList = GetVMList<VMType>(vdiHostId, (uint)(ProviderId.HasValue ? (int)ProviderId.Value : -1) , siteId, vdiTemplateId, PersUserName, true);
            List<VMType> vdiHostList = new List<VMType>();
            //Only add the hosts (non templates) to the list to be returned
            foreach (VMType v in vmList.AsReadOnly())
            {
                // Templates are dropped here, so the result can be shorter than the server list,
                // or empty.
                if (v.m_IsTemplate == true) continue;
                VMType vdiHostObj;
                // The exact type is compared, so a subclass of VDIHost takes the other branch.
                // Each result is re-created from the fetched VM. VDIHost needs a constructor
                // taking the VM, and every other type needs one taking the session and the VM, or
                // Activator throws MissingMethodException.
                if (typeof(VMType) == typeof(VDIHost))
                    vdiHostObj = (VMType)Activator.CreateInstance(typeof(VMType), v);
                else
                    vdiHostObj = (VMType)Activator.CreateInstance(typeof(VMType), CurrentSession, v);
                vdiHostList.Add(vdiHostObj);
            }
            return vdiHostList;
        }

        /// <summary>
        /// Adding a template runs in a fixed order. It fetches a blank object of objType (ID 0),
        /// reads it into an object (serialize true), applies the model, writes the object back
        /// (serialize false), then saves. Applying the model before the read would let the read
        /// replace the model's values.
        /// </summary>
        internal RASListObj AddVDITemplateObj(IInputModel model, RASObject objType, string ObjName, uint hostId, 
                                             uint objSiteId, string desktopId, InstallFlags installFlags, 
                                             string computerName = "", string UserName = "", string Password = "")
        {
            XmlDocument doc = new XmlDocument();
            // bInstalled is passed by reference into both serialize calls, so whatever the first
            // call sets reaches the second.
            bool bInstalled = true;
            string err = "";
            uint retVal = CurrentSession.GetNewListObject(
                (uint)objType,      // obj type
                ObjName,            // object name (CDATA type, so invalid characters are ok)
                ref objSiteId,      // site is, 0 is global
                ref doc,            // returned XML data object. Can be empty, but you must still pass a valid XmlDocument reference
                0,                  // ID is always zero for adding objects
                ref err             // returned error message, if any
            );
            if (!CurrentSession.IsSuccess(retVal))
                throw new RASSerializationException((ErrorCode)retVal, ResourceName.IDS_ERROR_MESSAGE, err);

            // Create a new object based on the type and have it populate its variables by the PS XmlDocument* data we got.
            // The object's serialization method here looks for specific node types from the document created in RASEngine.MakeXMLBlock
            XmlNode rootXML = doc.SelectSingleNode("RootXML");
            RASListObj rlObj = (RASListObj)RASObjFactory.GetNewObject(objType, new XMLIdentifierExtractor(rootXML));
            // The saved type ID comes from the object built from the server XML, not from objType
            // directly.
            uint objId = OutputModels.RASBase.RASTypeHelper.GetRASObjectAsUInt32((RASObject)rlObj.GetDBTableID());
            string objTypeDesc = rlObj.GetObjectTableDesc();

            uint newId = 0;
            if (!rlObj.SerializeObject(CurrentSession, true, ref doc, ref newId, ref objSiteId, ref bInstalled, ref err))
                throw new RASSerializationException(ResourceName.IDS_ERROR_MESSAGE, err);

            model.UpdateObject(rlObj);

            // Source object was modified in updateObject(), so save it to the source XML file.
            // The object's serialization method here looks for specific node types from the document created in RASEngine.MakeXMLBlock
            if (!rlObj.SerializeObject(CurrentSession, false, ref doc, ref newId, ref objSiteId, ref bInstalled, ref err))
                throw new RASSerializationException(ResourceName.IDS_ERROR_MESSAGE, err);

            // Finally, we can call PS to add a new object with the specified type and the serialized XML data
            if (desktopId.StartsWith("fake_guest_agent_for_integration_testing", StringComparison.CurrentCultureIgnoreCase)) {
                    // Desktop IDs with the test prefix are saved as a plain list object, with no
                    // install flags, provider, desktop or credentials. All others go through the
                    // template call, which takes all of these. desktopId must not be null.
                    retVal = CurrentSession.SaveNewListObject(
                                objId,              // The object type ID we retrieved from the original xml
                                ObjName,            // Object name (name of the VM for template)
                                rlObj.GetDocument<XmlDocument>(),    // Send the new XML we just serialized into
                                InstallFlags.None,  // Install Flags
                                "",                 // rdsSIDs
                                "",                 // username
                                "",                 // password
                                ref objSiteId,      // Site ID (i.e. 0 for default site)
                                ref newId,          // Return: set to newly created list's ID or 0 if none is available
                                ref err             // Return: set to an error string, if any
                    );
                    if (!CurrentSession.IsSuccess(retVal))
                        throw new RASOperationExceptionWithParams((ErrorCode)retVal, ResourceName.IDS_FAILED_TO_ADD, objTypeDesc, err);

            } else {
                    retVal = CurrentSession.SaveNewVDITemplateObject(
                                objId,              // The object type ID we retrieved from the original xml
                                ObjName,            // Object name (name of the VM for template)
                                rlObj.GetDocument<XmlDocument>(),    // Send the new XML we just serialized into
                                hostId,             // Provider Id
                                desktopId,          // Desktop ID
                                computerName,       //computer name
                                UserName,           //admin username
                                Password,           //admin password
                                installFlags,       //install flags
                                ref objSiteId,      // Site ID (i.e. 0 for default site)
                                ref newId,          // Return: set to newly created list's ID or 0 if none is available
                                ref err             // Return: set to an error string, if any
                    );
                    if (!CurrentSession.IsSuccess(retVal))
                        throw new RASOperationExceptionWithParams((ErrorCode)retVal, ResourceName.IDS_FAILED_TO_ADD, objTypeDesc, err);

            }
            CurrentSession.Log($"Successfully added {objTypeDesc} with ID:{newId}", LogLevel.Verbose);

            // The object is re-read by its new ID, so the caller gets the stored state rather than
            // rlObj.
            return GetListObjByID(objType, newId, false, false, 0);
        }

        internal void DelVDITemplateObj(RASObject objType, string ObjName, uint objId, bool bDeleteAllCreatedHosts)
        {
            // This object is built only to get the type description used in messages.
            string objTypeDesc = ((RASListObj)RASObjFactory.GetNewObject(objType, null)).GetObjectTableDesc();
            string err = "";

            // Test templates are removed as ordinary list objects, so bDeleteAllCreatedHosts has
            // no effect for them.
            if (ObjName.StartsWith("FAKE-VDI-TEMPLATE", StringComparison.CurrentCultureIgnoreCase))
            {
                DelListObj(objType, ObjName, objId, false);
                CurrentSession.Log($"Successfully removed {objTypeDesc} - {ObjName}", LogLevel.Verbose);
            }
            else
            {
                uint retVal = CurrentSession.RemoveVDITemplateObj((uint)objType,    // obj type (pass public CSharpRAS.RASObjectTypes type here)
                                                                  objId,            // The ID of the PubList you want to delete
                                                                  bDeleteAllCreatedHosts,
                                                                  ref err           // This gets set to an error string, if any
                );
                if (CurrentSession.IsSuccess(retVal))
                {
                    if (!String.IsNullOrEmpty(err)) CurrentSession.Log(err, LogLevel.Warning);
                    CurrentSession.Log($"Successfully removed {objTypeDesc} - {ObjName}", LogLevel.Verbose);
                }
                else
                {
                    throw new RASOperationExceptionWithParams((ErrorCode)retVal, ResourceName.IDS_FAILED_TO_REMOVE, objTypeDesc, err);
                }
            }
        }

        /// <summary>
        /// Enters maintenance mode for one template version without updating hosts immediately.
        /// Returned text is logged as a warning in place of the success line.
        /// </summary>
        internal void PutVDITemplateInMaintenanceMode(RASObject objType, OutputModels.Template.Template templateObj, 
                                                      uint templateVersionID)
        {
            string objTypeDesc = templateObj.GetObjectTableDesc();
            string err = "";
            uint retVal = CurrentSession.ToggleVDITempMaintenanceMode((uint)objType,         // obj type, VDITemplate or VDIPermTemplate
                                                                        templateObj.Id,        // The ID of the PubList you want to modify
                                                                        templateVersionID,     // Template version ID
                                                                        templateObj.SiteId,    // The siteId the template was saved at
                                                                        false,                 // Only used when entering maintenance mode: whether we should update hosts immediately
                                                                        true,                  // enter maintenance mode
                                                                        false,                 // Only used when exiting maintenance mode: whether we should create a new template version
                                                                        ref err);              // This gets set to an error string, if any
            if (!CurrentSession.IsSuccess(retVal))
                throw new RASOperationExceptionWithParams((ErrorCode)retVal, ResourceName.IDS_FAILED_TO_TOGGLE_MAINTENANCE_MODE, objTypeDesc, err);
            if (!String.IsNullOrEmpty(err))
                CurrentSession.Log(err, LogLevel.Warning);
            else
                CurrentSession.Log($"Successfully entered maintenance mode for {objTypeDesc} - {templateObj.GetObjectName()}", LogLevel.Verbose);
        }

        /// <summary>
        /// Exits maintenance mode with the version fixed at uint.MaxValue. The force-stop and
        /// create-version choices come from the caller. Returned text is logged as a warning in
        /// place of the success line.
        /// </summary>
        internal void ExitVDITemplateFromMaintenanceMode(RASObject objType, OutputModels.Template.Template templateObj, 
                                                         bool bForceStopUpdateHosts, bool createVersion)
        {
            string objTypeDesc = templateObj.GetObjectTableDesc();
            string err = "";
            uint retVal = CurrentSession.ToggleVDITempMaintenanceMode((uint)objType, // obj type, VDITemplate or VDIPermTemplate
                                                                        templateObj.Id,
                                                                        uint.MaxValue,
                                                                        templateObj.SiteId,    // The siteId the template was saved at
                                                                        bForceStopUpdateHosts,
                                                                        false,                 // Only used when entering maintenance mode
                                                                        createVersion,         
                                                                        ref err);              // This gets set to an error string, if any
            if (!CurrentSession.IsSuccess(retVal))
                throw new RASOperationExceptionWithParams((ErrorCode)retVal, ResourceName.IDS_FAILED_TO_TOGGLE_MAINTENANCE_MODE, objTypeDesc, err);
            if (!String.IsNullOrEmpty(err))
                CurrentSession.Log(err, LogLevel.Warning);
            else
                CurrentSession.Log($"Successfully exited maintenance mode for {objTypeDesc} - {templateObj.GetObjectName()}", LogLevel.Verbose);
        }

        internal void RecreateVDITemplateHosts(RASObject objType, OutputModels.Template.Template templateObj,
                                               uint templateVersionId, string desktopID, bool bRecreateAllHosts)
        {
            string objTypeDesc = templateObj.GetObjectTableDesc();
            string err = "";
            uint retVal = CurrentSession.RecreateVDITempHosts((uint)objType,        // obj type, VDITemplate or VDIPermTemplate
                                                                    templateObj.Id,
                                                                    templateVersionId,
                                                                    templateObj.ProviderId,
                                                                    templateObj.SiteId,
                                                                    desktopID,
                                                                    bRecreateAllHosts,
                                                                    ref err);
            if (!CurrentSession.IsSuccess(retVal))
                throw new RASOperationExceptionWithParams((ErrorCode)retVal, ResourceName.IDS_FAILED_TO_RECREATE_HOSTS_FOR, objTypeDesc, err);

            CurrentSession.Log($"Successfully re-creating desktops for {objTypeDesc} - {templateObj.GetObjectName()}", LogLevel.Verbose);
        }

        /// <summary>
        /// Templates named with the FAKE-VDI-TEMPLATE prefix get one fake host added to their
        /// native pool. All others ask the server for noOfHostsToCreate hosts.
        /// </summary>
        internal void CreateNewVDITemplateHosts(RASObject objType, OutputModels.Template.Template templateObj, uint templateVersionId, 
                                                uint noOfHostsToCreate)
        {
            if (templateObj.Name.StartsWith("FAKE-VDI-TEMPLATE", StringComparison.CurrentCultureIgnoreCase))
            {
                // The fake desktop ID ends with the template ID so UpdateWithFakeDetails can parse
                // it back. The pool ID is parsed from NativePoolId, which must be numeric. The
                // version and host count are not used, and exactly one host is added.
                string fakeDesktopId = "fake_guest_agent_for_integration_testing_From_Template_" + templateObj.Id;
                AddVDIHostObj(uint.Parse(templateObj.Advanced.NativePool.NativePoolId), fakeDesktopId, templateObj.ProviderId, VDIHostPoolMemberType.Host, InstallFlags.None, templateObj.Name);
            }
            else
            {
                string objTypeDesc = templateObj.GetObjectTableDesc();
                string err = "";
                uint retVal = CurrentSession.CreateNewVDITempHosts((uint)objType,    // obj type, VDITemplate or VDIPermTemplate
                                                                    templateObj.Id,
                                                                    templateVersionId,
                                                                    templateObj.ProviderId,
                                                                    templateObj.SiteId,
                                                                    noOfHostsToCreate,
                                                                    ref err);
                if (!CurrentSession.IsSuccess(retVal))
                    throw new RASOperationExceptionWithParams((ErrorCode)retVal, ResourceName.IDS_FAILED_TO_CREATE_NEW_HOSTS_FOR, objTypeDesc, err);

                CurrentSession.Log($"Successfully created [{noOfHostsToCreate}] host(s) for {objTypeDesc} - {templateObj.GetObjectName()}", LogLevel.Verbose);
            }
        }

        /// <summary>
        /// Applies the model and saves the template, and a null templateObj does nothing. On any
        /// failure the lock is released first when bLock is set, then the error is rewrapped. A
        /// RASException keeps its error code; anything else becomes AdminEngine_InvalidResult. On
        /// success the lock is left to the caller.
        /// </summary>
        internal void UpdateVDITemplateObj(RASObject objType, IInputModel model, RASListObj templateObj, bool bLock, uint flags = 0)
        {
            try
            {
                if (templateObj != null)
                {
                    model.UpdateObject(templateObj);
                    SetVDITemplateObj(objType, templateObj, flags);
                }
            }
            catch (RASException e)
            {
                if (bLock) UnlockObj(templateObj);
                throw new RASOperationException(e.ErrorCode, ResourceName.IDS_ERROR_OCCURRED, e);
            }
            catch (Exception e)
            {
                if (bLock) UnlockObj(templateObj);
                throw new RASOperationException(ErrorCode.AdminEngine_InvalidResult, ResourceName.IDS_ERROR_OCCURRED, e);
            }
        }

        internal void SetVDITemplateObj(RASObject objType, RASListObj templateObj, uint flags = 0)
        {
            XmlDocument doc = new XmlDocument();
            uint objID = 0, siteId = 0;
            bool bInstalled = false;
            string err = "";
            // objID and siteId start at 0 and are filled from the object by this write; they then
            // address the update.
            if (!templateObj.SerializeObject(CurrentSession, false, ref doc, ref objID, ref siteId, ref bInstalled, ref err))
                throw new RASSerializationException(ResourceName.IDS_ERROR_MESSAGE, err);

            string objName = templateObj.GetObjectName();
            uint retVal = CurrentSession.SetVDITemplateObj((uint)objType,       // obj type, VDITemplate or VDIPermTemplate
                                                           objID,               // The ID of the PubList (if retreived via getListObjByID) or 0 for new lists
                                                           siteId,              // The site the to-be modified list is at
                                                           objName,             // Name of the template (as it will appear in the Admin Console)
                                                           flags,               // Set this to the VDITempModifyFlags
                                                           doc,              // Pass the XML data that will be used for the modification
                                                           ref err);            // Return an error string, if any

            if (!CurrentSession.IsSuccess(retVal))
                throw new RASOperationExceptionWithParams((ErrorCode)retVal, ResourceName.IDS_FAILED_TO_UPDATE, templateObj.GetObjectTableDesc(), err);
        }

        internal void ExecuteVDISessionCmd(uint serverId, string DesktopID, uint siteId, uint cmd, uint processID, string msg, string msgTitle="", string hostName="")
        {
            string err = "";
            uint retVal = CurrentSession.ExecVDISessionCmd(
                            serverId,                       // Provider Id. You can pass 0 if you want the Admin Engine to find the corresponding servers for you
                            DesktopID,                      // Desktop Id
                            hostName,                       // Host name
                            siteId,                         // Site id
                            cmd,                            // Command, must be one of the VDI Session Commands (e.g. VDIONLINE)
                            processID,                      // Windows Process ID. Must be set when using VDIENDPROCESS
                            msgTitle,                       // Windows message title. Must be set when using VDISHOWMESSAGE
                            msg,                            // Windows Message String. Must be set when using VDISHOWMESSAGE
                            ref err                         // Error string, if any
            );
            // The command appears in the error by its number, formatted with the current culture.
            if (!CurrentSession.IsSuccess(retVal))
                throw new RASOperationExceptionWithParams((ErrorCode)retVal, ResourceName.IDS_FAILED_TO_SEND_VDI_SESSION_COMMAND, cmd.ToString(CultureInfo.CurrentCulture), err);
            // Unlike the maintenance-mode calls, a warning does not replace the success line; both
            // are logged.
            if (!String.IsNullOrEmpty(err))
                CurrentSession.Log(err, LogLevel.Warning);
            CurrentSession.Log($"Successfully sent VDI session command: {cmd.ToString(CultureInfo.CurrentCulture)}", LogLevel.Verbose);
        }
        #endregion

    }
}
