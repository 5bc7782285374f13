namespace Nefarius.ViGEm.Runtime.Exceptions;

/// <summary>
///     An emulation driver compatible with this runtime wasn't found on the system.
/// </summary>
public class ViGEmApiDriverNotFoundException : Exception
{
    /// <summary>
    /// Raised for ViGEmApiErrorDriverNotFound; the message is fixed and carries no further detail.
    /// </summary>
    internal ViGEmApiDriverNotFoundException() : base(
        "An emulation driver compatible with this runtime wasn't found on the system. Check if the ViGEmBus driver is installed, for further help see https://docs.example/runtime/exceptions/#vigemapidrivernotfoundexception")
    {
    }
}
