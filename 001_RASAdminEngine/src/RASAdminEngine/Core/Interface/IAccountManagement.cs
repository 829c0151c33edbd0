/*
 * Converts an account name into its SID string and name parts, using ref parameters.
 */
namespace RASAdminEngine.Core.Interface
{
    public interface IAccountManagement
    {
        bool TranslateAccount(string Name, ref string SIDStr, ref string NameOnly, ref string DomainMachineBuiltin,
             ref bool bUser);
       
    }
}
