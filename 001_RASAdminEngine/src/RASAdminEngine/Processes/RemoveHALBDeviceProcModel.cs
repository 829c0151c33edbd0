/*
 * Removes one device from a HALB's settings. The HALB is chosen by id, by name with an optional
 * SiteId, or piped in as an object, and DeviceId names the device. UpdateObject finds that device,
 * removes it from the settings and then, unless NoUnInstall is set, uninitializes it at its IP
 * using the HALB password. The helper and the string codec both come from ParentProcess.
 */
using System.Management.Automation;
using Newtonsoft.Json;
using RASAdminEngine.Core;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Core.Parsing;
using RASAdminEngine.Core.Process;
using RASAdminEngine.Processes;

namespace RASAdminEngine.Processes
{
    public class RemoveHALBDeviceProcModel : ListObjInputModel<HALBSettings>
    {
        #region some constants
        public const string DEFAULT_PARAMETER_SET = "Name";
        #endregion

        #region properties

            #region (primary) ByID

        [Parameter(Position = 0, ParameterSetName = "Id", Mandatory = true)]
        [RASAdminEngine.Core.Attributes.ValidateRange]
        [RASOptions(ObjectSelector=true)]
        public uint HALBId 
        { 
            get { return m_Id; }
            set { m_Id = value; }
        }

        /// <summary>
        /// Mandatory and outside any parameter set, so it is required whichever way the HALB is
        /// chosen.
        /// </summary>
        [Parameter(Position = 2, Mandatory = true)]
        [RASAdminEngine.Core.Attributes.ValidateRange]
        public uint DeviceId { get; set; }
            #endregion

            #region (primary) ByName
        [Parameter(Position = 0, ParameterSetName = "Name", Mandatory = true)]
        [RASAdminEngine.Core.Attributes.ValidateLength(1, 127)]
        [RASOptions(ObjectSelector=true)]
        public string HALBName
        {
            get { return m_Name; }
            set { m_Name = value;}
        }

        [Parameter(Position = 1, ParameterSetName = "Name")]
        [RASAdminEngine.Core.Attributes.ValidateRange]
        [RASOptions(ObjectSelector=true)]
        public new uint SiteId
        {
            get { return m_SiteId; }
            set { m_SiteId = value; }
        }

            #endregion

        [Parameter]
        [RASOptions(HiddenInREST = true)]
        [JsonConverter(typeof(SwitchParameterConverter))]
        public SwitchParameter NoUnInstall
        {
            // Inverse view of m_Uninstall, whose default of true leaves this switch off unless the
            // caller passes it.
            get { return !m_Uninstall; }
            set { m_Uninstall = !(bool)value; }
        }

        [Parameter(ParameterSetName = "InputObject", Mandatory = true, ValueFromPipeline = true, Position = 0)]
        [RASOptions(ObjectSelector=true)]
        public new HALBSettings InputObject 
        { 
            get { return (HALBSettings)m_InputObject; } 
            set { m_InputObject = value;}
        }
        #endregion

        #region private

        /// <summary>
        /// Casts ParentProcess to RemoveHALBDeviceProc, so any other parent type throws an
        /// InvalidCastException on first use.
        /// </summary>
        private ListsProcessHelper ListsProcessHelper
        {
            get 
            { return ((RemoveHALBDeviceProc)ParentProcess).GetListsProcessHelper(); }
        }

        #endregion

        public override string DefaultParameterSetName()
        {
            return DEFAULT_PARAMETER_SET;
        }

        public override bool UpdateObject(HALBSettings model)
        {
            // A null model returns false and changes nothing; otherwise the method returns true or
            // throws.
            if (model == null)
            {
                return false;
            }
            RemoveAndUnInitializeHALBDevice(model);

            return true;
        }

        private void RemoveAndUnInitializeHALBDevice(HALBSettings halbSettings)
        {
            // The device is fetched before removal so its IP is still at hand for
            // uninitialization; if uninitializing throws, the device has already been removed from
            // the settings object.
            HALBDevice device = GetHALBDeviceFromSettings(halbSettings);
            halbSettings.RemoveDevice(device);

            if (NoUnInstall == false)
            {
                UnInitializeHALBDevice(device.DeviceIP, halbSettings.Password);
            }
        }

        private HALBDevice GetHALBDeviceFromSettings(HALBSettings halbSettings)
        {
            HALBDevice device = halbSettings.FindDevice(o => o.DeviceId == this.DeviceId);
            if (device == null)
            {
                // An unknown DeviceId stops the removal with an ObjectNotFound error before the
                // settings are touched.
                throw new Core.Exceptions.RASOperationExceptionWithParams(Core.Exceptions.ErrorCode.AdminEngine_ObjectNotFound, ResourceName.IDS_FAILED_TO_REMOVE_HALB_DEVICE, this.DeviceId);
            }
            return device;
        }

        private void UnInitializeHALBDevice(string deviceIP, SecurePasswordKey halbDevicePassword)
        {
            // Decodes the stored HALB password with the codec before handing it to the helper.
            var securedPassword = halbDevicePassword.GetPasswordReturnNull(GetStringCODEC());
            this.ListsProcessHelper.UnInitHALBDevice(deviceIP, securedPassword);
        }

        /// <summary>
        /// Virtual so a derived class can supply another codec; by default it is the parent
        /// process's session.
        /// </summary>
        internal virtual IStringCODEC GetStringCODEC()
        {
            return ParentProcess.GetSession();
        }
    }
}
