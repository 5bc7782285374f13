namespace Nefarius.ViGEm.Runtime.Abstractions.Devices.DualSense;

/// <summary>
///     The DualSense buttons, as bits of bytes 8 to 10 of the input report read as one little-endian number.
/// </summary>
public enum DualSenseButton
{
    /// <summary>
    /// Starts at bit 4, so bits 0 to 3 of byte 8 keep the default 0x08.
    /// </summary>
    Square = 1 << 4,
    Cross = 1 << 5,
    Circle = 1 << 6,
    Triangle = 1 << 7,
    ShoulderLeft = 1 << 8,
    ShoulderRight = 1 << 9,
    TriggerLeft = 1 << 10,
    TriggerRight = 1 << 11,
    Share = 1 << 12,
    Options = 1 << 13,
    ThumbLeft = 1 << 14,
    ThumbRight = 1 << 15
}
