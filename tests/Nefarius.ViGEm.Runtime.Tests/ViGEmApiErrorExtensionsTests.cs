/*
 * Checks how HaltAndCatchFire turns each VIGEMAPI_ERROR into an exception. None and NoMoreData
 * return quietly. Each other named code throws its own type, while Aborted and an unnamed value
 * throw ArgumentOutOfRangeException. ViGEmApiErrorWinApi picks its exception from the last
 * P/Invoke error.
 */
using System.Runtime.InteropServices;

using Windows.Win32.Foundation;

using Nefarius.ViGEm.Runtime.Exceptions;

using static Nefarius.ViGEm.Runtime.Internal.ViGEmApi;

namespace Nefarius.ViGEm.Runtime.Tests;

public class ViGEmApiErrorExtensionsTests
{
    [Fact]
    public void HaltAndCatchFire_ThrowsTheExceptionOfEachError()
    {
        VIGEMAPI_ERROR.ViGEmApiErrorNone.HaltAndCatchFire();
        VIGEMAPI_ERROR.ViGEmApiErrorNoMoreData.HaltAndCatchFire();

        // The cast of 1 gives a value with no named member.
        var exceptions = new Dictionary<VIGEMAPI_ERROR, Type>
        {
            [VIGEMAPI_ERROR.ViGEmApiErrorDriverNotFound] = typeof(ViGEmApiDriverNotFoundException),
            [VIGEMAPI_ERROR.ViGEmApiErrorDriverAccessFailed] = typeof(ViGEmApiDriverAccessFailedException),
            [VIGEMAPI_ERROR.ViGEmApiErrorDriverVersionMismatch] = typeof(ViGEmApiDriverVersionMismatchException),
            [VIGEMAPI_ERROR.ViGEmApiErrorInvalidParameter] = typeof(ViGEmApiInvalidParameterException),
            [VIGEMAPI_ERROR.ViGEmApiErrorOutOfMemory] = typeof(ViGEmApiOutOfMemoryException),
            [VIGEMAPI_ERROR.ViGEmApiErrorTimeout] = typeof(ViGEmApiTimeoutException),
            [VIGEMAPI_ERROR.ViGEmApiErrorBufferTooSmall] = typeof(ViGEmApiBufferTooSmallException),
            [VIGEMAPI_ERROR.ViGEmApiErrorLicenseExpired] = typeof(ViGEmApiDriverLicenseExpiredException),
            [VIGEMAPI_ERROR.ViGEmApiErrorAborted] = typeof(ArgumentOutOfRangeException),
            [(VIGEMAPI_ERROR)1] = typeof(ArgumentOutOfRangeException)
        };
        foreach (var (error, exception) in exceptions)
        {
            Assert.Throws(exception, () => error.HaltAndCatchFire());
        }

        // The last P/Invoke error must be set before the call, because the WinApi case reads it to
        // choose the exception. ERROR_MORE_DATA means buffer overflow, and ERROR_NO_MORE_ITEMS
        // means no free port.
        Marshal.SetLastPInvokeError((int)WIN32_ERROR.ERROR_MORE_DATA);
        Assert.Throws<ViGEmApiBufferOverflowException>(() => VIGEMAPI_ERROR.ViGEmApiErrorWinApi.HaltAndCatchFire());

        Marshal.SetLastPInvokeError((int)WIN32_ERROR.ERROR_NO_MORE_ITEMS);
        Assert.Throws<ViGEmApiNoFreePortException>(() => VIGEMAPI_ERROR.ViGEmApiErrorWinApi.HaltAndCatchFire());

        // Any other code gives a ViGEmApiWinApiException. It keeps that code as NativeError and
        // the given text as its Message.
        Marshal.SetLastPInvokeError(5);
        var winApiException = Assert.Throws<ViGEmApiWinApiException>(() =>
            VIGEMAPI_ERROR.ViGEmApiErrorWinApi.HaltAndCatchFire("Access is denied."));
        Assert.Equal((WIN32_ERROR)5, winApiException.NativeError);
        Assert.Equal("Access is denied.", winApiException.Message);
    }
}
