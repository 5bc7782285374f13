namespace Nefarius.ViGEm.Runtime.Abstractions.Devices.DualSense;

/// <summary>
///     The DualSense triggers, as their byte offsets in the input report.
/// </summary>
public enum DualSenseSlider
{
    /// <summary>
    /// Report byte offsets, right after the four stick bytes at 1 to 4.
    /// </summary>
    LeftTrigger = 5,
    RightTrigger = 6
}
