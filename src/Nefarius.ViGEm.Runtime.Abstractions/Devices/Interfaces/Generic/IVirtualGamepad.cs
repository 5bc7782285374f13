namespace Nefarius.ViGEm.Runtime.Abstractions.Devices.Interfaces.Generic;

/// <summary>
///     A generic gamepad, driven by button, axis and slider indexes.
/// </summary>
public interface IVirtualGamepad : IEmulatedDevice
{
    /// <summary>
    ///     Gets the amount of total buttons on this device.
    /// </summary>
    int ButtonCount { get; }

    /// <summary>
    ///     Gets the amount of total axes on this device.
    /// </summary>
    int AxisCount { get; }

    /// <summary>
    ///     Gets the amount of total sliders on this device.
    /// </summary>
    int SliderCount { get; }

    /// <summary>
    ///     Sets the state of the specified button.
    /// </summary>
    /// <param name="index">The button's index.</param>
    /// <param name="pressed">Determines if the button is pressed or not.</param>
    void SetButtonState(int index, bool pressed);

    /// <summary>
    ///     Sets the value of a specific axis.
    /// </summary>
    /// <param name="index">The axis' index.</param>
    /// <param name="value">The new axis value.</param>
    void SetAxisValue(int index, short value);

    /// <summary>
    ///     Sets the value of a specific slider.
    /// </summary>
    /// <param name="index">The slider's index.</param>
    /// <param name="value">The new slider value.</param>
    void SetSliderValue(int index, byte value);
}
