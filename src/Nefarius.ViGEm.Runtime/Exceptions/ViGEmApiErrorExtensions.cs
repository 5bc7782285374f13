using System.Runtime.InteropServices;

using Windows.Win32.Foundation;

using Nefarius.ViGEm.Runtime.Internal;

namespace Nefarius.ViGEm.Runtime.Exceptions;

/// <summary>
///     Error handling helpers.
/// </summary>
internal static class ViGEmApiErrorExtensions
{
    /// <summary>
    ///     Hardly handles errors occurred on GetLastError
    /// </summary>
    /// <exception cref="ViGEmApiWinApiException">Thrown when Win32 API faults.</exception>
    /// <exception cref="ViGEmApiDriverNotFoundException">Thrown when there's no candidate device the driver can talk to.</exception>
    /// <exception cref="ViGEmApiDriverAccessFailedException">Thrown when accessing candidate device failed.</exception>
    /// <exception cref="ViGEmApiDriverVersionMismatchException">Thrown when the driver API version is too low.</exception>
    /// <exception cref="ViGEmApiInvalidParameterException">Thrown when a provided parameter is invalid.</exception>
    /// <exception cref="ViGEmApiOutOfMemoryException">Thrown when resources are exhausted.</exception>
    /// <exception cref="ViGEmApiTimeoutException">Thrown when a blocking operation timed out.</exception>
    /// <exception cref="ViGEmApiBufferTooSmallException">Thrown when a provided buffer was too small for the request.</exception>
    /// <exception cref="ViGEmApiDriverLicenseExpiredException">Thrown when a provided driver is expired.</exception>
    internal static void HaltAndCatchFire(this ViGEmApi.VIGEMAPI_ERROR error, string? message = null)
    {
        // Codes in the 0x2000_xxxx range are informational and 0xE000_xxxx are failures. Only none
        // and no-more-data return; every other code throws.
        switch (error)
        {
            case ViGEmApi.VIGEMAPI_ERROR.ViGEmApiErrorNone:
            case ViGEmApi.VIGEMAPI_ERROR.ViGEmApiErrorNoMoreData:
                return;
            case ViGEmApi.VIGEMAPI_ERROR.ViGEmApiErrorWinApi:
                // Meaningful only because the imports set SetLastError. Call this directly after
                // the native call, before another P/Invoke overwrites the last error.
                var win32Error = (WIN32_ERROR)Marshal.GetLastWin32Error();
                Exception exception;
                switch (win32Error)
                {
                    // Two Win32 codes get dedicated exceptions; any other is wrapped together with
                    // its code.
                    case WIN32_ERROR.ERROR_MORE_DATA:
                        exception = new ViGEmApiBufferOverflowException();
                        break;
                    case WIN32_ERROR.ERROR_NO_MORE_ITEMS:
                        exception = new ViGEmApiNoFreePortException();
                        break;
                    default:
                        // The optional message reaches only this exception type; all others carry
                        // fixed text.
                        exception = new ViGEmApiWinApiException(win32Error, message);
                        break;
                }

                throw exception;
            case ViGEmApi.VIGEMAPI_ERROR.ViGEmApiErrorDriverNotFound:
                throw new ViGEmApiDriverNotFoundException();
            case ViGEmApi.VIGEMAPI_ERROR.ViGEmApiErrorDriverAccessFailed:
                throw new ViGEmApiDriverAccessFailedException();
            case ViGEmApi.VIGEMAPI_ERROR.ViGEmApiErrorDriverVersionMismatch:
                throw new ViGEmApiDriverVersionMismatchException();
            case ViGEmApi.VIGEMAPI_ERROR.ViGEmApiErrorInvalidParameter:
                throw new ViGEmApiInvalidParameterException();
            case ViGEmApi.VIGEMAPI_ERROR.ViGEmApiErrorOutOfMemory:
                throw new ViGEmApiOutOfMemoryException();
            case ViGEmApi.VIGEMAPI_ERROR.ViGEmApiErrorTimeout:
                throw new ViGEmApiTimeoutException();
            case ViGEmApi.VIGEMAPI_ERROR.ViGEmApiErrorBufferTooSmall:
                throw new ViGEmApiBufferTooSmallException();
            case ViGEmApi.VIGEMAPI_ERROR.ViGEmApiErrorLicenseExpired:
                throw new ViGEmApiDriverLicenseExpiredException();
            default:
                // Aborted has no case of its own and also lands here.
                throw new ArgumentOutOfRangeException(nameof(error), error, "Unknown error code");
        }
    }
}
