/*
 * Holds string names for remote PC settings, values paired with some of them, and the section
 * names "PCs" and "PC"; each member is const, so callers take a compiled copy of its value.
 */
namespace RASAdminEngine.Core.CppConstants
{
    public static class RemotePCConsts
    {
        /// <summary>
        /// Keys
        /// </summary>
        public const string P_E_PCHOST = "Host";
        public const string P_E_PCID = "ID";
        public const string P_E_PCDIRECTADDY = "Direct";
        public const string P_E_PCDESCRIPTION = "Desc";
        public const string P_E_PCPORT = "Port";
        public const int P_D_PCPORT = 3389;
        public const string P_E_PCMAC = "PCMAC";
        public const string P_E_PCENABLE = "UsePC";
        public const bool P_D_PCENABLE = true;
        public const string P_E_PCPROTOCOL = "PCProtocol";
        public const int P_D_PCPROTOCOL = 0;
        public const string P_E_PCCONNTIMEOUT = "PCConnTimeout";
        /// <summary>
        /// 5 * 60 gives 300.
        /// </summary>
        public const int P_D_PCCONNTIMEOUT = (5 * 60);

        public const string P_K_PCS = "PCs";
        public const string P_K_REMOTEPC = "PC";
    }
}
