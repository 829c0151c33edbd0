/*
 * Stores how RDP printer names are formed for a host pool. It moves the three values to and from
 * XML attributes through RASSerialize.Property and can copy them from another instance.
 */
using RASSerializeLib.Interfaces;
using System.Xml;

namespace RASAdminEngine.Core.OutputModels.HostPool
{
    /// <summary>
    /// RDP printer settings for host pool
    /// </summary>
    public class RDPPrinterSettings : RASBaseGenericObj
    {
        /// <summary>
        /// These names are the attribute keys used in both directions, so changing one changes
        /// where that value is read from and written to.
        /// </summary>
        private const string _PrinterNameFormatAttrib = "PrnNameFma";
        private const string _RemoveSessionNumberFromPrinterNameAttrib = "RemSessionNumber";
        private const string _RemoveClientNameFromPrinterNameAttrib = "RemClientName";

        /// <summary>
        /// Naming convention for RDP printers
        /// </summary>
        public PrnNameFormat PrinterNameFormat { get; internal set; }

        /// <summary>
        /// Remove session number from printer name
        /// </summary>
        public bool RemoveSessionNumberFromPrinterName { get; internal set; } = false;

        /// <summary>
        /// Remove client name from printer name
        /// </summary>
        public bool RemoveClientNameFromPrinterName { get; internal set; } = false;

        internal override string GetObjectTableDesc()
        {
            return "Host Pool RDP Printer Settings";
        }

        internal override void Serialize(bool bLoad, ref XmlNode parentNode)
        {
            // bLoad picks the direction, and the result is assigned back to the property in both
            // cases.
            PrinterNameFormat = RASSerialize.Property(PrinterNameFormat,
            bLoad,
            ref parentNode,
            _PrinterNameFormatAttrib);

            RemoveSessionNumberFromPrinterName = RASSerialize.Property(RemoveSessionNumberFromPrinterName,
            bLoad,
            ref parentNode,
            _RemoveSessionNumberFromPrinterNameAttrib);

            RemoveClientNameFromPrinterName = RASSerialize.Property(RemoveClientNameFromPrinterName,
            bLoad,
            ref parentNode,
            _RemoveClientNameFromPrinterNameAttrib);
        }

        public void CopyFrom(RDPPrinterSettings other)
        {
            // A null source leaves all three settings unchanged.
            if (other == null)
                return;
            PrinterNameFormat = other.PrinterNameFormat;
            RemoveSessionNumberFromPrinterName = other.RemoveSessionNumberFromPrinterName;
            RemoveClientNameFromPrinterName = other.RemoveClientNameFromPrinterName;
        }
    }
}
