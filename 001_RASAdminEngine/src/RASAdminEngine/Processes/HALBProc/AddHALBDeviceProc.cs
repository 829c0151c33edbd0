/*
 * Adds a device, given by its IPv4 address, to an existing HALB settings object, and can
 * initialize the device first. The input model selects the HALB by name and site, by Id, or by a
 * piped-in object. Its UpdateObject override does the work on the selected HALBSettings.
 * AddHALBDeviceProc only exposes its ListsProcessHelper, which the model reaches through
 * ParentProcess to run the device initialization.
 */
using System.Management.Automation;
using Newtonsoft.Json;
using RASAdminEngine.Core;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Interfaces;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Core.Parsing;
using RASAdminEngine.Core.Process;

namespace RASAdminEngine.Processes.HALBProc
{
    public class AddHALBDeviceProcModel : ListObjInputModel<HALBSettings>
    {
        public const string DEFAULT_PARAMETER_SET = "Name";

        /**
         * The following is used to specify the HALB name
         */

        [Parameter(Position = 0, ParameterSetName = DEFAULT_PARAMETER_SET, Mandatory = true)]
        [RASOptions(ObjectSelector = true)]
        [ValidateLength(1, 127)]
        public string HALBName
        {
            get { return m_Name; }
            set { m_Name = value; }
        }

        [Parameter(Position = 1, ParameterSetName = DEFAULT_PARAMETER_SET)]
        [RASOptions(ObjectSelector = true)]
        [ValidateRange]
        public uint SiteId
        {
            get { return m_SiteId; }
            set { m_SiteId = value; }
        }

        [Parameter(Position = 0, ParameterSetName = "Id")]
        [RASOptions(ObjectSelector = true)]
        [ValidateRange]
        public uint HALBId
        {
            get { return m_Id; }
            set { m_Id = value; }
        }

        [Parameter(Position = 2, Mandatory = true)]
        [ValidateIPV4]
        public string DeviceIP { get; set; }
        
        /**
         * NOT TO BE USED.
         * Is only for RAS API (PowerShell) backward compatibility
         */
        [RASOptions(HiddenInREST = true)]
        [Parameter(Position = 3)]
        [JsonConverter(typeof(SwitchParameterConverter))]
        public SwitchParameter NoInstall
        {
            // NoInstall is stored inverted in m_Install: setting the switch to true turns
            // initialization off, and the getter reports the inverse of m_Install.
            get { return !m_Install; }
            set { m_Install = !value; }
        }

        [Parameter(ParameterSetName = "InputObject", Mandatory = true, ValueFromPipeline = true, Position = 0)]
        [RASOptions(ObjectSelector = true)]
        public HALBSettings InputObject
        {
            get { return (HALBSettings)m_InputObject; }
            set { m_InputObject = value; }
        }
        internal HALBSettings HALBSettings { get; set; }

        public override string DefaultParameterSetName()
        {
            return DEFAULT_PARAMETER_SET;
        }

        public override bool UpdateObject(HALBSettings model)
        {
            // Returns false and changes nothing when there is no HALB object to update.
            if (model == null)
                return false;
            // Initialization runs before the address is added, so if InitHALBDevice throws,
            // TryAddDevice is never reached and the settings stay without the new device.
            if (!NoInstall)
            {
                // The password stored on the HALB settings is decrypted with the current session
                // and handed to the device initialization.
                string password = DecryptPassword(model.Password);
                GetListsProcessHelper().InitHALBDevice(SiteId, DeviceIP, password);
            }
            model.TryAddDevice(DeviceIP);

            return true;
        }

        private ListsProcessHelper GetListsProcessHelper()
        {
            // Requires the parent process to be an AddHALBDeviceProc; with any other parent the
            // as-cast yields null and the call throws NullReferenceException.
            return (ParentProcess as AddHALBDeviceProc).GetProcessHelper();
        }

        protected virtual string DecryptPassword(SecurePasswordKey securePasswordKey)
        {
            return securePasswordKey.GetPasswordReturnNull(ParentProcess.GetSession());
        }
    }

    [SignalRCommand("Add", "HALBDevice", typeof(AddHALBDeviceProc), typeof(AddHALBDeviceProcModel), APIVersion.v5)]
    public class AddHALBDeviceProc : SetListObjProc<AddHALBDeviceProcModel, HALBSettings>
    {
        public AddHALBDeviceProc(IContext context) : base(context, RASObject.HALB) { }

        internal ListsProcessHelper GetProcessHelper()
        {
            return ListsProcessHelper;
        }
    }
}
