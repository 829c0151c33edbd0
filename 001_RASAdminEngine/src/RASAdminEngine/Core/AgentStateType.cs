namespace RASAdminEngine.Core
{
    /// <summary>
    /// Specifies whether a state is 'negative' or 'positive'
    /// </summary>
    public enum AgentStateType : uint
    {
        /// <summary>
        /// positive state
        /// </summary>
        Positive = 0, 

        /// <summary>
        /// negative state
        /// </summary>
        Negative = 1,
    }
}
