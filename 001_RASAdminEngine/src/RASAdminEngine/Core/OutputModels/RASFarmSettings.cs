/*
 * Public face of the farm settings, exposing the inherited m_Name as Name.
 */
namespace RASAdminEngine.Core.OutputModels
{
    public class RASFarmSettings : InternalRASFarmSettings
    {
        public string Name
        {
            get => m_Name;
            internal set => m_Name = value;
        }
    }
}
