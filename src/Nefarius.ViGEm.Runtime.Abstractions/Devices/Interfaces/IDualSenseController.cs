using Nefarius.ViGEm.Runtime.Abstractions.Devices.DualSense;
using Nefarius.ViGEm.Runtime.Abstractions.Devices.Interfaces.Generic;

namespace Nefarius.ViGEm.Runtime.Abstractions.Devices.Interfaces;

/// <summary>
///     A virtual DualSense controller.
/// </summary>
public interface IDualSenseController : IVirtualGamepad
{
    /// <summary>
    ///     Sets the state of the specified button.
    /// </summary>
    /// <param name="button">The button.</param>
    /// <param name="pressed">Determines if the button is pressed or not.</param>
    void SetButtonState(DualSenseButton button, bool pressed);

    /// <summary>
    ///     Sets the value of a specific axis.
    /// </summary>
    /// <param name="axis">The axis.</param>
    /// <param name="value">The new axis value.</param>
    void SetAxisValue(DualSenseAxis axis, byte value);

    /// <summary>
    ///     Sets the value of a specific slider.
    /// </summary>
    /// <param name="slider">The slider.</param>
    /// <param name="value">The new slider value.</param>
    void SetSliderValue(DualSenseSlider slider, byte value);

    /// <summary>
    ///     Submits a raw HID report buffer to the device.
    /// </summary>
    /// <param name="buffer">The report to submit.</param>
    void SubmitRawReport(byte[] buffer);

    /// <summary>
    ///     Submits a raw HID report buffer to the device.
    /// </summary>
    /// <param name="buffer">The report to submit.</param>
    /// <param name="isNotReady">Is set when I/O control is signaling this device isn't ready.</param>
    /// <param name="suppressThrowOnInvalidDeviceState">Throw an exception if called on an invalid device state.</param>
    void SubmitRawReport(byte[] buffer, out bool isNotReady, bool suppressThrowOnInvalidDeviceState = true);

    /// <summary>
    ///     Invoked when a new feedback report was received from the virtual device.
    /// </summary>
    event DualSenseFeedbackReceivedEventHandler FeedbackReceived;
}
