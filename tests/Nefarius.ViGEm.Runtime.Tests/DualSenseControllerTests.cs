/*
 * Tests DualSense controllers end to end. Each test creates controllers through ViGEmRuntime and
 * checks what reached the device by reading it back through Stub, which names a device by its bus
 * port. With a single controller alive, that controller is read at port 0. Every test disposes its
 * controllers, because ports are shared between tests and run one at a time.
 */
using Windows.Win32.Foundation;

using Nefarius.ViGEm.Runtime.Abstractions.Devices.DualSense;
using Nefarius.ViGEm.Runtime.Abstractions.Devices.Interfaces;
using Nefarius.ViGEm.Runtime.Exceptions;

namespace Nefarius.ViGEm.Runtime.Tests;

public class DualSenseControllerTests
{
    private static IDualSenseController Create(
        DualSenseControllerSubType subType = DualSenseControllerSubType.DualSense)
    {
        return ViGEmRuntime.CreateDualSenseController(subType);
    }

    [Fact]
    public void Create_GivesBothSubTypes_AndAnswersRefusals()
    {
        using var dualSense = Create();
        using var dualSenseEdge = Create(DualSenseControllerSubType.DualSenseEdge);

        // The value 2 is not a defined DualSenseControllerSubType, so creation is refused.
        Assert.Throws<ViGEmApiInvalidParameterException>(() => Create((DualSenseControllerSubType)2));

        using var third = Create();
        using var fourth = Create();
        // Four live controllers fill the bus, so a fifth has no port.
        Assert.Throws<ViGEmApiNoFreePortException>(() => Create());
    }

    [Fact]
    public void ByIndex_EachChangeReachesTheDevice()
    {
        using var controller = Create();
        Assert.Equal((14, 4, 2), (controller.ButtonCount, controller.AxisCount, controller.SliderCount));

        controller.SetButtonState(10, true);
        // 0x28 is the default d-pad value 0x08 plus bit 0x20, which index 10 sets.
        Assert.Equal(0x28, Stub.Report(0)[8]);

        controller.SetButtonState(12, true);
        // Index 12 sets bit 16 of the number read from byte 8. That is bit 0 of byte 10, the bit
        // of DualSenseSpecialButton.Ps.
        Assert.Equal(0x01, Stub.Report(0)[10]);

        controller.SetAxisValue(0, short.MinValue);
        controller.SetAxisValue(3, short.MaxValue);
        controller.SetSliderValue(1, 200);
        var report = Stub.Report(0);
        // The short range is scaled to a byte: axis 0 (byte 1) becomes 0, and axis 3 (byte 4)
        // becomes 255. Slider 1 writes byte 6 as given.
        Assert.Equal((0, 255, 200), (report[1], report[4], report[6]));
    }

    [Fact]
    public void ByEnum_WithoutAutoSubmit_ReachesTheDeviceOnSubmitReport()
    {
        using var controller = Create();
        controller.AutoSubmitReport = false;

        controller.SetButtonState(DualSenseButton.Square, true);
        controller.SetButtonState(DualSenseButton.Triangle, true);
        controller.SetButtonState(DualSenseButton.Square, false);
        controller.SetButtonState(DualSenseButton.Options, true);
        controller.SetAxisValue(DualSenseAxis.LeftThumbY, 10);
        controller.SetSliderValue(DualSenseSlider.LeftTrigger, 99);
        // With automatic submission off, no change has reached the device, which still holds all
        // zeros.
        Assert.Equal(new byte[64], Stub.Report(0));

        controller.SubmitReport();

        // Tracing the calls: Square is set and then cleared. Triangle 0x80 joins the d-pad's 0x08
        // to give 0x88 in byte 8. Options is bit 13, which is 0x20 in byte 9. LeftThumbY writes
        // byte 2, and LeftTrigger writes byte 5.
        byte[] expected = [0x01, 0x80, 10, 0x80, 0x80, 99, 0x00, 0x00, 0x88, 0x20, .. new byte[54]];
        Assert.Equal(expected, Stub.Report(0));
    }

    [Fact]
    public void SubmitRawReport_DeliversTheBytes_AndAnswersBadBuffersAndNotReady()
    {
        using var controller = Create();
        var report = Enumerable.Range(0, 64).Select(i => (byte)(i * 3)).ToArray();

        controller.SubmitRawReport(report, out var isNotReady);
        Assert.False(isNotReady);
        Assert.Equal(report, Stub.Report(0));

        // The length must be exactly 64 bytes; one byte short or one byte over throws a different
        // exception each way.
        Assert.Throws<ViGEmApiBufferTooSmallException>(() => controller.SubmitRawReport(new byte[63]));
        Assert.Throws<ViGEmApiBufferOverflowException>(() => controller.SubmitRawReport(new byte[65]));

        // Marks port 0 as not ready, so the next submission fails with ERROR_INVALID_DEVICE_STATE.
        Stub.StubDualSenseNotReadySet(0, true);
        controller.SubmitRawReport(new byte[64], out isNotReady);
        Assert.True(isNotReady);
        var exception =
            Assert.Throws<ViGEmApiWinApiException>(() => controller.SubmitRawReport(new byte[64], out _, false));
        Assert.Equal(WIN32_ERROR.ERROR_INVALID_DEVICE_STATE, exception.NativeError);
        // Neither the rejected nor the not-ready submissions replaced the last accepted report.
        Assert.Equal(report, Stub.Report(0));
    }

    [Fact]
    public void FeedbackReceived_RaisesWithTheOutputReport()
    {
        using var controller = Create();
        var received = new List<(object Sender, byte[] Data)>();
        controller.FeedbackReceived += (sender, e) => received.Add((sender, e.Data));
        byte[] output = [0x02, 0x03, 0x00, 0x40, 0xC0, 0x00, 0xFF, 0x00, 0x80];

        // Sends an output report to port 0 the way a game would. The handler runs before this call
        // returns, with the controller as sender.
        Stub.StubDualSenseFeedbackSend(0, output, (uint)output.Length);

        var (sender, data) = Assert.Single(received);
        Assert.Same(controller, sender);
        Assert.Equal(output, data);
    }

    [Fact]
    public void Dispose_FreesThePort_AndThrowsTheSecondTime()
    {
        var controllers = Enumerable.Range(0, 4).Select(_ => Create()).ToArray();
        try
        {
            controllers[1].Dispose();
            // A second Dispose on the same controller throws.
            Assert.Throws<ObjectDisposedException>(controllers[1].Dispose);

            // The disposed controller's port is free again, so a fifth Create succeeds while three
            // others stay alive.
            controllers[1] = Create();
        }
        finally
        {
            foreach (var controller in controllers)
            {
                controller.Dispose();
            }
        }
    }
}
