namespace Nefarius.ViGEm.Runtime.Exceptions;

/// <summary>
///     An emulation driver was found but the version isn't compatible.
/// </summary>
public class ViGEmApiDriverVersionMismatchException : Exception
{
    /// <summary>
    /// Raised for ViGEmApiErrorDriverVersionMismatch; neither the found nor the required version is
    /// included.
    /// </summary>
    internal ViGEmApiDriverVersionMismatchException() : base(
        "An emulation driver was found but the API version is too low. Check if there's an update available and install it. For further help see https://docs.example/runtime/exceptions/#vigemapidriverversionmismatchexception")
    {
    }
}
