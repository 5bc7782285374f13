namespace Nefarius.ViGEm.Runtime.Exceptions;

/// <summary>
///     An emulation driver was found but the license has expired.
/// </summary>
public class ViGEmApiDriverLicenseExpiredException : Exception
{
    /// <summary>
    /// Raised for ViGEmApiErrorLicenseExpired; the message is fixed and carries no driver details.
    /// </summary>
    internal ViGEmApiDriverLicenseExpiredException() : base(
        "An emulation driver was found but the license expired. Check if there's an update available and install it. For further help see https://docs.example/runtime/exceptions/#vigemapidriverlicenseexpiredexception")
    {
    }
}
