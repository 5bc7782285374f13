using System.Runtime.InteropServices;

using Windows.Win32.Foundation;

using Nefarius.ViGEm.Runtime.Exceptions;
using Nefarius.ViGEm.Runtime.Internal;

namespace Nefarius.ViGEm.Runtime.Devices;

/// <summary>
///     Common logic of emulated devices.
/// </summary>
internal abstract class EmulatedDeviceBase
{
    /// <summary>
    ///     Handles the result of a report submission.
    /// </summary>
    /// <param name="isNotReady">Is set when I/O control is signaling this device isn't ready.</param>
    /// <param name="suppressThrowOnInvalidDeviceState">Don't throw if the device isn't ready.</param>
    /// <param name="error">The result of the submission.</param>
    protected static void PostSubmitActions(out bool isNotReady, bool suppressThrowOnInvalidDeviceState,
        ViGEmApi.VIGEMAPI_ERROR error)
    {
        // Only the not-ready Win32 error counts here. It has to be read before another
        // SetLastError P/Invoke replaces it.
        isNotReady = error == ViGEmApi.VIGEMAPI_ERROR.ViGEmApiErrorWinApi &&
                     (WIN32_ERROR)Marshal.GetLastWin32Error() == WIN32_ERROR.ERROR_INVALID_DEVICE_STATE;

        if (isNotReady && suppressThrowOnInvalidDeviceState)
        {
            return;
        }

        // Not-ready without suppression, and any other error, goes on to throw. The tests show
        // None and NoMoreData return silently.
        error.HaltAndCatchFire();
    }
}
