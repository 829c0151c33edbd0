/*
 * Gathers the names and values for application packages and their versions into one static class
 * of constants with no methods. Most string names sit beside a constant with the same suffix and a
 * matching type. Among these paired values are a uint tag ID of 0 and two booleans.
 */
namespace RASAdminEngine.Core.CppConstants
{
	using System;
	using System.Net.Sockets;
	using System.Management.Automation;
	/// <summary>
	/// Summary description for AppPackageConsts.
	/// </summary>
	public static class AppPackageConsts {
		// -------------------------------------------------------------------------------
		public const string P_K_APPLICATION_PACKAGES = "AppPackages";

		public const string P_E_APPS             = "Apps";
		public const string P_E_DEPENDENCIES     = "Dependencies";
		/// <summary>
		/// Unlike its neighbours, this is not a name: it holds a carriage return and line feed
		/// pair, so any text joined with it spans several lines.
		/// </summary>
		public const string P_E_APPPACKAGE_SEP_DISPLAY = "\r\n";
		public const string P_E_VERSION     = "Version";
		public const string P_D_VERSION     = "";
		public const string P_E_IMAGEPATH   = "ImagePath";
		public const string P_D_IMAGEPATH   = "";
		public const string P_E_PATHINIMAGE = "PathInImage";
		public const string P_D_PATHINIMAGE = "";
		public const string P_E_UNIQUENAME  = "UniqueName";
		public const string P_D_UNIQUENAME  = "";

		// Attributes
		public const string P_E_PACKAGE             = "Package";
		public const string P_D_PACKAGE             = "";
		public const string P_E_TAGID               = "TagID";
		/// <summary>
		/// Typed uint, unlike the int values in the other classes here, so it can't hold a negative
		/// tag ID.
		/// </summary>
		public const uint P_D_TAGID               = 0;
		public const string P_E_TAGNAME             = "TagName";
		public const string P_D_TAGNAME             = "";
		public const string P_E_USEDEF_APPPACKAGESETT = "UseDefAppPackageSett";
		public const bool P_D_USEDEF_APPPACKAGESETT   = true;
		public const string P_E_DISPLAYNAME       = "DisplayName";
		public const string P_D_DISPLAYNAME       = "";
		public const string P_E_PUBLISHER         = "Publisher";
		public const string P_D_PUBLISHER         = "";
		public const string P_E_DISKTYPE          = "DiskType";
		public const string P_K_VERSIONS          = "Versions";
		public const string P_E_EXECUTABLEPATH    = "ExecutablePath";
		public const string P_D_EXECUTABLEPATH    = "";
		/// <summary>
		/// Its text, "Enable", carries no package prefix, so the identifier is the only place that
		/// ties it to packages. Its paired value is false.
		/// </summary>
		public const string P_E_APPPACKAGE_FEATURE_ENABLE           = "Enable";
		public const bool   P_D_APPPACKAGE_FEATURE_ENABLE           = false;


		/// <summary>
		/// Unlike the switch above, this pair's value is true.
		/// </summary>
		public const string P_E_PROVISIONPACKAGE_CERTAUTO              = "ProvisionPackageCertAuto";
		public const bool   P_D_PROVISIONPACKAGE_CERTAUTO              = true;



	}


}
