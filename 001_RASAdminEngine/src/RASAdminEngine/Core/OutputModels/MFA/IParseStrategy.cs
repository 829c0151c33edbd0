/*
 * Single-method contract that maps an input string to a parsed string.
 */
namespace RASAdminEngine.Core.OutputModels.MFA
{
    public interface IParseStrategy
    {
        string Parse(string value);
    }
}
