using System.Buffers.Binary;

using Nefarius.ViGEm.Runtime.Abstractions.Devices.DualSense;

namespace Nefarius.ViGEm.Runtime.Devices;

internal sealed partial class DualSenseController
{
    /// <summary>
    ///     The USB input report 0x01 submitted to the device: sticks centred, d-pad neutral, nothing pressed.
    /// </summary>
    private readonly byte[] _report = [0x01, 0x80, 0x80, 0x80, 0x80, 0x00, 0x00, 0x00, 0x08, .. new byte[55]];

    #region IDualSenseController implementation

    /// <summary>
    ///     Sets the state of the specified button.
    /// </summary>
    /// <param name="button">The button.</param>
    /// <param name="pressed">Determines if the button is pressed or not.</param>
    public void SetButtonState(DualSenseButton button, bool pressed)
    {
        // Reads bytes 8 to 11 as one number and writes them back. Only the requested bit changes,
        // so the d-pad nibble and byte 11 survive.
        var buttons = _report.AsSpan(8, sizeof(uint));
        var state = BinaryPrimitives.ReadUInt32LittleEndian(buttons);

        // Clearing ANDs with the complement, so other pressed buttons stay set.
        BinaryPrimitives.WriteUInt32LittleEndian(buttons, pressed ? state | (uint)button : state & ~(uint)button);

        SubmitIfAutomatic();
    }

    /// <summary>
    ///     Sets the value of a specific axis.
    /// </summary>
    /// <param name="axis">The axis.</param>
    /// <param name="value">The new axis value.</param>
    public void SetAxisValue(DualSenseAxis axis, byte value)
    {
        // The enum value is the byte offset used directly. An undefined value writes whatever byte
        // it names, 0 being the report ID. Past 63 it throws IndexOutOfRangeException.
        _report[(int)axis] = value;

        SubmitIfAutomatic();
    }

    /// <summary>
    ///     Sets the value of a specific slider.
    /// </summary>
    /// <param name="slider">The slider.</param>
    /// <param name="value">The new slider value.</param>
    public void SetSliderValue(DualSenseSlider slider, byte value)
    {
        _report[(int)slider] = value;

        SubmitIfAutomatic();
    }

    #endregion

    #region IEmulatedDevice implementation

    /// <summary>
    ///     Submits the current report to the bus.
    /// </summary>
    public void SubmitReport() => SubmitRawReport(_report);

    #endregion

    /// <summary>
    /// With AutoSubmitReport off, changes only reach the device on SubmitReport.
    /// </summary>
    private void SubmitIfAutomatic()
    {
        if (AutoSubmitReport)
        {
            SubmitReport();
        }
    }
}
