using System.Runtime.InteropServices;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Nefarius.ViGEm.Runtime.Tests;

/// <summary>
///     The native stand-in's exports that play the game and the bus; they name a device by its port.
/// </summary>
internal static class Stub
{
    /// <summary>
    /// Test-only exports of the native library. Tests run one at a time because they all share
    /// these ports.
    /// </summary>
    [DllImport("ViGEmRuntime.dll")]
    private static extern uint StubDualSenseReportGet(int port, byte[] buffer, uint length);

    [DllImport("ViGEmRuntime.dll")]
    internal static extern uint StubDualSenseFeedbackSend(int port, byte[] buffer, uint length);

    [DllImport("ViGEmRuntime.dll")]
    internal static extern uint StubDualSenseNotReadySet(int port, bool notReady);

    /// <summary>
    ///     Gets the input report that the device on the port holds.
    /// </summary>
    internal static byte[] Report(int port)
    {
        // Always reads 64 bytes, the input report size; the returned count is ignored.
        var report = new byte[64];
        StubDualSenseReportGet(port, report, (uint)report.Length);
        return report;
    }
}
