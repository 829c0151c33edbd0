/*
 * Returns HALB devices: the inherited list-object query fetches the HALB settings, and this
 * process returns either their whole Devices collection or, when DeviceID is given, only the
 * device with that id.
 */
using System.Management.Automation;
using RASAdminEngine.Core;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.Interfaces;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Processes;

namespace RASAdminEngine.Processes
{
    [SignalRCommand("Get", "HALBDevice", typeof(GetHALBDeviceProc), typeof(GetHALBDeviceProcModel), APIVersion.v5)]
    public class GetHALBDeviceProc : GetListObjProc<GetHALBDeviceProcModel, HALBSettings>
    {
        #region construction
        public GetHALBDeviceProc(IContext context) : base(context, RASObject.HALB)
        {
        }
        #endregion

        #region overrides

        protected override object BeginProcess()
        {
            HALBSettings obj = (HALBSettings)base.BeginProcess();

            // Without DeviceID the whole collection is returned, even if it is empty; with it, a
            // missing match raises an error instead of returning null.
            if (InputModel.DeviceID.HasValue)
            {
                //go through that list and find the exact one,
                HALBDevice dev = obj.Devices.Find(device => device.DeviceId == InputModel.DeviceID);
                if (dev == null)
                {
                    // The ObjectNotFound error carries the requested DeviceID as its parameter.
                    throw new RASOperationExceptionWithParams(ErrorCode.AdminEngine_ObjectNotFound, ResourceName.IDS_FAILED_TO_FIND_HALB_DEVICE, InputModel.DeviceID);
                }
                else
                {
                    return dev;
                }
            }
            else
            {
                return obj.Devices;
            }
        }
        #endregion
    }
}
