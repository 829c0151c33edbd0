/*
 * Codes explaining why an AVD object is flagged as broken, numbered 0 to 12.
 */
namespace RASAdminEngine.Core.OutputModels.AVD
{
    public enum AVDBrokenReason : uint
    {
        /// <summary>
        /// Ignore uses 0xffffffff, well outside the 0–12 range of real reasons.
        /// </summary>
        Ignore = 0xffffffff,
        MissingObj = 0,
        InvalidTags = 1,
        MissingDAGObj = 2,
        InvalidDAGTags = 3,
        MissingDAGRoles = 4,
        MissingDAGWorkspaceLink = 5,
        HostpoolAutomaticAssignment = 6,
        MissingRAGObj = 7,
        InvalidRAGTags = 8,
        MissingRAGRoles = 9,
        MissingRAGWorkspaceLink = 10,
        MissingRAGRemoteApp = 11,
        MissingObjectID = 12,
    }
}
