/*
 * Looks up a MAC address for a host given either by name or by IP, which form two separate
 * mandatory parameter sets. The process passes both values to the common helper; the value from
 * the set not in use stays null.
 */
using RASAdminEngine.Core;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Interfaces;
using RASAdminEngine.Core.Process;
using System.Management.Automation;

namespace RASAdminEngine.Processes.MACAddressProc
{
    public class GetMACAddressProcModel : BaseInputModel
    {
        [Parameter(Mandatory = true, ParameterSetName = "HostName", Position = 0)]
        [ValidateLength, RASOptions(ObjectSelector = true)]
        public string HostName { get; set; }

        [Parameter(Mandatory = true, ParameterSetName = "IP", Position = 0)]
        [ValidateLength, RASOptions(ObjectSelector = true)]
        public string IP { get; set; }
    }

    [SignalRCommand("Get", "MACAddress", typeof(GetMACAddressProc), typeof(GetMACAddressProcModel), typeof(string), APIVersion.v5)]
    public class GetMACAddressProc : BaseProcess<GetMACAddressProcModel>
    {
        readonly CommonProcessHelper CommonProcessHelper;
        public GetMACAddressProc(Context context) : base(context)
        {
            CommonProcessHelper = new CommonProcessHelper(CurrentSession);
        }

        protected override object BeginProcess()
        {
            // The empty string is only the initial value for the ref argument and is never
            // returned as a result.
            string macAddress = string.Empty;
            // The helper writes the address through ref and reports success; when it fails, the
            // command returns null.
            if (CommonProcessHelper.GetMACAddress(InputModel.HostName, InputModel.IP, ref macAddress))
                return macAddress;
            return null;
        }
    }
}
