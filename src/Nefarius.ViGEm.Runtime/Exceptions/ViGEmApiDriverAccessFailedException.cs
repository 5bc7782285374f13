namespace Nefarius.ViGEm.Runtime.Exceptions;

/// <summary>
///     A compatible emulation driver was found but access failed.
/// </summary>
public class ViGEmApiDriverAccessFailedException : Exception
{
    /// <summary>
    /// Raised for ViGEmApiErrorDriverAccessFailed; no Win32 code or inner exception is attached.
    /// </summary>
    internal ViGEmApiDriverAccessFailedException() : base(
        "A compatible emulation driver was found but access failed. For further help see https://docs.example/runtime/exceptions/#vigemapidriveraccessfailedexception")
    {
    }
}
