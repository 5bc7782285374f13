using System.Runtime.InteropServices;

namespace Nefarius.ViGEm.Runtime.Internal;

/// <summary>
///     Provides access to API version support for the runtime.
/// </summary>
internal class ViGEmApi
{
    /// <summary>
    ///     Result from last executed action.
    /// </summary>
    internal enum VIGEMAPI_ERROR : uint
    {
        /// <summary>
        ///     No error occurred.
        /// </summary>
        ViGEmApiErrorNone = 0x2000_0000,

        /// <summary>
        ///     No more data is available.
        /// </summary>
        ViGEmApiErrorNoMoreData = 0x2000_0001,

        /// <summary>
        ///     Operation was aborted.
        /// </summary>
        ViGEmApiErrorAborted = 0x2000_0002,

        /// <summary>
        ///     A Win32 API error occurred.
        /// </summary>
        ViGEmApiErrorWinApi = 0xE000_0001,

        /// <summary>
        ///     Driver wasn't found.
        /// </summary>
        ViGEmApiErrorDriverNotFound = 0xE000_0002,

        /// <summary>
        ///     Unable to access driver.
        /// </summary>
        ViGEmApiErrorDriverAccessFailed = 0xE000_0003,

        /// <summary>
        ///     Driver version not compatible.
        /// </summary>
        ViGEmApiErrorDriverVersionMismatch = 0xE000_0004,

        /// <summary>
        ///     One or more parameters provided are invalid.
        /// </summary>
        ViGEmApiErrorInvalidParameter = 0xE000_0005,

        /// <summary>
        ///     Insufficient resources.
        /// </summary>
        ViGEmApiErrorOutOfMemory = 0xE000_0006,

        /// <summary>
        ///     The operation timed out.
        /// </summary>
        ViGEmApiErrorTimeout = 0xE000_0007,

        /// <summary>
        ///     The provided buffer is too small.
        /// </summary>
        ViGEmApiErrorBufferTooSmall = 0xE000_0008,

        /// <summary>
        ///     The driver license has expired.
        /// </summary>
        ViGEmApiErrorLicenseExpired = 0xE000_0009
    }

    /// <summary>
    ///     Obtains the list of process IDs that are currently using the API.
    /// </summary>
    /// <param name="numEntries">The amount of retrieved process IDs written to <paramref name="pidList" />.</param>
    /// <param name="pidList">The buffer that receives the entries.</param>
    /// <param name="numEntriesWritten">The amount of <paramref name="numEntries" /> actually written to buffer.</param>
    /// <returns>An instance of <see cref="VIGEMAPI_ERROR" />.</returns>
    [DllImport("ViGEmRuntime.dll", EntryPoint = "ViGEmRuntimePIDListRetrieve",
        SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    internal static extern VIGEMAPI_ERROR ViGEmRuntimePIDListRetrieve(
        [In] uint numEntries,
        [In, Out] IntPtr pidList,
        out uint numEntriesWritten
    );

    /// <summary>
    ///     Obtains the list of process IDs that are currently using the API.
    /// </summary>
    /// <param name="numEntries">The amount of retrieved process IDs written to <paramref name="pidList" />.</param>
    /// <param name="pidList">The buffer that receives the entries.</param>
    /// <param name="numEntriesWritten">The amount of <paramref name="numEntries" /> actually written to buffer.</param>
    /// <returns>An instance of <see cref="VIGEMAPI_ERROR" />.</returns>
    [DllImport("ViGEmRuntime.dll", EntryPoint = "ViGEmRuntimePIDListRetrieve",
        SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    internal static extern VIGEMAPI_ERROR ViGEmRuntimePIDListRetrieve(
        [In] uint numEntries,
        [In, Out] uint[] pidList,
        out uint numEntriesWritten
    );

    /// <summary>
    ///     Optains the version of the user-mode portion of the driver.
    /// </summary>
    /// <param name="driverVersion">The driver's major version. For example, the version are 13.7.21.356, then 13.</param>
    /// <param name="apiVersion">The driver's API version.</param>
    /// <returns>An instance of <see cref="VIGEMAPI_ERROR" />.</returns>
    [DllImport("ViGEmRuntime.dll", EntryPoint = "ViGEmRuntimeDriverVersionRetrieve",
        SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    internal static extern VIGEMAPI_ERROR ViGEmRuntimeDriverVersionRetrieve(
        out uint driverVersion,
        out uint apiVersion
    );

    /// <summary>
    ///     Initializes the user space library to perform its own memory allocation.
    /// </summary>
    [DllImport("ViGEmRuntime.dll", EntryPoint = "ViGEmRuntimeMemoryAllocatorInit",
        SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    internal static extern int ViGEmRuntimeMemoryAllocatorInit();
}
