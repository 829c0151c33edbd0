/*
 * Declares user operations for an MFA setting: resetting listed users, resetting all users,
 * searching by a like-pattern and importing from a string map. Each operation is scoped by site
 * ID, mfaId and mfaType, and the interface exposes MFAIFace as a settable property.
 */
using RASAdminEngine;
using RASAdminEngine.Core;
using System.Collections.Generic;

namespace RASAdminEngine.Processes.ConnectionProc
{
  public interface IMFAProcessHelper
  {
    IMFAUsersSettings MFAIFace { get; set; }

    void ResetUsers(uint siteID, string[] users, uint mfaId, uint mfaType);

    List<string> FindUsers(uint siteID, string likePattern, uint mfaId, uint mfaTypa);

    void ResetAllUsers(uint siteID, uint mfaId, uint mfaType);

    void ImportUsers(Dictionary<string, string> Users, uint siteId, uint mfaId, uint mfaType);
  }
}
