namespace RASAdminEngine.Core.OutputModels.Template
{
  /// <summary>
  /// Listed out of numeric order; RDS repeats 105, so ToString of that value may give either name.
  /// </summary>
  public enum TemplateVersionObjType : uint
  {
    VDITemplateVersion = 103, // 0x00000067
    RDSTemplateVersion = 105, // 0x00000069
    AVDTemplateVersion = 104, // 0x00000068
    RDS = RDSTemplateVersion, // the name the web service's RDS template version controllers bind
  }
}
