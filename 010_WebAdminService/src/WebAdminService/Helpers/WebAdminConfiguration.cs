using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using RASAdminEngine.Core;
using RASAdminEngine.Core.Interfaces;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Core.OutputModels.WebAdminSettConfig;
using System;
using System.IO;

namespace WebAdminService.Helpers
{
    /// <summary>
    /// Reads and writes appsettings.json relative to the process working directory. The static lock
    /// is shared across instances but covers only the file access itself.
    /// </summary>
    public class WebAdminConfiguration : IWebAdminConfiguration
    {
        private static readonly object objLock = new object();
        private JObject appSettingsJsonObj = null;

        /// <summary>
        /// Provides a settings reader, 
        /// this function is thread safe.
        /// </summary>
        /// <param name="shouldSerializeSettings">Passed to the settings object created when none is read.</param>
        public WebAdminSettings GetSettings(bool shouldSerializeSettings = true)
        {
            var appSettingJson = string.Empty;
            lock (objLock)
            {
                appSettingJson = File.ReadAllText("appsettings.json");
            }

            // The parsed file is cached on this instance, and SetSettings(WebAdminSettings) merges
            // into it, so GetSettings must be called first on the same instance.
            appSettingsJsonObj = JObject.Parse(appSettingJson);

            return GetSettings(appSettingsJsonObj, shouldSerializeSettings);
        }

        /// <summary>
        /// Gets the settings from the provided jobject.
        /// </summary>
        /// <param name="webAdminSettingsJObj">Jobject that contains the WebAdmin settings.</param>
        /// <returns>Native WebAdmin settings.</returns>
        public WebAdminSettings GetSettings(JObject webAdminSettingsJObj, bool shouldSerializeSettings = true)
        {
            if (webAdminSettingsJObj == null)
            {
                return null;
            }
            else
            {
                WebAdminSettings retObj = JsonConvert.DeserializeObject<WebAdminSettings>(webAdminSettingsJObj.ToString());

                // Only this fallback instance receives the caller's shouldSerializeSettings flag;
                // a deserialized one does not.
                if(retObj == null)
                    retObj = new WebAdminSettings(shouldSerializeSettings);

                return retObj;
            }
        }

        /// <summary>
        /// Sets the WebAdminSettings Object.
        /// </summary>
        /// <param name="webAdminSettings">Settings the Object</param>
        public void SetSettings(WebAdminSettings webAdminSettings)
        {
            JObject SettingsObject = JObject.FromObject(webAdminSettings);
            // Top-level keys from the settings object overwrite the cached file. Keys it does not
            // produce, such as other sections of appsettings.json, are kept as read.
            foreach (var property in SettingsObject)
            {
                appSettingsJsonObj[property.Key] = property.Value;
            }

            SetSettings(appSettingsJsonObj);
            // The shortcut is rebuilt from the file just written, so it follows the saved Kestrel
            // URL.
            SetShortcut();
        }

        /// <summary>
        /// Sets the WebAdmin settings from the provided JObject.
        /// </summary>
        /// <param name="webAdminSettingsJObj">Updated JObject.</param>
        public void SetSettings(JObject webAdminSettingsJObj)
        {
            // A null value is ignored and the file stays unchanged.
            if (webAdminSettingsJObj == null)
            {
                return;
            }

            lock (objLock)
            {
                File.WriteAllText("appsettings.json", webAdminSettingsJObj.ToString(Newtonsoft.Json.Formatting.Indented));
            }
        }

        /// <summary>
        /// Set the shortcut of the web console
        /// </summary>
        public void SetShortcut()
        {
            // Read the Settings
            WebAdminSettings settings = GetSettings(true);
            if (settings == null)
                return;

            // Read the end point listener for the UI
            string endpoint = "";
            lock (objLock)
            {
                endpoint = settings.Kestrel.EndPoints.HttpsDefaultCert.Url;
            }
            if (endpoint.Contains("*:", StringComparison.CurrentCultureIgnoreCase))
                endpoint = endpoint.Replace("*:", "localhost:", StringComparison.CurrentCultureIgnoreCase);

            // Start preparing the shortcut file
            // Retrieve RAS Installation path
            string RASInstallationPath = RetrieveRASInstallationPath();

            // Object paths
            string webShortcutPath = Path.Combine(RASInstallationPath, @"WebAdminService\WebConsoleShortcut.url");
            // An empty installation path makes both paths relative to the working directory.
            // File.Delete does not throw when the shortcut is absent, so the first run also works.
            string webIconPath = Path.Combine(RASInstallationPath, @"WebAdminService\web.ico");

            // Delete the file before updating the content
            File.Delete(webShortcutPath);

            // Creating the file & writing the content
            StreamWriter sw = File.CreateText(webShortcutPath);
            try
            {
                // Internet shortcut layout: the section header comes first, followed by key=value
                // lines.
                sw.WriteLine("[InternetShortcut]");
                sw.WriteLine("URL=" + endpoint);
                sw.WriteLine("IconIndex=0");
                sw.WriteLine("IconFile=" + webIconPath);
            }
            finally
            {
                sw?.Dispose();
            }
        }

        private static string RetrieveRASInstallationPath()
        {
            // Returns an empty string when the native call fails or yields no buffer.
            IntPtr pPath = 0;
            string Path = "";
            uint res = NativeMethods.Sett_GetRASServerInstallationPath(ref pPath);
            if (res == WinErrCodes.SUCCESS)
            {
                if (pPath != IntPtr.Zero)
                {
                    Path = System.Runtime.InteropServices.Marshal.PtrToStringUni(pPath);
                    // The native buffer is released only after the string copy is made.
                    NativeMethods.Sett_FreeMem(pPath); // Free memory
                }
            }
            return Path;
        }
        /// <summary>
        /// Gets the servers.
        /// </summary>
        public string GetRASServers()
        {
            WebAdminSettings settings = GetSettings(true);
            return settings.WebAdminService.RASServer.GetRASServers();
        }

        /// <summary>
        /// Sets the servers.
        /// </summary>
        /// <param name="servers">The servers.</param>
        public void SetRASServers(string servers)
        {
            // This is a read-modify-write of the whole file, and the write also rewrites the
            // shortcut.
            WebAdminSettings settings = GetSettings(true);
            settings.WebAdminService.RASServer.SetRASServers(servers);
            SetSettings(settings);
        }

        /// <summary>
        /// Update licensing server
        /// </summary>
        /// <param name="promotedPAIP"> selected PA IP</param>
        public void UpdateLicensingServer(string promotedPAIP)
        {
            WebAdminSettings settings = GetSettings(true);
            settings.WebAdminService.RASServer.UpdateLicensingServer(promotedPAIP);
            SetSettings(settings);
        }
        /// <summary>
        /// Sets the host IP address and Port number for web performance monitor
        /// </summary>
        /// <param name="perfMonSett">Performance monitor settings.</param>
        public void UpdatePerfMonHost(PerformanceMonitorSettings perfMonSett)
        {
            WebAdminSettings settings = GetSettings(true);
            // The file is rewritten only when UpdatePerfMonHost reports a change.
            if (settings.Routes.UpdatePerfMonHost(perfMonSett))
                SetSettings(settings);
        }
    }
}
