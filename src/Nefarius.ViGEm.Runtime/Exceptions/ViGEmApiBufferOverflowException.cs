namespace Nefarius.ViGEm.Runtime.Exceptions;

/// <summary>
///     A provided buffer was too big to hold the data requested.
/// </summary>
public class ViGEmApiBufferOverflowException : ArgumentException
{
    /// <summary>
    /// Raised when the Win32 error behind a WinApi failure is ERROR_MORE_DATA.
    /// </summary>
    internal ViGEmApiBufferOverflowException() : base(
        "A provided buffer was too big for the requested action.")
    {
    }
}
