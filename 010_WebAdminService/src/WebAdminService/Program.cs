/*
 * Starts the web admin host after normalizing appsettings.json on disk. Main may first move the
 * working directory to the executable's folder. CheckWebAdminSettings then reads the JSON, has
 * UpgradeWebAdminSettings migrate older keys, fills defaults, and writes the merged result back
 * only when it changed. CreateHostBuilder builds the host: its Kestrel setup decrypts the endpoint
 * certificate password into configuration and installs a TLS 1.2 default certificate taken from a
 * local self-signed PFX. The static Restart flag decides whether Main builds and runs another host
 * after the current one stops.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Security.Authentication;
using System.Security.Cryptography.X509Certificates;
using System.ServiceProcess;
using Newtonsoft.Json.Linq;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Server.Kestrel.Core;
using Microsoft.AspNetCore.Server.Kestrel.Https;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Hosting;
using RASAdminEngine.Core;
using RASAdminEngine.Core.OutputModels.WebAdminSettConfig;
using System.Runtime.InteropServices;
using WebAdminService.Helpers;

namespace WebAdminService
{
    public static class Program
    {
        /// <summary>
        /// Set once in Main: true unless a debugger is attached or "-c" is passed, and the working
        /// directory is moved only when it is true.
        /// </summary>
        private static volatile bool IsService;
        /// <summary>
        /// Main clears this before each host run, so the loop repeats only if the flag is set back
        /// to true while the host is running.
        /// </summary>
        private static volatile bool Restart = true;
        private static IHost MyWebHost;

        /// <summary>
        /// Copies values from the raw JSON into the typed settings and does nothing when either
        /// argument is null. A non-empty plain-text password at
        /// Kestrel.EndPoints.HttpsDefaultCert.Certificate.Password goes to EncryptPassword. A
        /// top-level "ReRoutes" object is deserialized into Routes, replacing whatever Routes held.
        /// </summary>
        public static void UpgradeWebAdminSettings(JObject appSettingsJsonObjBefore, WebAdminSettings webAdminSettings)
        {
            if (appSettingsJsonObjBefore != null && webAdminSettings != null)
            {
                // SelectToken takes dot-separated JSON paths, unlike the colon-separated
                // IConfiguration keys used in CreateHostBuilder.
                var pwdSection = appSettingsJsonObjBefore.SelectToken("Kestrel.EndPoints.HttpsDefaultCert.Certificate.Password");
                if (pwdSection != null)
                {
                    var password = pwdSection.ToString();
                    if (!string.IsNullOrEmpty(password))
                    {
                        webAdminSettings.Kestrel.EndPoints.HttpsDefaultCert.Certificate.EncryptPassword(password);
                    }
                }

                // Add support for old appsettings.json style where ocelot config is stored under the 
                // property "ReRoutes".  Convert it to the new way, by specifying under "Routes"
                var routesSection = appSettingsJsonObjBefore.SelectToken("ReRoutes");
                if (routesSection != null)
                {
                    webAdminSettings.Routes = routesSection.ToObject<OcelotSettings>();
                }
            }
        }

        /// <summary>
        /// Main calls this once, before any host is built, so the host reads the upgraded and
        /// defaulted file.
        /// </summary>
        public static void CheckWebAdminSettings()
        {
            var jsonObjBefore = GetCurrentAppSettings();

            var configuration = new WebAdminConfiguration();
            var webAdminSettings = configuration.GetSettings(jsonObjBefore, true);

            // Perform any needed upgrades
            UpgradeWebAdminSettings(jsonObjBefore, webAdminSettings);

            // Setup defaults

            if (string.IsNullOrEmpty(webAdminSettings.WebAdminService.RASServer.LicenseServer))
            {
                // The license server defaults to "localhost" only when it is empty and a Windows
                // service named "RAS Redundancy Service" is installed on this machine; otherwise
                // it stays empty.
                var zegoSrv = ServiceController.GetServices().FirstOrDefault(s => s.ServiceName == "RAS Redundancy Service");
                if (zegoSrv != null)
                    webAdminSettings.WebAdminService.RASServer.LicenseServer = "localhost";
            }

            if (webAdminSettings.Routes == null)
            {
                webAdminSettings.Routes = new OcelotSettings();
            }

            var jsonObjAfter = UpdateCurrentAppSettingsJson(jsonObjBefore, webAdminSettings);

            // Whole JSON trees are compared, so an unchanged configuration causes no write, and a
            // second start with the same file leaves it untouched.
            if (!JToken.DeepEquals(jsonObjBefore, jsonObjAfter))
                configuration.SetSettings(jsonObjAfter);
        }

        /// <summary>
        /// Each top-level property of the serialized settings replaces the same-named property of a
        /// copy of the original JSON as a whole, and top-level keys the settings do not serialize
        /// survive. For example, {"Logging":{...},"ReRoutes":{...}} keeps Logging, gains the
        /// settings' keys such as Routes, and loses ReRoutes.
        /// </summary>
        private static JObject UpdateCurrentAppSettingsJson(JObject appSettingsJsonObjBefore, WebAdminSettings webAdminSettings)
        {
            JObject webAdminSettingsJsonObj = JObject.FromObject(webAdminSettings);

            // Cloning leaves the caller's object unchanged, so CheckWebAdminSettings can still
            // compare the before and after trees.
            var appSettingsJsonObjAfter = (JObject)appSettingsJsonObjBefore.DeepClone();
            foreach (var item in webAdminSettingsJsonObj)
                appSettingsJsonObjAfter[item.Key] = item.Value;

            // Make sure the routes saved are to the Routes property
            if (appSettingsJsonObjAfter.ContainsKey("ReRoutes"))
                appSettingsJsonObjAfter.Remove("ReRoutes");

            return appSettingsJsonObjAfter;
        }

        /// <summary>
        /// The relative path resolves against the current directory. A missing or empty file yields
        /// an empty JObject, while malformed JSON makes JObject.Parse throw.
        /// </summary>
        private static JObject GetCurrentAppSettings()
        {
            string appSettingsStr = string.Empty;
            if (File.Exists("appsettings.json"))
                appSettingsStr = File.ReadAllText("appsettings.json");

            var appSettingsJsonObj = new JObject();
            if (!string.IsNullOrEmpty(appSettingsStr))
                appSettingsJsonObj = JObject.Parse(appSettingsStr);

            return appSettingsJsonObj;
        }

        public static void Main(string[] args)
        {
            try
            {
                IsService = !Debugger.IsAttached && !args.Contains("-c");
                if (IsService)
                {
                    // Moving to the executable's folder makes the relative appsettings.json path
                    // and the content root resolve next to the binary.
                    string path = Process.GetCurrentProcess().MainModule.FileName;
                    string configPath = Path.GetDirectoryName(path);
                    Directory.SetCurrentDirectory(configPath);
                }

                // Check and update web admin settings
                CheckWebAdminSettings();

                while (Restart)
                {
                    Restart = false;
                    // "-c" is removed here so the command-line configuration source never receives
                    // it.
                    MyWebHost = CreateHostBuilder(args.Where(arg => arg != "-c").ToArray()).Build();
                    MyWebHost.Run();
                }
            }
            catch (ReflectionTypeLoadException ex)
            {
                Console.WriteLine($"Exception:   {ex}");
                Console.WriteLine("Inner Exception:   " + ex.InnerException?.ToString());

                foreach (var type in ex.Types)
                {
                    Console.WriteLine(type.Assembly.GetName().Name ?? "");
                }

                throw;
            }
            catch (TypeLoadException ex)
            {
                Console.WriteLine($"Exception:   {ex}");
                Console.WriteLine("Inner Exception:   " + ex.InnerException?.ToString());
                Console.WriteLine("TypeName: " + ex.TypeName);
                throw;
            }
            catch (FileLoadException ex)
            {
                Console.WriteLine("Failed to load file:   " + ex.FileName);
                Console.WriteLine("Fusion log: " + ex.FusionLog);
                throw;
            }
        }

        /// <summary>
        /// Returns null or empty input unchanged. Otherwise it returns the decrypted text, or null
        /// when Sett_Dec reports failure or yields a null pointer.
        /// </summary>
        private static string DecryptCertificatePassword(string encPass)
        {
            if (string.IsNullOrEmpty(encPass)) return encPass;

            IntPtr password = IntPtr.Zero;
            string retVal = null;
            if (NativeMethods.Sett_Dec(encPass, ref password) && password != IntPtr.Zero)
            {
                // The UTF-16 string is copied out before Sett_FreeMem releases the native buffer;
                // in the reverse order the copy would read freed memory.
                retVal = Marshal.PtrToStringUni(password);
                NativeMethods.Sett_FreeMem(password);
            }
            return retVal;
        }

        public static IHostBuilder CreateHostBuilder(string[] args) =>
            Host.CreateDefaultBuilder(args)
                .UseWindowsService()
                .ConfigureWebHostDefaults(webBuilder =>
                {
                    webBuilder.UseKestrel(
                        (builderContext, options) =>
                        {
                            // Maximum request line size, in bytes.
                            options.Limits.MaxRequestLineSize = 64000;

                            string encPwd = "EndPoints:HttpsDefaultCert:Certificate:";
                            IConfigurationSection configSection = builderContext.Configuration.GetSection("Kestrel");
                            // Writes the decrypted password into the in-memory configuration under
                            // Kestrel:EndPoints:HttpsDefaultCert:Certificate:Password. This must
                            // happen before options.Configure reads the section, or that
                            // endpoint's certificate would be loaded without its password.
                            configSection.GetSection(encPwd + "Password").Value = DecryptCertificatePassword(configSection.GetSection(encPwd + "EncryptedPassword").Value);
                            // The true argument tells Kestrel to reload endpoints when this
                            // section changes.
                            options.Configure(configSection, true);
                            options.AddServerHeader = false;

                            // HTTPS defaults: only TLS 1.2 is allowed. The server certificate
                            // comes from a self-signed PFX beside the executable, created on first
                            // use for the machine name.
                            options.ConfigureHttpsDefaults(configOptions =>
                            {
                                configOptions.SslProtocols = SslProtocols.Tls12;

                                string basePath = Path.GetDirectoryName(Process.GetCurrentProcess().MainModule.FileName);
                                string pfxPath = Path.Combine(basePath, "SelfSignedCertificate.pfx");
                                string pfxPwd = "<pfx-password>";
                                if (!File.Exists(pfxPath))
                                {
                                    NativeMethods.Sett_CreateSelfSignedCertificatePfx(pfxPath, Environment.MachineName, pfxPwd);
                                }

                                using (UnicodeBuffer privateKey = new UnicodeBuffer())
                                using (UnicodeBuffer privateCert = new UnicodeBuffer())
                                {
                                    // Fills the two buffers with the private key and the
                                    // certificate as PEM text, which CreateFromPem then pairs into
                                    // one certificate.
                                    NativeMethods.Sett_ReadPfxAsPem(pfxPath, pfxPwd, privateKey, privateCert);

                                    string privKeyPemValue = privateKey.AsString();

                                    string privCertPemValue = privateCert.AsString();

                                    X509Certificate2 publicKyWithPrivCert =
                                        X509Certificate2.CreateFromPem(privCertPemValue, privKeyPemValue);

                                    // Exporting to PKCS#12 and loading the bytes back yields a
                                    // certificate whose private key sits in the DefaultKeySet
                                    // instead of the ephemeral key that CreateFromPem produces.
                                    byte[] pfxExport = publicKyWithPrivCert.Export(X509ContentType.Pfx);

                                    configOptions.ServerCertificate = X509CertificateLoader.LoadPkcs12(pfxExport, null, X509KeyStorageFlags.DefaultKeySet);
                                }
                            });
                        })
                        .UseContentRoot(Directory.GetCurrentDirectory())
                        .UseStartup<Startup>()
                        .ConfigureServices((context, services) =>
                        {
                            // Binds the "Kestrel" section onto KestrelServerOptions through the
                            // options system, then turns on synchronous body reads and writes.
                            var kestrelConfigSection = context.Configuration.GetSection("Kestrel");
                            if (kestrelConfigSection != null)
                                services.Configure<KestrelServerOptions>(kestrelConfigSection);

                            services.Configure<KestrelServerOptions>(options => { options.AllowSynchronousIO = true; });
                        });
                })
                .ConfigureLogging((hostingContext, logging) =>
                {
                    ;
                })
                .ConfigureAppConfiguration((hostingContext, config) =>
                {
                    var env = hostingContext.HostingEnvironment;

                    // Sources added later override earlier ones for the same key: the base file,
                    // then appsettings.{EnvironmentName}.json, user secrets in Development,
                    // environment variables, and command-line arguments last. For example,
                    // "--Kestrel:Limits:MaxConcurrentConnections=10" overrides that key from the
                    // JSON files. The base file is required, so startup fails without it.
                    config.AddJsonFile("appsettings.json", optional: false, reloadOnChange: true)
                          .AddJsonFile($"appsettings.{env.EnvironmentName}.json", optional: true, reloadOnChange: true);

                    if (env.IsDevelopment())
                    {
                        // Only in Development: loads the application's own assembly by name to
                        // find its user secrets.
                        var appAssembly = Assembly.Load(new AssemblyName(env.ApplicationName));
                        if (appAssembly != null)
                        {
                            config.AddUserSecrets(appAssembly, optional: true);
                        }
                    }

                    config.AddEnvironmentVariables();

                    if (args != null)
                    {
                        config.AddCommandLine(args);
                    }
                })
                .UseDefaultServiceProvider((context, options) =>
                {
                    // Scope validation is on only in the Development environment.
                    options.ValidateScopes = context.HostingEnvironment.IsDevelopment();
                });
    }
}
