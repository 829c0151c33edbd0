/*
 * Base class for the RAS cmdlets. A static constructor runs once: it subscribes the logoff handler
 * to the shared event bus, registers the native module, picks the API version and creates global
 * aliases. The chosen version is kept in one static field that GetApiVersion reads, so every
 * cmdlet instance sees the same value. Each instance forwards engine log messages to PowerShell
 * streams and saves the auth token in CurrentPSSession after authentication. It also exposes
 * virtual hooks that derived cmdlets override.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Collections;
using System.Collections.ObjectModel;
using System.Management.Automation;
using RASAdminEngine.Core;
using RASAdminEngine.Core.CodeEmission;
using RASAdminEngine.Core.Events;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.Extensions;
using RASAdminEngine.Core.Interfaces;
using RASAdminEngine.Core.Process;
using System.Reflection;
using RASAdmin.Attributes;

namespace RASAdmin.Helpers
{
    public class RASCmdlet : PSCmdlet, IProcessHandler, ITypeAugmenterManager, ILoggingHandler
    {
        /// <summary>
        /// Default used when neither the registry nor the loaded module gives a defined version;
        /// Initialize may overwrite it once at type setup.
        /// </summary>
        protected static APIVersion APIVersion = APIVersion.v20;

		/// <summary>
		/// Runs once per application domain, before the first RASCmdlet member is used, so
		/// subscription and initialization happen a single time however many cmdlets run.
		/// </summary>
		static RASCmdlet()
        {
            CurrentPSSession.EventBus.Subscribe<SessionLoggedOffNotif>(OnSessionLogoff);
            Initialize();
        }

        private static void Initialize()
        {
            ProcessEngine.AddSingleton<INativeModule, NativeModule>();

            // The registry value wins. The module version is read only when the registry gives
            // nothing usable, and if both fail the v20 default stays.
            if (!GetForcedAPIVersionFromRegistry(ref APIVersion))
            {
                GetImportedModuleVersion(ref APIVersion);
            }

            // Create aliases for cmdlets
            IEnumerable<Type> AllTypes =
                Assembly.GetExecutingAssembly().GetTypes()
                .Where(t => typeof(RASCmdlet).IsAssignableFrom(t) && t != typeof(RASCmdlet));
            // A concrete cmdlet type may carry several alias attributes. Aliases are created only
            // when the attribute's APIVersion is at or above the selected one, and only for types
            // that also have a Cmdlet attribute giving the Verb-Noun target.
            foreach (Type type in AllTypes)
            {
                var aliasAttribs = type
                    .GetCustomAttributes<CmdletAliasAttribute>();
                foreach (var aliasAttrib in aliasAttribs)
                {
                    if (aliasAttrib.APIVersion >= APIVersion)
                    {
                        var cmdletAttrib = type.GetCustomAttributes<CmdletAttribute>().FirstOrDefault();
                        if (cmdletAttrib != null)
                        {
                            var aliasNames = aliasAttrib.FullNames;
                            foreach (var aliasName in aliasNames)
                            {
                                // Global scope with AllScope makes the alias visible in the
                                // caller's session and its child scopes, not only in this script
                                // block's own scope.
                                var script =
                                    $"New-Alias -Name {aliasName} -Value {cmdletAttrib.VerbName}-{cmdletAttrib.NounName} -Option AllScope -Scope Global";

                                try
                                {
                                    ScriptBlock.Create(script).Invoke();
                                }
                                catch (Exception)
                                {
                                    // Alias may already exist
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Accepts anything that converts to an unsigned integer. The ref argument changes only
        /// when the number matches a defined APIVersion member. Otherwise, including on conversion
        /// errors such as a non-numeric string, it returns false and leaves the current value.
        /// </summary>
        private static bool SanitizeAPIVersion(object verObj, ref APIVersion APIVersion)
        { 
            try
            {
                var verInt = Convert.ToUInt32(verObj);
                if (Enum.IsDefined(typeof(APIVersion), verInt))
                {
                    APIVersion = (APIVersion)verInt;
                    return true;
                }
            }
            catch (Exception) { }
            return false;
        }

        /// <summary>
        /// Reads an optional APIVersion value under the WOW6432Node path in HKLM; a missing key, a
        /// missing value or any registry exception returns false.
        /// </summary>
        private static bool GetForcedAPIVersionFromRegistry(ref APIVersion APIVersion)
        {
            try
            {
                using (var powershellKey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey("SOFTWARE\\WOW6432Node\\Elratix\\Powershell"))
                {
                    if (powershellKey != null)
                    {
                        var apiVerObj = powershellKey.GetValue("APIVersion");
                        if (apiVerObj != null)
                        {
                            return SanitizeAPIVersion(apiVerObj, ref APIVersion);
                        }
                    }
                }
            }
            catch (Exception) { }
            return false;
        }

        /// <summary>
        /// Asks the hosting PowerShell for the loaded RASAdmin module's Version. Exactly one result
        /// is required, so zero or several loaded copies fall back to the default, and only the
        /// Major component is checked against the enum.
        /// </summary>
        private static bool GetImportedModuleVersion(ref APIVersion APIVersion)
        {
            try
            {
                Collection<PSObject> moduleVersion = ScriptBlock.Create("Get-Module RASAdmin | %{$_.Version}").Invoke();

                if (moduleVersion != null && moduleVersion.Count == 1 && moduleVersion[0] != null)
                {
                    var version = (Version)moduleVersion[0].BaseObject;
                    if (version != null)
                    {
                        return SanitizeAPIVersion(version.Major, ref APIVersion);
                    }
                }
            }
            catch (Exception) { }
            return false;
        }

		/// <summary>
		/// Routes engine messages to the matching PowerShell stream. Levels other than Verbose,
		/// Debug and Warning are dropped, and Verbose and Debug text shows only when the caller's
		/// preference allows it.
		/// </summary>
		internal void WriteRASLog(string msg, LogLevel level)
		{
			switch (level)
			{
				case LogLevel.Verbose:
				{
					WriteVerbose(msg);
					break;
				}
				case LogLevel.Debug:
				{
					WriteDebug(msg);
					break;
				}
				case LogLevel.Warning:
				{
					WriteWarning(msg);
					break;
				}
			}
		}

		public void Log(string message, LogLevel level)
		{
			WriteRASLog(message, level);
		}

        /// <summary>
        /// Stores the token globally so that later cmdlets and RASCommandsEntryPoint get their
        /// context with it; a null context leaves the previous token in place.
        /// </summary>
        public void OnAuthenticatedCallback(IContext peContext)
        {
            if (peContext != null)
            {
                CurrentPSSession.AuthToken = peContext.GetAuthToken();
            }
        }

        public bool IsLocalhostConnection()
        {
            return false;
        }

        protected virtual void ReturnObj(object model)
        {
            WriteObject(model);
        }

        protected virtual void OnContextCreated(Context context)
        {
        }

        protected virtual void ProcessCmdletRecord(IInputModel queryModel)
        {
        }

        /// <summary>
        /// Writes straight to the console in yellow instead of a PowerShell stream, so the notice
        /// appears outside cmdlet output; an empty or null message prints nothing.
        /// </summary>
        internal static void OnSessionLogoff(SessionLoggedOffNotif notif)
        {
            if (!string.IsNullOrEmpty(notif.Message))
            {
                Console.WriteLine();
                Console.ForegroundColor = ConsoleColor.Yellow;
                Console.WriteLine("-- " + notif.Message + " --");
                Console.ResetColor();
            }
        }

		public APIVersion GetApiVersion()
		{
			return APIVersion;
		}

		/// <summary>
		/// Builds a new augmenter on each call around the factory from GetTypeFactory, which by
		/// default comes from the ProcessEngine service registry and which derived classes can
		/// replace.
		/// </summary>
		public ITypeAugmenter GetTypeAugmenter()
		{
			ITypeFactory typeFactory = GetTypeFactory();
			return new DefaultTypeAugmenter(typeFactory);
		}

		protected virtual ITypeFactory GetTypeFactory()
		{
			return ProcessEngine.GetService<ITypeFactory>();
		}
    }
}
