/*
 * Holds quick keypad setting names and defaults as compile-time constants, pairing P_E_ entry
 * names with P_D_ defaults; the uint IDs default to 0.
 */
using System;

namespace RASAdminEngine.Core.CppConstants
{
    public static class QuickKeypadConsts
    {
        public const uint P_D_QKP_ID = 0;
        /// <summary>
        /// "Enabled" and "ID" are also values of constants in PublishingConsts.
        /// </summary>
        public const string P_E_QKP_ENABLED = "Enabled";
        public const bool P_D_QKP_ENABLED=true;
        public const string P_E_QKPITEMS = "Items";
        public const string P_E_QKPITEM_ID = "ID";
        public const uint P_D_QKPITEM_ID = 0;
        public const string P_E_QKPITEM_LABEL = "Label";
        public const string P_D_QKPITEM_LABEL = "";
        public const string P_E_QKPITEM_TYPE = "Type";
        public const int P_D_QKPITEM_TYPE = 0;
        public const string P_E_QKPITEMS_ACCELS = "Accels";
    }

}
