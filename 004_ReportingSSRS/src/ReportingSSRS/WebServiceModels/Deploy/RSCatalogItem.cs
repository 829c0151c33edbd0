/*
 * Mutable description of one catalog entry: its string ID, Name and Path, its EnumRSCatalogType
 * kind, size, description, hidden flag and creation time.
 */
using ReportingSSRS.WebServiceModels.Common;
using System;

namespace ReportingSSRS.WebServiceModels.Deploy
{
    public class RSCatalogItem
    {
        public string ID { get; set; }
        public string Name { get; set; }
        public string Path { get; set; }
        public EnumRSCatalogType CatalogType { get; set; }
        public int Size { get; set; }
        public string Description { get; set; }
        public bool Hidden { get; set; }
        public DateTime CreationDate { get; set; }
    }
}
