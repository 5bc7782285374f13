namespace Nefarius.ViGEm.Runtime.Abstractions.Devices.DualSense;

/// <summary>
///     The DualSense special buttons, as bits of bytes 8 to 10 of the input report read as one little-endian number.
/// </summary>
public enum DualSenseSpecialButton
{
    /// <summary>
    /// Bit 16 is the lowest bit of byte 10 in that little-endian number.
    /// </summary>
    Ps = 1 << 16,
    TouchPad = 1 << 17
}
