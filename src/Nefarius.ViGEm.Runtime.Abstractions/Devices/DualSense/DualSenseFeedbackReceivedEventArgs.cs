namespace Nefarius.ViGEm.Runtime.Abstractions.Devices.DualSense;

/// <summary>
///     Holds an output report (rumble, lights) sent to a DualSense controller.
/// </summary>
public class DualSenseFeedbackReceivedEventArgs : EventArgs
{
    /// <summary>
    ///     Creates new event arguments holding the copied output report.
    /// </summary>
    /// <param name="data">The output report.</param>
    public DualSenseFeedbackReceivedEventArgs(byte[] data)
    {
        // Stores the reference given; any copy has to be made by the caller.
        Data = data;
    }

    /// <summary>
    ///     Gets the output report.
    /// </summary>
    public byte[] Data { get; }
}
