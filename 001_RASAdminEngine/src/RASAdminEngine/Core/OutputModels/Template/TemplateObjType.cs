namespace RASAdminEngine.Core.OutputModels.Template
{
  /// <summary>
  /// Values are explicit, and RDS is an alias equal to RDSTemplate.
  /// </summary>
  public enum TemplateObjType : uint
  {
    RDSTemplate = 101, // 0x00000065
    VDITemplate = 102, // 0x00000066
    AVDTemplate = 89, // 0x00000059
    RDS = RDSTemplate, // the name the web service's RDS template controllers bind
  }
}
