using System.Security;

namespace RASAdminEngine.Core
{
    /// <summary>
    /// Specifies the colour depth parameter
    /// </summary>
    public enum ColorDepth : uint
    {
        /// <summary>
        /// Eight bits per pixel server color depth parameter
        /// </summary>
        Colors8Bit,
        /// <summary>
        /// Fifteen bits per pixel server color depth parameter
        /// </summary>
        Colors15Bit,
        /// <summary>
        /// Sixteen bits per pixel server color depth parameter
        /// </summary>
        Colors16Bit,
        /// <summary>
        /// Twenty-four bits per pixel server color depth parameter
        /// </summary>
        Colors24Bit,
        /// <summary>
        /// Thirty-two bits per pixel server color depth parameter
        /// </summary>
        Colors32Bit,
        /// <summary>
        /// Session color depth specified by client
        /// </summary>
        ClientSpecified,
    }
}
