/*
 * Compile-time string constants holding a vendor name and display names for product modules; being
 * const, their values are copied into each referencing assembly when it compiles, so changing one
 * needs those assemblies rebuilt.
 */
namespace CSHelpers
{
	public static class Modules
	{
		public const string COMPANY = "Elratix International GmbH";

		public const string ELRATIXRAS = "Elratix Remote Application Server";
		public const string ELRATIXCLIENT = "Elratix Client";
		public const string GETUSERTOKEN = "Elratix RAS user token tool";
		public const string RASSERIALIZELIB = "RAS Serialize Library";
		public const string RASADMINENGINE = "RAS Administration Engine";
		public const string RASADMIN = "RAS PowerShell Administration Module";
		public const string WEBADMIN = "RAS WEB Administration Service";
		public const string VDIBACKEND = "Elratix VDI Backend";
		public const string VDIINTEROP = "RAS VDI COM Interop";
		/// <summary>
		/// Unlike its spaced, title-style neighbours, this value is a single identifier-style word.
		/// </summary>
		public const string DYNAMIC_MODULE_NAME_FOR_LEGACY_SUPPORT = "RASAdminLegacy";
		public const string APPSERVERCLIENTCLI = "Application Server Client CLI";
		public const string APPSERVERCLIENTCONNECTOR = "Application Server Client Connector";
	}
}
