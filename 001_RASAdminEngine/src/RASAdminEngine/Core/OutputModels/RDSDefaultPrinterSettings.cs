/*
 * Holds the three printer-naming options used by both an RDS server and an RDS group. It moves
 * them to and from an XML node, orders and hashes instances by them, and copies them from another
 * instance so that a group can take inherited values without replacing its own object.
 */
using System;
using System.Linq;
using System.Xml.Serialization;

namespace RASAdminEngine.Core.OutputModels
{
    public class RDSDefaultPrinterSettings : RASBaseGenericObj, IComparable<RDSDefaultPrinterSettings>
    {
        #region Peroperties
        public PrnNameFormat PrinterNameFormat { get; internal set; }
        public Boolean RemoveClientNameFromPrinterName { get; internal set; }
        public Boolean RemoveSessionNumberFromPrinterName { get; internal set; }
        #endregion

        #region Abstract implementation
        internal override UInt32 GetDBTableID()
        {
            return 1;
        }

        internal override String GetObjectTableDesc()
        {
            return "RDS Printer Settings";
        }

        /// <summary>
        /// Abstract implementation of serialization
        /// </summary>
        /// <param name="bLoad"> Indicates to save or load data from xml document in memory </param>
        /// <param name="parentNode"> Pointer to reference to node which contains the first level data </param>
        internal override void Serialize(Boolean bLoad, ref System.Xml.XmlNode parentNode)
        {
            // Reads or writes all three values as direct children of the node passed in. For RDS
            // that is the server node; for RDSGroup it is the RDSHSettings node.
            PrinterNameFormat = RASSerialize.Property<PrnNameFormat>(PrinterNameFormat, bLoad, ref parentNode, "PrnNameFma"); 
            RemoveClientNameFromPrinterName = RASSerialize.Property<Boolean>(RemoveClientNameFromPrinterName, bLoad, ref parentNode, "RemClientName");
            RemoveSessionNumberFromPrinterName = RASSerialize.Property<Boolean>(RemoveSessionNumberFromPrinterName, bLoad, ref parentNode, "RemSessionNumber");
        }

        /// <summary>
        /// Base comparison runs first, and a different type is ordered by CompareTypes. Then name
        /// format, client-name removal and session-number removal are compared in that order, and
        /// the first difference decides.
        /// </summary>
        protected override int CompareToValues(RASBaseGenericObj other)
        {
            var result = base.CompareToValues(other);
            if (result != 0) return result;


            if (!(other is RDSDefaultPrinterSettings)) return CompareTypes(other);

            var _other = (RDSDefaultPrinterSettings)other;

            result = PrinterNameFormat.CompareTo(_other.PrinterNameFormat);
            if (result != 0) return result;
            result = RemoveClientNameFromPrinterName.CompareTo(_other.RemoveClientNameFromPrinterName);
            if (result != 0) return result;
            result = RemoveSessionNumberFromPrinterName.CompareTo(_other.RemoveSessionNumberFromPrinterName);
            if (result != 0) return result;

            return result;
        }

        /// <summary>
        /// Built from the three fields alone, without the base hash.
        /// </summary>
        public override int GetHashCode()
        {
            return PrinterNameFormat.GetHashCode() ^
                RemoveClientNameFromPrinterName.GetHashCode() ^
                RemoveSessionNumberFromPrinterName.GetHashCode();
        }

        /// <summary>
        /// Overwrites the three values in place and keeps this instance. other must not be null, or
        /// the first read throws NullReferenceException.
        /// </summary>
        public void CopyFrom(RDSDefaultPrinterSettings other)
        {
            PrinterNameFormat = other.PrinterNameFormat;
            RemoveClientNameFromPrinterName = other.RemoveClientNameFromPrinterName;
            RemoveSessionNumberFromPrinterName = other.RemoveSessionNumberFromPrinterName;
        }

        public int CompareTo(RDSDefaultPrinterSettings other)
        {
            return base.CompareTo(other);
        }
        #endregion
    }
}
