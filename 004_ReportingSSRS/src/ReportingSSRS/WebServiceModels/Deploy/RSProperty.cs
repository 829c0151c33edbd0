/*
 * Serializable pair of a name and a value, both held as strings.
 */
using System;

namespace ReportingSSRS.WebServiceModels.Deploy
{
    [Serializable]
    public class RSProperty
    {
        public string Name { get; set; }
        public string Value { get; set; }
    }
}
