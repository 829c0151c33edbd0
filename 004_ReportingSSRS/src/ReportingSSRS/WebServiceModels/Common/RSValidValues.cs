/*
 * One allowed choice, pairing a Text string with a Value string.
 */
namespace ReportingSSRS.WebServiceModels.Common
{
    public class RSValidValues
    {
        public string Text { get; set; }
        public string Value { get; set; }
    }
}
