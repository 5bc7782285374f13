namespace Nefarius.ViGEm.Runtime.Abstractions.Devices.DualSense;

/// <summary>
///     The DualSense stick axes, as their byte offsets in the input report.
/// </summary>
public enum DualSenseAxis
{
    /// <summary>
    /// Values are array offsets into the report; byte 0 holds the report ID.
    /// </summary>
    LeftThumbX = 1,
    LeftThumbY = 2,
    RightThumbX = 3,
    RightThumbY = 4
}
