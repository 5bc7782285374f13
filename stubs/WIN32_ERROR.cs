// Stand-in for the WIN32_ERROR enum that Microsoft.Windows.CsWin32 generates, which no registry here serves.
// It holds only the members that the library uses.

namespace Windows.Win32.Foundation;

/// <summary>
///     Win32 error codes.
/// </summary>
public enum WIN32_ERROR : uint
{
    /// <summary>
    ///     More data is available.
    /// </summary>
    ERROR_MORE_DATA = 234,

    /// <summary>
    ///     No more data is available.
    /// </summary>
    ERROR_NO_MORE_ITEMS = 259,

    /// <summary>
    ///     The device is not in a valid state to perform this request.
    /// </summary>
    ERROR_INVALID_DEVICE_STATE = 5023
}
