using Windows.Win32.Foundation;

namespace Nefarius.ViGEm.Runtime.Exceptions;

/// <summary>
///     A Win32 API error occurred.
/// </summary>
public class ViGEmApiWinApiException : Exception
{
    /// <summary>
    /// A null message falls back to the default Exception text; NativeError still keeps the Win32
    /// code.
    /// </summary>
    internal ViGEmApiWinApiException(WIN32_ERROR error, string? message) : base(message)
    {
        NativeError = error;
    }

    #region Error information

    /// <summary>
    ///     Gets the native Win32 error.
    /// </summary>
    public WIN32_ERROR NativeError { get; }

    #endregion
}
