namespace RASAdminEngine.Processes.FSLogixProc
{
  public enum FSLogixListType : uint
  {
    Inclusion = 1,
    Exclusion = 2,
  }
}
