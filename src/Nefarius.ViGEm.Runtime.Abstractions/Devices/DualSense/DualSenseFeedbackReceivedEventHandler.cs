namespace Nefarius.ViGEm.Runtime.Abstractions.Devices.DualSense;

/// <summary>
///     Handles a feedback report received by a DualSense controller.
/// </summary>
/// <param name="sender">The controller.</param>
/// <param name="e">The feedback report.</param>
public delegate void DualSenseFeedbackReceivedEventHandler(object sender, DualSenseFeedbackReceivedEventArgs e);
