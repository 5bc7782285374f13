namespace Nefarius.ViGEm.Runtime.Exceptions;

/// <summary>
///     Administrative privileges are required to use ViGEm.
/// </summary>
public class ViGEmApiInsufficientPermissionsException : ArgumentException
{
    /// <summary>
    /// Derives from ArgumentException; the message is fixed and names no parameter.
    /// </summary>
    internal ViGEmApiInsufficientPermissionsException() : base(
        "Administrative privileges are required to use this API.")
    {
    }
}
