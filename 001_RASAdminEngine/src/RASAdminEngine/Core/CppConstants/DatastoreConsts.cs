/*
 * Field names for a datastore entry and for the datastore list, plus a setting whose codes choose
 * the datastore source: template (0) or selection (1).
 */
using System;

namespace RASAdminEngine.Core.CppConstants
{
    public static class DatastoreConsts
    {
        public const string P_E_LB_DATASTORE_ID = "Id";
        public const string P_E_LB_DATASTORE_NAME = "Name";
        public const string P_E_LB_DATASTORE_TYPE = "Type";
        public const string P_E_LB_DATASTORE_STATUS = "Status";
        public const string P_E_LB_DATASTORE_TOTALDISKSPACEMB = "TotalDiskSpaceMb";
        public const string P_E_LB_DATASTORE_FREEDISKSPACEMB = "FreeDiskSpaceMb";
        /// <summary>
        /// These two names hold lists of IDs, one for ESXi hosts and one for clusters.
        /// </summary>
        public const string P_E_LB_DATASTORE_ESXIHOSTIDLIST = "EsxiHostIDs";
        public const string P_E_LB_DATASTORE_CLUSTERIDLIST = "ClusterIDs";

        public const string P_E_LB_DATASTORE_LIST = "Datastores";

        public const string P_E_LB_DATASTORESOURCE = "DatastoreSource";
        public const int P_V_LB_DATASTORESOURCE_TEMPLATE = 0;
        public const int P_V_LB_DATASTORESOURCE_SELECTION = 1;
        /// <summary>
        /// The default source is template, code 0.
        /// </summary>
        public const int P_D_LB_DATASTORESOURCE = P_V_LB_DATASTORESOURCE_TEMPLATE;
    }
}
