using System.Runtime.InteropServices;

using Windows.Win32.Foundation;

namespace Nefarius.ViGEm.Runtime.Internal;

/// <summary>
///     Native declarations for emulated DualSense controllers.
/// </summary>
internal class DualSense
{
    /// <summary>
    ///     Creates a new virtual DualSense controller object.
    /// </summary>
    /// <param name="subType">Controller sub-type or model.</param>
    /// <param name="deviceHandle">Receives the handle to the created device object.</param>
    /// <returns>An instance of <see cref="ViGEmApi.VIGEMAPI_ERROR" />.</returns>
    [DllImport("ViGEmRuntime.dll", EntryPoint = "ViGEmRuntimeDualSenseDeviceCreate",
        SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    internal static extern ViGEmApi.VIGEMAPI_ERROR ViGEmRuntimeDualSenseDeviceCreate(
        [In] uint subType,
        out IntPtr deviceHandle
    );

    /// <summary>
    ///     Unregisters all feedback handlers and destroys the emulated controller device.
    /// </summary>
    /// <param name="deviceHandle">Device handle.</param>
    /// <returns>An instance of <see cref="ViGEmApi.VIGEMAPI_ERROR" />.</returns>
    [DllImport("ViGEmRuntime.dll", EntryPoint = "ViGEmRuntimeDualSenseDeviceDestroy",
        SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    internal static extern ViGEmApi.VIGEMAPI_ERROR ViGEmRuntimeDualSenseDeviceDestroy(
        [In] IntPtr deviceHandle
    );

    /// <summary>
    ///     Submits a raw HID input report to the bus on your emulated controllers behalf.
    /// </summary>
    /// <param name="deviceHandle">Device handle.</param>
    /// <param name="buffer">The report to submit.</param>
    /// <param name="bufferLength">The length of <paramref name="buffer" /> in bytes.</param>
    /// <returns>An instance of <see cref="ViGEmApi.VIGEMAPI_ERROR" />.</returns>
    [DllImport("ViGEmRuntime.dll", EntryPoint = "ViGEmRuntimeDualSenseDeviceReportSubmit",
        SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    internal static extern ViGEmApi.VIGEMAPI_ERROR ViGEmRuntimeDualSenseDeviceReportSubmit(
        [In] IntPtr deviceHandle,
        [In] byte[] buffer,
        [In] uint bufferLength
    );

    /// <summary>
    ///     Registers a callback that receives the output reports sent to the device.
    /// </summary>
    /// <param name="deviceHandle">Device handle.</param>
    /// <param name="feedback">The callback.</param>
    /// <param name="context">A context handed to the callback.</param>
    /// <returns>An instance of <see cref="ViGEmApi.VIGEMAPI_ERROR" />.</returns>
    [DllImport("ViGEmRuntime.dll", EntryPoint = "ViGEmRuntimeDualSenseDeviceFeedbackRegister",
        SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    internal static extern ViGEmApi.VIGEMAPI_ERROR ViGEmRuntimeDualSenseDeviceFeedbackRegister(
        [In] IntPtr deviceHandle,
        [In] DualSenseControllerFeedback feedback,
        [In] IntPtr context
    );

    /// <summary>
    ///     Receives HID output reports (rumble, lights) directed at an emulated DualSense controller.
    /// </summary>
    [UnmanagedFunctionPointer(CallingConvention.StdCall)]
    internal delegate void DualSenseControllerFeedback(
        [In] IntPtr deviceHandle,
        [In] ViGEmApi.VIGEMAPI_ERROR error,
        [In] WIN32_ERROR errorCode,
        [In] bool unsubscribed,
        [In] nint buffer,
        [In] uint bufferLength,
        [In] IntPtr context
    );
}
