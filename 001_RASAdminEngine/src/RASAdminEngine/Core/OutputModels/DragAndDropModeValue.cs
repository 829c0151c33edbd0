/*
 * Drag-and-drop direction. Bidirectional is 3, which equals the two single directions (1 | 2)
 * combined.
 */
namespace RASAdminEngine.Core.OutputModels
{
    public enum DragAndDropModeValue : uint
    {
        Disabled                = 0,
        ClientToServer          = 1,
        ServerToClient          = 2,
        Bidirectional           = 3
    };
}
