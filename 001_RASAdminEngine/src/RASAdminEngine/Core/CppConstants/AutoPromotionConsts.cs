/*
 * Holds the names and values for automatic promotion settings and their replication, as constants
 * with no methods. The promotion switch, the failback switch and replication all pair with false.
 * The remaining numbers are 30 for the timer and 0 for the other two.
 */
namespace RASAdminEngine.Core.CppConstants
{
	using System.Net.Sockets;
	using System.Management.Automation;
	/// <summary>
	/// Summary description for AutoPromotionConsts.
	/// </summary>
	public static class AutoPromotionConsts {

		public const string P_E_REPLICATEAUTOPROMO				= "RepAutoPromotion";
		public const bool   P_D_REPLICATEAUTOPROMO				= false;

		// Settings
		public const string P_K_AUTOPROMOSETTINGS				= "AutoPromoSettings";
		public const string P_E_AUTOPROMO_ENABLE				= "AllowAutoPromo";
		public const bool P_D_AUTOPROMO_ENABLE					= false;
		public const string P_E_AUTOPROMO_TIMER					= "AutoPromoTimer";
		public const int P_D_AUTOPROMO_TIMER					= 30;

		public const string P_E_AUTOPROMO_ENABLEFAILBACK		= "EnableFailback";
		public const bool P_D_AUTOPROMO_ENABLEFAILBACK			= false;
		public const string P_E_AUTOPROMO_ORIGINALMASTER		= "OriginalMaster";
		public const int P_D_AUTOPROMO_ORIGINALMASTER			= 0;
		public const string P_E_AUTOPROMO_FAILOVERTIME			= "FailoverTime";
		public const int P_D_AUTOPROMO_FAILOVERTIME				= 0;



	}


}
