/*
 * Creates a virtual DualSense controller and listens for its output reports. It then drives the
 * controller first through the generic index methods and then through the DualSense enums, submits
 * a whole raw report, and disposes the controller.
 */
using Nefarius.ViGEm.Runtime;
using Nefarius.ViGEm.Runtime.Abstractions.Devices.DualSense;

var controller = ViGEmRuntime.CreateDualSenseController(DualSenseControllerSubType.DualSense);
Console.WriteLine("Created a virtual DualSense controller");

controller.FeedbackReceived += (_, e) => Console.WriteLine($"Feedback received: {Convert.ToHexString(e.Data)}");
Console.WriteLine("Subscribed to feedback (rumble, lights)");

// As the tests show, index 10 sets the same bit as DualSenseButton.Cross: report byte 8 goes from
// 0x08 to 0x28.
controller.SetButtonState(10, true);
Console.WriteLine($"Pressed button 10 of {controller.ButtonCount} by index");

// Index methods take a short and scale it to the stick's byte. Axis 0 writes report byte 1, and
// short.MaxValue becomes 255.
controller.SetAxisValue(0, short.MaxValue);
Console.WriteLine($"Moved axis 0 of {controller.AxisCount} fully right by index");

controller.SetButtonState(DualSenseButton.Triangle, true);
Console.WriteLine("Pressed Triangle");

controller.SetAxisValue(DualSenseAxis.RightThumbY, 0);
Console.WriteLine("Moved the right stick fully up");

controller.SetSliderValue(DualSenseSlider.RightTrigger, byte.MaxValue);
Console.WriteLine("Pulled the right trigger fully");

// This is the controller's own default layout and is exactly 64 bytes: the tests show that 63 or
// 65 bytes throw.
byte[] report = [0x01, 0x80, 0x80, 0x80, 0x80, 0x00, 0x00, 0x00, 0x08, .. new byte[55]];
// This overload suppresses the not-ready exception by default, so that state only sets isNotReady.
// Other errors still throw.
controller.SubmitRawReport(report, out var isNotReady);
Console.WriteLine($"Submitted a raw report of sticks at rest and nothing pressed (device not ready: {isNotReady})");

// Disposing frees the bus port. A second Dispose throws ObjectDisposedException.
controller.Dispose();
Console.WriteLine("Disposed the controller");
