namespace RASAdminEngine.Processes.FSLogixProc
{
  /// <summary>
  /// Aliases share the two values, so converting one to a name may return any name with that value.
  /// </summary>
  public enum FSLogixListType : uint
  {
    Inclusion = 1,
    Exclusion = 2,
    // the names the web service's FSLogix controllers bind
    Inclusions = Inclusion, Include = Inclusion, INCLUSION_FOLDER_LIST = Inclusion, INCLUSION_USER_LIST = Inclusion,
    Exclusions = Exclusion, Exclude = Exclusion, EXCLUSION_FOLDER_LIST = Exclusion, EXCLUSION_USER_LIST = Exclusion,
  }
}
