/*
 * Version status codes from NotCreated at 0 to DeletingClones at 6. Unknown is uint's maximum,
 * 0xFFFFFFFF, rather than 0.
 */
namespace RASAdminEngine.Core.OutputModels.Template
{
  public enum TemplateVersionStatusType : uint
  {
    Unknown = 4294967295, // 0xFFFFFFFF
    NotCreated = 0,
    Creating = 1,
    OK = 2,
    FailedToCreate = 3,
    Deleting = 4,
    DeletionPending = 5,
    DeletingClones = 6,
  }
}
