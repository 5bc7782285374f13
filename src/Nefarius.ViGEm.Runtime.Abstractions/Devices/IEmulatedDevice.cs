namespace Nefarius.ViGEm.Runtime.Abstractions.Devices;

/// <summary>
///     An emulated device on the bus.
/// </summary>
public interface IEmulatedDevice : IDisposable
{
    /// <summary>
    ///     Controls if a report is automatically submitted to the bus.
    /// </summary>
    bool AutoSubmitReport { get; set; }

    /// <summary>
    ///     Submits the current report to the bus.
    /// </summary>
    void SubmitReport();
}
