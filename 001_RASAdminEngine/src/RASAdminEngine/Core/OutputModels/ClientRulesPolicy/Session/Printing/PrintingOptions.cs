/*
 * Holds the printing options of a client session policy: data format, printer preference and a
 * named printer, all read or written under parentNode by Serialize.
 */
using RASSerializeLib.Interfaces;
using System.Xml;

namespace RASAdminEngine.Core.OutputModels.ClientRulesPolicy.Session.Printing
{
    public class PrintingOptions : RASBaseGenericObj
    {
        public PrintingDataFormat DataFormat { get; internal set; }

        public ClientPrinterPreference PrinterPreference { get; internal set; }

        public string SpecificPreferredPrinter { get; internal set; }

        internal override string GetObjectTableDesc()
            => "RAS Client Policy - Sessions - Sessions Printing - Printing Options";

        /// <summary>
        /// Unlike the other groups, this one has no Enabled switch, so nothing here touches
        /// PushFlg1 or PushFlg2.
        /// </summary>
        internal void Serialize(bool bLoad, ref XmlNode RootNode, ref XmlNode parentNode)
        {
            DataFormat = RASSerialize.Property(DataFormat, bLoad, ref parentNode, "PrintFormat");

            PrinterPreference = RASSerialize.Property(PrinterPreference, bLoad, ref parentNode, "PrintPref", false);

            SpecificPreferredPrinter = RASSerialize.Property(SpecificPreferredPrinter, bLoad, ref parentNode, "SpecPref", false);
        }
    }
}
