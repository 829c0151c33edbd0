/*
 * Mutable holder for one report parameter: its name, type, prompt and flags, a single string Value
 * even when Multivalue is set, its allowed values and the names of its dependencies.
 */
namespace ReportingSSRS.WebServiceModels.Common
{
    public class RSParameter
    {
        public string Name { get; set; }
        public EnumRSParameterType ParameterType { get; set; }
        public string Prompt { get; set; }
        public bool Hidden { get; set; }
        public bool CanBeNullOrBlank { get; set; }
        public bool Multivalue { get; set; }
        public string Value { get; set; }
        public RSValidValues[] ValidValues { get; set; }
        public string[] Dependencies { get; set; }
        public bool QueryParameter { get; set; }
    }
}
