/*
 * Stand-in for the native ViGEmRuntime.dll and the ViGEmBus driver behind it, which exist only on Windows.
 * It plays a bus of four ports that holds virtual DualSense devices: it keeps each device's current input
 * report and its feedback callback, and answers with the VIGEMAPI_ERROR numbers of Internal/ViGEmApi.cs.
 * Where it answers ViGEmApiErrorWinApi it sets errno to the Win32 error, which .NET reads as the last one.
 * The Stub* exports play the game and the bus, for tests and tries only; they name a device by its port.
 */
#include <errno.h>
#include <stdint.h>
#include <string.h>

#define VIGEMAPI_ERROR_NONE 0x20000000u
#define VIGEMAPI_ERROR_WIN_API 0xE0000001u
#define VIGEMAPI_ERROR_INVALID_PARAMETER 0xE0000005u
#define VIGEMAPI_ERROR_BUFFER_TOO_SMALL 0xE0000008u

#define ERROR_MORE_DATA 234
#define ERROR_NO_MORE_ITEMS 259
#define ERROR_INVALID_DEVICE_STATE 5023

#define PORT_COUNT 4
#define SUB_TYPE_COUNT 2 /* DualSense, DualSenseEdge */
#define REPORT_LENGTH 64

typedef void (*dualsense_feedback)(void *device_handle, uint32_t error, uint32_t error_code, int32_t unsubscribed,
                                   const uint8_t *buffer, uint32_t buffer_length, void *context);

typedef struct {
    int plugged_in;
    int not_ready;
    uint8_t report[REPORT_LENGTH];
    dualsense_feedback feedback;
    void *context;
} device;

static device ports[PORT_COUNT];

static device *device_of_handle(void *device_handle) {
    for (int port = 0; port < PORT_COUNT; port++)
        if (device_handle == &ports[port] && ports[port].plugged_in)
            return &ports[port];
    return NULL;
}

static device *device_of_port(int32_t port) {
    return port >= 0 && port < PORT_COUNT && ports[port].plugged_in ? &ports[port] : NULL;
}

static uint32_t win_api_error(int win32_error) {
    errno = win32_error;
    return VIGEMAPI_ERROR_WIN_API;
}

uint32_t ViGEmRuntimeDualSenseDeviceCreate(uint32_t sub_type, void **device_handle) {
    if (sub_type >= SUB_TYPE_COUNT)
        return VIGEMAPI_ERROR_INVALID_PARAMETER;
    for (int port = 0; port < PORT_COUNT; port++) {
        if (!ports[port].plugged_in) {
            memset(&ports[port], 0, sizeof(device));
            ports[port].plugged_in = 1;
            *device_handle = &ports[port];
            return VIGEMAPI_ERROR_NONE;
        }
    }
    return win_api_error(ERROR_NO_MORE_ITEMS);
}

uint32_t ViGEmRuntimeDualSenseDeviceFeedbackRegister(void *device_handle, dualsense_feedback feedback, void *context) {
    device *target = device_of_handle(device_handle);
    if (!target)
        return VIGEMAPI_ERROR_INVALID_PARAMETER;
    target->feedback = feedback;
    target->context = context;
    return VIGEMAPI_ERROR_NONE;
}

uint32_t ViGEmRuntimeDualSenseDeviceReportSubmit(void *device_handle, const uint8_t *buffer, uint32_t buffer_length) {
    device *target = device_of_handle(device_handle);
    if (!target)
        return VIGEMAPI_ERROR_INVALID_PARAMETER;
    if (buffer_length < REPORT_LENGTH)
        return VIGEMAPI_ERROR_BUFFER_TOO_SMALL;
    if (buffer_length > REPORT_LENGTH)
        return win_api_error(ERROR_MORE_DATA);
    if (target->not_ready)
        return win_api_error(ERROR_INVALID_DEVICE_STATE);
    memcpy(target->report, buffer, REPORT_LENGTH);
    return VIGEMAPI_ERROR_NONE;
}

uint32_t ViGEmRuntimeDualSenseDeviceDestroy(void *device_handle) {
    device *target = device_of_handle(device_handle);
    if (!target)
        return VIGEMAPI_ERROR_INVALID_PARAMETER;
    memset(target, 0, sizeof(device));
    return VIGEMAPI_ERROR_NONE;
}

uint32_t StubDualSenseReportGet(int32_t port, uint8_t *buffer, uint32_t length) {
    device *target = device_of_port(port);
    if (!target)
        return VIGEMAPI_ERROR_INVALID_PARAMETER;
    memcpy(buffer, target->report, length < REPORT_LENGTH ? length : REPORT_LENGTH);
    return VIGEMAPI_ERROR_NONE;
}

uint32_t StubDualSenseFeedbackSend(int32_t port, const uint8_t *buffer, uint32_t length) {
    device *target = device_of_port(port);
    if (!target)
        return VIGEMAPI_ERROR_INVALID_PARAMETER;
    if (target->feedback)
        target->feedback(target, VIGEMAPI_ERROR_NONE, 0, 0, buffer, length, target->context);
    return VIGEMAPI_ERROR_NONE;
}

uint32_t StubDualSenseNotReadySet(int32_t port, int32_t not_ready) {
    device *target = device_of_port(port);
    if (!target)
        return VIGEMAPI_ERROR_INVALID_PARAMETER;
    target->not_ready = not_ready;
    return VIGEMAPI_ERROR_NONE;
}
