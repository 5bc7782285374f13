using System.Runtime.InteropServices;

namespace Nefarius.ViGEm.Runtime.Internal;

/// <summary>
///     Native declarations for emulated Xbox 360 controllers.
/// </summary>
internal class Xbox360
{
    /// <summary>
    /// Sub-type values passed as subType to ViGEmRuntimeXbox360DeviceCreate. The numbering skips
    /// 0x09, 0x0A and 0x0C through 0x12.
    /// </summary>
    internal const uint XINPUT_DEVSUBTYPE_GAMEPAD = 0x01;

    internal const uint XINPUT_DEVSUBTYPE_WHEEL = 0x02;

    internal const uint XINPUT_DEVSUBTYPE_ARCADE_STICK = 0x03;

    internal const uint XINPUT_DEVSUBTYPE_FLIGHT_STICK = 0x04;

    internal const uint XINPUT_DEVSUBTYPE_DANCE_PAD = 0x05;

    internal const uint XINPUT_DEVSUBTYPE_GUITAR = 0x06;

    internal const uint XINPUT_DEVSUBTYPE_GUITAR_ALTERNATE = 0x07;

    internal const uint XINPUT_DEVSUBTYPE_DRUM_KIT = 0x08;

    internal const uint XINPUT_DEVSUBTYPE_GUITAR_BASS = 0x0B;

    internal const uint XINPUT_DEVSUBTYPE_ARCADE_PAD = 0x13;

    /// <summary>
    ///     Creates a new virtual Xbox 360 controller object.
    /// </summary>
    /// <param name="subType">Controller sub-type or model.</param>
    /// <param name="deviceHandle">Receives the handle to the created device object.</param>
    /// <returns>An instance of <see cref="ViGEmApi.VIGEMAPI_ERROR" />.</returns>
    [DllImport("ViGEmRuntime.dll", EntryPoint = "ViGEmRuntimeXbox360DeviceCreate",
        SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    internal static extern ViGEmApi.VIGEMAPI_ERROR ViGEmRuntimeXbox360DeviceCreate(
        [In] uint subType,
        out IntPtr deviceHandle
    );

    /// <summary>
    ///     Unregisters all feedback handlers and destroys the emulated controller device.
    /// </summary>
    /// <param name="deviceHandle">Device handle.</param>
    /// <returns>An instance of <see cref="ViGEmApi.VIGEMAPI_ERROR" />.</returns>
    [DllImport("ViGEmRuntime.dll", EntryPoint = "ViGEmRuntimeXbox360DeviceDestroy",
        SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    internal static extern ViGEmApi.VIGEMAPI_ERROR ViGEmRuntimeXbox360DeviceDestroy(
        [In] IntPtr deviceHandle
    );

    /// <summary>
    ///     Retrieves the feedback information of the device created using <see cref="ViGEmRuntimeXbox360DeviceCreate" />.
    /// </summary>
    /// <param name="deviceHandle">Device handle.</param>
    /// <param name="feedbackType">Feedback report type.</param>
    /// <param name="ledValue">Device's LED state.</param>
    /// <param name="largeMotor">Defines how hard the motor is spinning.</param>
    /// <param name="smallMotor">Defines how hard the motor is spinning.</param>
    [DllImport("ViGEmRuntime.dll", EntryPoint = "ViGEmRuntimeXbox360DeviceFeedbackGet",
        SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    internal static extern ViGEmApi.VIGEMAPI_ERROR ViGEmRuntimeXbox360DeviceFeedbackGet(
        [In] IntPtr deviceHandle,
        out VIGEMAPI_X360_DEVICE_FEEDBACK_TYPE feedbackType,
        out XUSB_LED_STATE ledValue,
        out byte largeMotor,
        out byte smallMotor
    );

    /// <summary>
    ///     Submits a report to the bus on your emulated controllers behalf.
    /// </summary>
    /// <param name="deviceHandle">Device handle.</param>
    /// <param name="gamepad">The report to submit.</param>
    [DllImport("ViGEmRuntime.dll", EntryPoint = "ViGEmRuntimeXbox360DeviceReportSubmit",
        SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    internal static extern ViGEmApi.VIGEMAPI_ERROR ViGEmRuntimeXbox360DeviceReportSubmit(
        [In] IntPtr deviceHandle,
        [In] ref XINPUT_GAMEPAD gamepad
    );

    /// <summary>
    /// The function pointer stays valid only while managed code keeps the delegate passed here
    /// referenced, so hold it in a field until unregistered.
    /// </summary>
    [DllImport("ViGEmRuntime.dll", EntryPoint = "ViGEmRuntimeXbox360DeviceFeedbackRegister",
        SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    internal static extern ViGEmApi.VIGEMAPI_ERROR ViGEmRuntimeXbox360DeviceFeedbackRegister(
        [In] IntPtr deviceHandle,
        [In] Xbox360ControllerFeedback feedback,
        [In] IntPtr context
    );

    [DllImport("ViGEmRuntime.dll", EntryPoint = "ViGEmRuntimeXbox360DeviceFeedbackUnregister",
        SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    internal static extern ViGEmApi.VIGEMAPI_ERROR ViGEmRuntimeXbox360DeviceFeedbackUnregister(
        [In] IntPtr deviceHandle
    );

    #region Xbox 360

    /// <summary>
    /// Two single-byte fields, so sequential layout gives a 2-byte header with no padding.
    /// </summary>
    internal struct XUSB_PACKET_HEADER
    {
        private byte Command;
        private byte Size;
    }

    /// <summary>
    /// Rumble and input report share command value 0. XusbCmdOutRumble refers to a member declared
    /// below it, which C# allows.
    /// </summary>
    internal enum XUSB_COMMAND_TYPE
    {
        XusbCmdOutRumble = XusbCmdInReport,
        XusbCmdOutLed = 1,
        XusbCmdInReport = 0
    }

    /// <summary>
    /// Values run from 0 (off) to 13 (alternating) in declaration order; reordering changes which
    /// LED state a native value maps to.
    /// </summary>
    internal enum XUSB_LED_STATE
    {
        XusbLedOff,
        XusbLedBlinkingAll,
        XusbLedFlashOn1,
        XusbLedFlashOn2,
        XusbLedFlashOn3,
        XusbLedFlashOn4,
        XusbLedOn1,
        XusbLedOn2,
        XusbLedOn3,
        XusbLedOn4,
        XusbLedRotating,
        XusbLedBlinking,
        XusbLedBlinkingSlow,
        XusbLedAlternating
    }

    /// <summary>
    /// Passed by ref to ReportSubmit, so field order is the native layout: 2 + 1 + 1 + 4 × 2 = 12
    /// bytes with no padding.
    /// </summary>
    internal struct XINPUT_GAMEPAD
    {
        public ushort wButtons;
        public byte bLeftTrigger;
        public byte bRightTrigger;
        public short sThumbLX;
        public short sThumbLY;
        public short sThumbRX;
        public short sThumbRY;
    }

    /// <summary>
    /// Marshalled size is 2 (header) + 12 (report) + 6 (reserved) = 20 bytes. The array field means
    /// this struct is marshalled rather than copied directly.
    /// </summary>
    internal struct XUSB_INTERRUPT_IN_PACKET
    {
        private readonly XUSB_PACKET_HEADER Header;
        private readonly XINPUT_GAMEPAD Report;

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)]
        private readonly byte[] Reserved0;
    }

    internal struct XUSB_INTERRUPT_OUT_RUMBLE
    {
        private XUSB_PACKET_HEADER Header;
        private byte Reserved0;
        private byte Big;
        private byte Little;

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 3)]
        private byte Reserved1;
    }

    internal struct XUSB_INTERRUPT_OUT_LED
    {
        private XUSB_PACKET_HEADER Header;
        private byte Pattern;
    }

    /// <summary>
    /// Values 0 to 2 in declaration order, matched against what native code writes for
    /// feedbackType.
    /// </summary>
    internal enum VIGEMAPI_X360_DEVICE_FEEDBACK_TYPE
    {
        ViGEmApiXbox360ControllerFeedbackTypeUnknown,
        ViGEmApiXbox360ControllerFeedbackTypeLED,
        ViGEmApiXbox360ControllerFeedbackTypeRumble
    }

    /// <summary>
    ///     Receives HID feedback packets directed at emulated Xbox 360 controller.
    /// </summary>
    /// <remarks>
    ///     This callback will trigger when any connected program (e.g. DirectInput backend games) want to
    ///     send rumble and LED state information to the device. This callback will receive the actual payload
    ///     representing this information and allows the emulator to forward it to the client.
    /// </remarks>
    [UnmanagedFunctionPointer(CallingConvention.StdCall)]
    internal delegate void Xbox360ControllerFeedback(
        [In] IntPtr deviceHandle,
        [In] VIGEMAPI_X360_DEVICE_FEEDBACK_TYPE feedbackType,
        [In] XUSB_LED_STATE ledValue,
        [In] byte largeMotor,
        [In] byte smallMotor,
        [In] IntPtr context
    );

    #endregion
}
