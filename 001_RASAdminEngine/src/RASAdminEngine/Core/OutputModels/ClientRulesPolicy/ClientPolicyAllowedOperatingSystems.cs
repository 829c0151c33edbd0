/*
 * Builds a client-policy copy of an allowed-operating-systems set and adds an internal Wyse flag
 * and its own table description.
 */
namespace RASAdminEngine.Core.OutputModels.ClientRulesPolicy
{
    /// <summary>
    /// Subclass for Client Policy AllowedOperatingSystems
    /// </summary>
    public class ClientPolicyAllowedOperatingSystems : AllowedOperatingSystems
    {
        // Only internal flags for Wyse
        internal bool Wyse { get; set; } = false;

        public ClientPolicyAllowedOperatingSystems() { }

        /// <summary>
        /// Copies the six platform flags from the source one by one.
        /// </summary>
        public ClientPolicyAllowedOperatingSystems(AllowedOperatingSystems allowedOperatingSystems)
        {
            // A null source leaves the inherited flags at their defaults. Wyse is never copied, so
            // it keeps false.
            if (allowedOperatingSystems != null)
            {
                Android = allowedOperatingSystems.Android;
                WebClient = allowedOperatingSystems.WebClient; 
                iOS = allowedOperatingSystems.iOS; 
                Linux = allowedOperatingSystems.Linux; 
                Mac = allowedOperatingSystems.Mac; 
                Windows = allowedOperatingSystems.Windows; 
            }
        }

        internal override string GetObjectTableDesc()
        {
            return "RAS Client Policy - Allowed Operating Systems";
        }
    }
}
