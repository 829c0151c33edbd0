/*
 * Abstract list model that exposes its object ID as a provider ID, read through GetObjectId and
 * written to m_Id, plus a resource type.
 */
namespace RASAdminEngine.Core.OutputModels
{
    /// <summary>
    /// VirtualRASListObj.
    /// </summary>
    public abstract class VirtualRASListObj : RASBaseObjWithTableId
    {
        internal uint m_ProviderId 
        { 
            get => GetObjectId();
            set => m_Id = value;
        }

        internal ResourceType m_ResourceType { get; set; }
    }
}
