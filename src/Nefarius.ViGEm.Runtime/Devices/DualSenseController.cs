using System.Runtime.InteropServices;

using Nefarius.ViGEm.Runtime.Abstractions.Devices;
using Nefarius.ViGEm.Runtime.Abstractions.Devices.DualSense;
using Nefarius.ViGEm.Runtime.Abstractions.Devices.Interfaces;
using Nefarius.ViGEm.Runtime.Abstractions.Devices.Interfaces.Generic;
using Nefarius.ViGEm.Runtime.Exceptions;
using Nefarius.ViGEm.Runtime.Internal;
using static Nefarius.ViGEm.Runtime.Internal.DualSense;
using Nefarius.ViGEm.Runtime.Util;

namespace Nefarius.ViGEm.Runtime.Devices;

/// <summary>
///     Implementation of a DualSense controller.
/// </summary>
internal sealed partial class DualSenseController : EmulatedDeviceBase, IDualSenseController
{
    /// <summary>
    ///     Mapping of DualSense buttons to their indexes.
    /// </summary>
    private static readonly List<DualSenseButton> ButtonMap =
    [
        DualSenseButton.ThumbRight,
        DualSenseButton.ThumbLeft,
        DualSenseButton.Options,
        DualSenseButton.Share,
        DualSenseButton.TriggerRight,
        DualSenseButton.TriggerLeft,
        DualSenseButton.ShoulderRight,
        DualSenseButton.ShoulderLeft,
        DualSenseButton.Triangle,
        DualSenseButton.Circle,
        DualSenseButton.Cross,
        DualSenseButton.Square,
        (DualSenseButton)DualSenseSpecialButton.Ps,
        (DualSenseButton)DualSenseSpecialButton.TouchPad
    ];

    /// <summary>
    ///     Map stick axe to their respective indexes.
    /// </summary>
    private static readonly List<DualSenseAxis> AxisMap =
    [
        DualSenseAxis.LeftThumbX,
        DualSenseAxis.LeftThumbY,
        DualSenseAxis.RightThumbX,
        DualSenseAxis.RightThumbY
    ];

    /// <summary>
    ///     Map slider axe to their respective indexes.
    /// </summary>
    private static readonly List<DualSenseSlider> SliderMap =
    [
        DualSenseSlider.LeftTrigger,
        DualSenseSlider.RightTrigger
    ];

    /// <summary>
    /// Kept in a field so the delegate handed to native code stays reachable as long as this object
    /// does. A delegate held only by native code can be collected.
    /// </summary>
    private DualSenseControllerFeedback _controllerFeedback;
    private IntPtr _deviceHandle;

    #region IEmulatedDevice implementation

    /// <summary>
    ///     Controls if a report is automatically submitted to the bus.
    /// </summary>
    public bool AutoSubmitReport { get; set; } = true;

    #endregion

    /// <summary>
    /// Finalization is off while the native device is created and the callback registered, so if
    /// either call throws, no finalizer runs on the half-built object.
    /// </summary>
    internal DualSenseController(DualSenseControllerSubType subType)
    {
        GC.SuppressFinalize(this);

        ViGEmRuntimeDualSenseDeviceCreate((uint)subType, out _deviceHandle).HaltAndCatchFire();

        // Adding to the still-null field gives a delegate bound to ControllerFeedback alone.
        _controllerFeedback += ControllerFeedback;

        // empty context, no real use in .NET
        ViGEmRuntimeDualSenseDeviceFeedbackRegister(
            _deviceHandle,
            _controllerFeedback,
            IntPtr.Zero
        ).HaltAndCatchFire();

        // Only now is the object complete enough for its finalizer to release the device.
        GC.ReRegisterForFinalize(this);
    }

    #region IVirtualGamepad implementation

    /// <summary>
    ///     Gets the amount of total buttons on this device.
    /// </summary>
    public int ButtonCount => ButtonMap.Count;

    /// <summary>
    ///     Gets the amount of total axes on this device.
    /// </summary>
    public int AxisCount => AxisMap.Count;

    /// <summary>
    ///     Gets the amount of total sliders on this device.
    /// </summary>
    public int SliderCount => SliderMap.Count;

    /// <summary>
    ///     Sets the state of the specified button.
    /// </summary>
    /// <param name="index">The button's index.</param>
    /// <param name="pressed">Determines if the button is pressed or not.</param>
    public void SetButtonState(int index, bool pressed)
    {
        // Index 0 is ThumbRight through 13 for TouchPad. Outside 0..13 the list indexer throws
        // ArgumentOutOfRangeException.
        SetButtonState(ButtonMap[index], pressed);
    }

    /// <summary>
    ///     Sets the value of a specific axis.
    /// </summary>
    /// <param name="index">The axis' index.</param>
    /// <param name="value">The new axis value.</param>
    public void SetAxisValue(int index, short value)
    {
        // Rescales the signed range -32768..32767 onto the 0..255 byte range the DualSense axis
        // setter takes.
        SetAxisValue(AxisMap[index],
            (byte)MathUtil.ConvertRange(short.MinValue, short.MaxValue, 0, byte.MaxValue, value));
    }

    /// <summary>
    ///     Sets the value of a specific slider.
    /// </summary>
    /// <param name="index">The slider's index.</param>
    /// <param name="value">The new slider value.</param>
    public void SetSliderValue(int index, byte value)
    {
        // Slider values are already bytes and pass through unscaled.
        SetSliderValue(SliderMap[index], value);
    }

    #endregion

    #region IDisposable support

    /// <summary>
    ///     Releases the unmanaged resources used by this class and optionally releases the managed resources.
    /// </summary>
    public void Dispose()
    {
        ReleaseUnmanagedResources();
        // Reached only if the release above did not throw.
        GC.SuppressFinalize(this);
    }

    /// <summary>
    ///     Invoked when a new feedback report was received from the virtual device.
    /// </summary>
    public event DualSenseFeedbackReceivedEventHandler FeedbackReceived;

    private void ReleaseUnmanagedResources()
    {
        _controllerFeedback -= ControllerFeedback;

        // A zero handle means the device was already destroyed, so a second Dispose throws
        // ObjectDisposedException.
        if (_deviceHandle == IntPtr.Zero)
        {
            throw new ObjectDisposedException("This controller object has already been disposed previously.");
        }

        ViGEmRuntimeDualSenseDeviceDestroy(_deviceHandle);
        // Zeroing the handle is what marks this object as disposed for the check above.
        _deviceHandle = IntPtr.Zero;
    }

    /// <summary>
    /// Runs only when Dispose was never called and the constructor ran to its end.
    /// </summary>
    ~DualSenseController()
    {
        ReleaseUnmanagedResources();
    }

    #endregion

    /// <summary>
    /// Called back from native code. The error, errorCode, unsubscribed and context arguments are
    /// not read.
    /// </summary>
    private void ControllerFeedback(IntPtr deviceHandle, ViGEmApi.VIGEMAPI_ERROR error,
        Windows.Win32.Foundation.WIN32_ERROR errorCode, bool unsubscribed, nint buffer, uint bufferLength,
        IntPtr context)
    {
        var data = new byte[bufferLength];

        // Copied into a managed array so event handlers never touch the native buffer. A zero
        // length gives an empty array.
        Marshal.Copy(buffer, data, 0, (int)bufferLength);

        // With no subscribers the report is dropped.
        FeedbackReceived?.Invoke(this, new DualSenseFeedbackReceivedEventArgs(data));
    }

    /// <summary>
    ///     Submits a raw HID report buffer to the device.
    /// </summary>
    /// <param name="buffer">The report to submit.</param>
    public void SubmitRawReport(byte[] buffer) => SubmitRawReport(buffer, out _);

    /// <summary>
    ///     Submits a raw HID report buffer to the device.
    /// </summary>
    /// <param name="buffer">The report to submit.</param>
    /// <param name="isNotReady">Is set when I/O control is signaling this device isn't ready.</param>
    /// <param name="suppressThrowOnInvalidDeviceState">Throw an exception if called on an invalid device state.</param>
    public void SubmitRawReport(byte[] buffer, out bool isNotReady,
        bool suppressThrowOnInvalidDeviceState = true)
    {
        // A null buffer throws NullReferenceException at buffer.Length before any native call is
        // made.
        var error =
            ViGEmRuntimeDualSenseDeviceReportSubmit(_deviceHandle, buffer, (uint)buffer.Length);

        PostSubmitActions(out isNotReady, suppressThrowOnInvalidDeviceState, error);
    }
}
