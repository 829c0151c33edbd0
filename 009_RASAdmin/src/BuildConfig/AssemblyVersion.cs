using System.Reflection;

// The module's version (what Get-Module RASAdmin shows), from its build configuration: RASCmdlet takes its major part as the API version when that names one.
[assembly: AssemblyVersion(BuildConfig.Version.MajorVer + "." + BuildConfig.Version.MinorVer + ".0." + BuildConfig.Version.Build)]
