/*
 * Holds a host pool's autoscale settings: an on/off switch, the minimum and maximum server counts
 * from the template, workload thresholds for adding and draining servers, the number of servers
 * added per request, the drain wait value, and whether drained servers are removed after
 * power-off. Serialize maps each one to a shortened XML element name.
 */
using System.Xml;

namespace RASAdminEngine.Core.OutputModels.AVD
{
    public class AutoScale : RASBaseGenericObj
    {
        public bool AutoScaleEnabled { get; internal set; }
        public uint MinServersFromTemplate { get; internal set; }
        public uint MaxServersFromTemplate { get; internal set; }
        public uint WorkloadThreshold { get; internal set; }
        public uint ServersToAddPerRequest { get; internal set; }
        public uint WorkLoadDrain { get; internal set; }
        public uint DrainRemainsBelowSec { get; internal set; }
        public bool RemoveServersAfterDrainAndPowerOff { get; internal set; }

        internal override string GetObjectTableDesc()
        {
            return "AVD HostPool AutoScale Settings";
        }

        /// <summary>
        /// Element names are abbreviated, for example MinServersFromTemplate maps to
        /// MinSrvsFromTemplate and WorkLoadDrain to WrkLoadToDrain, and must stay as written for
        /// existing XML to match.
        /// </summary>
        internal override void Serialize(bool bLoad, ref XmlNode parentNode)
        {
            AutoScaleEnabled = RASSerialize.Property(AutoScaleEnabled, bLoad, ref parentNode, "Autoscale");
            MinServersFromTemplate = RASSerialize.Property(MinServersFromTemplate, bLoad, ref parentNode, "MinSrvsFromTemplate");
            MaxServersFromTemplate = RASSerialize.Property(MaxServersFromTemplate, bLoad, ref parentNode, "MaxSrvsFromTemplate");
            WorkloadThreshold = RASSerialize.Property(WorkloadThreshold, bLoad, ref parentNode, "WrkLoadThreshold");
            ServersToAddPerRequest = RASSerialize.Property(ServersToAddPerRequest, bLoad, ref parentNode, "SrvsToAddPerReq");
            WorkLoadDrain = RASSerialize.Property(WorkLoadDrain, bLoad, ref parentNode, "WrkLoadToDrain");
            DrainRemainsBelowSec = RASSerialize.Property(DrainRemainsBelowSec, bLoad, ref parentNode, "DrainRemainsBelowSec");
            RemoveServersAfterDrainAndPowerOff = RASSerialize.Property(RemoveServersAfterDrainAndPowerOff, bLoad, ref parentNode, "RemoveSrvsAfterDrainAndPwrOff");
        }
    }
}
