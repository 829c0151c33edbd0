namespace RASAdminEngine.Core;

/// <summary>
/// Represents an entity capable of translating RAS errors.
/// </summary>
public interface ITranslateError
{
    /// <summary>
    /// Determines whete the given RAS error represents a success.
    /// </summary>
    /// <param name="rErrorCode">The RAS error.</param>
    /// <returns><see langword="true"/> if <paramref name="rErrorCode"/> represents a success, otherwise <see langword="false"/>.</returns>
    bool IsSuccess(uint rErrorCode);
}
