namespace Nefarius.ViGEm.Runtime.Abstractions.Devices.DualSense;

/// <summary>
///     The models of DualSense controller that can be emulated.
/// </summary>
public enum DualSenseControllerSubType
{
    /// <summary>
    ///     The DualSense controller.
    /// </summary>
    DualSense,

    /// <summary>
    ///     The DualSense Edge controller.
    /// </summary>
    DualSenseEdge
}
