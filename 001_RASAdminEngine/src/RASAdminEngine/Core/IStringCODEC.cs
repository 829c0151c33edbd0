namespace RASAdminEngine.Core;

/// <summary>
/// Provides a way to encrypt / decrypt a string.
/// </summary>
public interface IStringCODEC
{
    /// <summary>
    /// Encrypts the string to an iterated hash using PBKDF2, this is irreversible encryption.
    /// </summary>
    /// <param name="clearValue">The string to be encrypted.</param>
    /// <param name="tableId">The ID of the table used while interating the hash.</param>
    /// <returns></returns>
    string HashEncryptString(string clearValue, uint tableId);
    /// <summary>
    /// Encrypts the string to an decoded string.
    /// </summary>
    /// <param name="stringtoenc"><see cref="string"/> to encrypt.</param>
    /// <param name="encstring">The encoded string. NULL if there is no encoded string.</param>
    /// <param name="enclength">Length in characters of the encoded string (including terminating NULL). If NULL will store length.</param>
    /// <returns></returns>
    bool EncryptString(string stringtoenc, ref string encstring, ref uint enclength, bool clientEncrypt = false, bool isTenantKey = false);
    /// <summary>
    /// Decrypts the encoded string.
    /// </summary>
    /// <param name="stringtodec">The string to decode</param>
    /// <param name="decstring">The decoded string. NULL if there is no decoded string.</param>
    /// <returns></returns>
    bool DecryptString(string stringtodec, ref string decstring, bool isTenantKey=false);
}
