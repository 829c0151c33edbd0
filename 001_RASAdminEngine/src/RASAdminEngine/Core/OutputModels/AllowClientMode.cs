/*
 * Which clients may connect or list published items, numbered 0–2.
 */
namespace RASAdminEngine.Core.OutputModels
{
    public enum AllowClientMode : uint
    {
        AllowAllClientsConnectToSystem,
        AllowSelectedClientsConnectToSystem,
        AllowSelectedClientsListPublishedItems,
    };
}
