/*
 * Holds the video capture group of a client session policy. Serialize moves three settings and a
 * list of camera IDs, then derives VideoCaptureUseAllDevices from that list, which is not itself
 * passed to RASSerialize.
 */
using RASSerializeLib.Interfaces;
using System.Collections.Generic;
using System.Xml;

namespace RASAdminEngine.Core.OutputModels.ClientRulesPolicy.Session.LocalDevicesAndResources
{
    public class VideoCaptureDevices : RASBaseGenericObj
    {
        public bool Enabled { get; internal set; }

        public bool EnableCameras { get; internal set; }

        public bool DynamicCameras { get; internal set; }

        public bool VideoCaptureUseAllDevices { get; internal set; }

        public List<string> CamerasIDs { get; internal set; }

        /// <summary>
        /// Starting with an empty list means the first Serialize call hands CSVList a non-null
        /// list.
        /// </summary>
        public VideoCaptureDevices() { CamerasIDs = new List<string>(); }

        internal void Serialize(bool bLoad, ref XmlNode RootNode, ref XmlNode parentNode)
        {
            Enabled = RASSerialize.PropertyFlag(Enabled, bLoad, ref RootNode, "PushFlg2", 524288u, true);

            EnableCameras = RASSerialize.Property(EnableCameras, bLoad, ref parentNode, "EnableCameras");

            DynamicCameras = RASSerialize.Property(DynamicCameras, bLoad, ref parentNode, "DynCameras");

            CamerasIDs = RASSerialize.CSVList(CamerasIDs, bLoad, ref parentNode, "CamerasIDs", ';');

            // This runs on load and save alike, and the flag is set exactly when the list is
            // empty: with zero IDs it becomes true, with two IDs false.
            if (CamerasIDs.Count == 0)
            {
                VideoCaptureUseAllDevices = true;
            }
            else
            {
                VideoCaptureUseAllDevices = false;
            }
        }

        internal override string GetObjectTableDesc()
            => "Local Devices and Resources - Video Capture Devices";
    }
}
