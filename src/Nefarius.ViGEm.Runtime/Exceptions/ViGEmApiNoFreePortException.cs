namespace Nefarius.ViGEm.Runtime.Exceptions;

/// <summary>
///     There's currently no free USB port to satisfy the request.
/// </summary>
public class ViGEmApiNoFreePortException : ArgumentException
{
    /// <summary>
    /// Raised when the Win32 error behind a WinApi failure is ERROR_NO_MORE_ITEMS.
    /// </summary>
    internal ViGEmApiNoFreePortException() : base(
        "There is currently no free USB port to satisfy this request.")
    {
    }
}
