/*
 * Stand-in for the maker's native ecp.dll, which drives a USB/serial modem that can't be had
 * here. It is a plain shared library built with gcc and copied as ecp.dll next to the assembly
 * that imports it. It simulates one modem, described by the plain text profile named by the
 * environment variable ECP_DEVICE (no variable: no modem attached): one setting a line, name
 * and value split at the first space, e.g. "model F3607gw" or "AT+CGMM F3607gw". Everything it
 * returns is computed from that profile and the call's arguments. Layouts follow EcpManager's
 * Structs region; bool parameters are 4-byte ints.
 */
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <unistd.h>

#define EXPORT __attribute__((visibility("default")))

/* Result codes, the values of the C# Result enum */
enum {
    Success = 0,
    GeneralErrorInvalidParameter = 2,
    GeneralErrorOperationNotSupported = 8,
    GeneralErrorAtError = 11,
    GeneralErrorMissingCallback = 12,
    DeviceErrorInvalidHandle = 201,
    DeviceErrorNoDevicesFound = 217,
    UpdateErrorCouldNotFindPackage = 300,
    UpdateInfoNoUpdateNeeded = 302,
    UpdateErrorUpdateFailed = 311,
    UpdateErrorUpdateTimeOut = 312,
    UpdateInfoUpdateCancelled = 313,
    UpdateErrorInvalidContainer = 314
};

/* Update event types, the values of the C# UpdateEvent enum */
enum {
    BeginConfirmationNeeded = 1,
    Progress = 2,
    EventSuccess = 3,
    Failed = 4,
    RestartConfirmationNeeded = 5,
    Installing = 7,
    BeginResumeConfirmationNeeded = 9
};

enum { LogTypeInfo = 0x0002, LogTypeError = 0x0004 };
enum { PathMain = 0, PathDiversity = 1, PathMainAndDiversity = 2 };
enum { ConnectionSerial = 0, ConnectionSocket = 1 };

struct open_parameters_ex {
    int connectionType;
    char deviceLocation[64];
    int baudRate;
};

struct at_result {
    int resultCode;
    char *data;
};

struct update_information {
    int type;
    char model[64];
    char currentConfiguration[64];
    char targetConfiguration[64];
};

struct update_event {
    int type;
    struct update_information information;
    int progress;
};

struct rssi_scan_parameters {
    int band;
    int startChannel;
    int endChannel;
    int antennaPath;
    int gain;
    int stepSize;
    int numSamples;
};

struct rssi_scan_data {
    int band;
    int numChannelItems;
    int path;
    int channel;
    int numSamples;
    float *values;
};

struct transmit_parameters {
    int band;
    int gsmTxMode;
    int channel;
    int modulation;
    int powerLevel;
};

typedef void (*update_callback)(int handle, struct update_event *event, void *clientData);

static int open_handle;
static int next_handle = 1;
static int radio_mode;
static int descriptor_mode;
static char log_path[1024];
static int log_mask;
static char *at_data;
static update_callback callback;
static void *callback_data;
static volatile int allow_begin, allow_restart, cancelled;

/* Appends one line for a handled call when its type is in the mask, and returns its result. */
static int done(const char *call, int result)
{
    int type = result == Success ? LogTypeInfo : LogTypeError;
    FILE *f;

    if (log_path[0] && (log_mask & type) && (f = fopen(log_path, "a")) != NULL) {
        fprintf(f, "%s %s: %d\n", type == LogTypeInfo ? "Info" : "Error", call, result);
        fclose(f);
    }
    return result;
}

/* Reads the value of the first profile line named name; 0 when there is none. */
static int profile_get(const char *name, char *value, size_t size)
{
    const char *path = getenv("ECP_DEVICE");
    char line[1024];
    FILE *f;
    int found = 0;

    if (path == NULL || (f = fopen(path, "r")) == NULL)
        return 0;
    while (!found && fgets(line, sizeof line, f)) {
        char *space = strchr(line, ' ');
        line[strcspn(line, "\r\n")] = '\0';
        if (space != NULL && (size_t)(space - line) == strlen(name) && strncmp(line, name, space - line) == 0) {
            snprintf(value, size, "%s", space + 1);
            found = 1;
        }
    }
    fclose(f);
    return found;
}

static int profile_flag(const char *name)
{
    char value[16];
    return profile_get(name, value, sizeof value) && atoi(value) != 0;
}

#define MAX_BANDS 128

/* Reads the profile's comma-separated band list into bands; returns how many there are. */
static unsigned int read_bands(int *bands)
{
    char text[256], *item;
    unsigned int count = 0;

    if (profile_get("bands", text, sizeof text))
        for (item = strtok(text, ","); item != NULL; item = strtok(NULL, ","))
            bands[count++] = atoi(item);
    return count;
}

static int band_supported(int band)
{
    int bands[MAX_BANDS];
    unsigned int count = read_bands(bands), i;

    for (i = 0; i < count; i++)
        if (bands[i] == band)
            return 1;
    return 0;
}

static int opened(int handle)
{
    return open_handle != 0 && handle == open_handle;
}

static int open_device(int *handle)
{
    char model[64];

    if (!profile_get("model", model, sizeof model))
        return DeviceErrorNoDevicesFound;
    open_handle = *handle = next_handle++;
    radio_mode = 2; /* Online */
    return Success;
}

EXPORT int EcpInitialize(void)
{
    descriptor_mode = 0;
    return done("EcpInitialize", Success);
}

EXPORT int EcpTerminate(void)
{
    int result = done("EcpTerminate", Success);
    open_handle = 0;
    log_path[0] = '\0';
    return result;
}

EXPORT int EcpSetLogFile(const char *filePath)
{
    snprintf(log_path, sizeof log_path, "%s", filePath);
    return done("EcpSetLogFile", Success);
}

EXPORT int EcpSetLogTypesForFile(int typeMask)
{
    log_mask = typeMask;
    return done("EcpSetLogTypesForFile", Success);
}

EXPORT int EcpDeviceOpenPort(int *handle)
{
    return done("EcpDeviceOpenPort", open_device(handle));
}

EXPORT int EcpDeviceOpenEx(struct open_parameters_ex *parameters, int *handle)
{
    char location[64];
    int found = 0;

    if (parameters->connectionType == ConnectionSerial)
        found = parameters->baudRate > 0 && profile_get("port", location, sizeof location);
    else if (parameters->connectionType == ConnectionSocket)
        found = profile_get("socket", location, sizeof location);
    if (!found || strcmp(location, parameters->deviceLocation) != 0)
        return done("EcpDeviceOpenEx", DeviceErrorNoDevicesFound);
    return done("EcpDeviceOpenEx", open_device(handle));
}

/* With no device open there is nothing to close; another handle than the open one is refused. */
EXPORT int EcpDeviceClose(int handle)
{
    if (open_handle != 0 && !opened(handle))
        return done("EcpDeviceClose", DeviceErrorInvalidHandle);
    open_handle = 0;
    return done("EcpDeviceClose", Success);
}

EXPORT int EcpDeviceCheckIfReady(int handle, unsigned int timeout_sec)
{
    (void)timeout_sec;
    return done("EcpDeviceCheckIfReady", opened(handle) ? Success : DeviceErrorInvalidHandle);
}

EXPORT int EcpDeviceReinstall(void *class_guid, const char *enumerator, const char *service_name, const char *upper_filter)
{
    (void)class_guid; (void)enumerator; (void)service_name; (void)upper_filter;
    return done("EcpDeviceReinstall", Success);
}

EXPORT int EcpDeviceCheckIfWin8(int *is_win8)
{
    *is_win8 = profile_flag("win8");
    return done("EcpDeviceCheckIfWin8", Success);
}

EXPORT int EcpDeviceCheckIfWin8Driver(int *is_win8_driver)
{
    *is_win8_driver = profile_flag("win8driver");
    return done("EcpDeviceCheckIfWin8Driver", Success);
}

EXPORT int EcpDeviceCheckIfDriverLoaded(void *class_guid, const char *enumerator, const char *service_name, const char *upper_filter, int *is_loaded)
{
    (void)class_guid; (void)enumerator; (void)service_name; (void)upper_filter;
    *is_loaded = profile_flag("driverloaded");
    return done("EcpDeviceCheckIfDriverLoaded", Success);
}

EXPORT int EcpDeviceGetDescriptorMode(int *mode)
{
    *mode = descriptor_mode;
    return done("EcpDeviceGetDescriptorMode", Success);
}

EXPORT int EcpDeviceSetDescriptorMode(int mode)
{
    if (mode != 0 && mode != 1)
        return done("EcpDeviceSetDescriptorMode", GeneralErrorInvalidParameter);
    descriptor_mode = mode;
    return done("EcpDeviceSetDescriptorMode", Success);
}

EXPORT int EcpDeviceGetRadioMode(int handle, int *mode)
{
    if (!opened(handle))
        return done("EcpDeviceGetRadioMode", DeviceErrorInvalidHandle);
    *mode = radio_mode;
    return done("EcpDeviceGetRadioMode", Success);
}

EXPORT int EcpDeviceSetRadioMode(int handle, int mode)
{
    if (!opened(handle))
        return done("EcpDeviceSetRadioMode", DeviceErrorInvalidHandle);
    if (mode != 1 && mode != 2)
        return done("EcpDeviceSetRadioMode", GeneralErrorInvalidParameter);
    radio_mode = mode;
    return done("EcpDeviceSetRadioMode", Success);
}

/* A command found in the profile answers OK with its text; any other answers ERROR. */
EXPORT int EcpAtSend(int handle, const char *atCommand, int timeOut, struct at_result *atResult)
{
    char text[1024];
    int result = Success;

    (void)timeOut;
    free(at_data);
    at_data = malloc(sizeof text + 16);
    if (!opened(handle)) {
        result = DeviceErrorInvalidHandle;
        atResult->resultCode = 2;
        strcpy(at_data, "");
    } else if (profile_get(atCommand, text, sizeof text)) {
        atResult->resultCode = 0;
        sprintf(at_data, "\r\n%s\r\n\r\nOK\r\n", text);
    } else {
        result = GeneralErrorAtError;
        atResult->resultCode = 1;
        strcpy(at_data, "\r\nERROR\r\n");
    }
    atResult->data = at_data;
    return done("EcpAtSend", result);
}

EXPORT int EcpRadioGetSupportedBandsEx(int handle, int antenna, int **list, unsigned int *size)
{
    if (!opened(handle))
        return done("EcpRadioGetSupportedBandsEx", DeviceErrorInvalidHandle);
    if (antenna < PathMain || antenna > PathMainAndDiversity)
        return done("EcpRadioGetSupportedBandsEx", GeneralErrorInvalidParameter);
    *list = malloc(MAX_BANDS * sizeof(int));
    *size = read_bands(*list);
    return done("EcpRadioGetSupportedBandsEx", Success);
}

EXPORT int EcpRadioReleaseSupportedBands(int *radioBandList)
{
    free(radioBandList);
    return done("EcpRadioReleaseSupportedBands", Success);
}

/*
 * One entry a channel from start to end by the step, two (Main, then Diversity) for
 * MainAndDiversity. Entries and their values share one block, freed by the release call.
 */
EXPORT int EcpRadioRssiScanEx(int handle, struct rssi_scan_parameters *p, int average_samples, struct rssi_scan_data **data_list, unsigned int *size)
{
    int paths, channels, samples, c, k, s;
    struct rssi_scan_data *list;
    float *values;

    if (!opened(handle))
        return done("EcpRadioRssiScanEx", DeviceErrorInvalidHandle);
    if (!band_supported(p->band) || p->stepSize <= 0 || p->startChannel > p->endChannel
        || p->numSamples <= 0 || p->antennaPath < PathMain || p->antennaPath > PathMainAndDiversity)
        return done("EcpRadioRssiScanEx", GeneralErrorInvalidParameter);

    paths = p->antennaPath == PathMainAndDiversity ? 2 : 1;
    channels = (p->endChannel - p->startChannel) / p->stepSize + 1;
    samples = average_samples ? 1 : p->numSamples;
    list = malloc(channels * paths * (sizeof *list + samples * sizeof(float)));
    values = (float *)(list + channels * paths);

    for (c = 0; c < channels; c++) {
        for (k = 0; k < paths; k++) {
            struct rssi_scan_data *entry = &list[c * paths + k];
            entry->band = p->band;
            entry->numChannelItems = channels;
            entry->path = paths == 2 ? k : p->antennaPath;
            entry->channel = p->startChannel + c * p->stepSize;
            entry->numSamples = samples;
            entry->values = values;
            for (s = 0; s < p->numSamples; s++) {
                float value = -50.0f - p->gain - (entry->channel % 50) * 0.5f - s * 0.25f - entry->path * 3.0f;
                if (average_samples)
                    values[0] = (s == 0 ? 0.0f : values[0]) + value / p->numSamples;
                else
                    values[s] = value;
            }
            values += samples;
        }
    }
    *data_list = list;
    *size = channels * paths;
    return done("EcpRadioRssiScanEx", Success);
}

EXPORT int EcpRadioRssiReleaseScanData(struct rssi_scan_data *data_list)
{
    free(data_list);
    return done("EcpRadioRssiReleaseScanData", Success);
}

EXPORT int EcpRadioTxEnable(int handle, struct transmit_parameters *parameters)
{
    if (!opened(handle))
        return done("EcpRadioTxEnable", DeviceErrorInvalidHandle);
    if (!band_supported(parameters->band))
        return done("EcpRadioTxEnable", GeneralErrorInvalidParameter);
    return done("EcpRadioTxEnable", Success);
}

EXPORT int EcpRadioTxDisable(int handle)
{
    if (!opened(handle))
        return done("EcpRadioTxDisable", DeviceErrorInvalidHandle);
    return done("EcpRadioTxDisable", Success);
}

EXPORT int EcpUpdateRegisterCallback(int handle, update_callback cb, void *clientData)
{
    if (!opened(handle))
        return done("EcpUpdateRegisterCallback", DeviceErrorInvalidHandle);
    callback = cb;
    callback_data = clientData;
    return done("EcpUpdateRegisterCallback", Success);
}

EXPORT int EcpUpdateAllowBegin(int handle, int allow)
{
    if (!opened(handle))
        return done("EcpUpdateAllowBegin", DeviceErrorInvalidHandle);
    allow_begin = allow;
    return done("EcpUpdateAllowBegin", Success);
}

EXPORT int EcpUpdateAllowRestart(int handle, int allow)
{
    if (!opened(handle))
        return done("EcpUpdateAllowRestart", DeviceErrorInvalidHandle);
    allow_restart = allow;
    return done("EcpUpdateAllowRestart", Success);
}

/* Like close, a cancel with no device open has nothing to stop. */
EXPORT int EcpUpdateCancel(int handle)
{
    if (open_handle != 0 && !opened(handle))
        return done("EcpUpdateCancel", DeviceErrorInvalidHandle);
    cancelled = 1;
    return done("EcpUpdateCancel", Success);
}

/* Waits a moment, as a device does, then sends one event to the registered callback. */
static void send_event(struct update_event *event, int type, int progress)
{
    usleep(200000);
    event->type = type;
    event->progress = progress;
    callback(open_handle, event, callback_data);
}

/* Writes the new configuration into the profile, in place of its configuration line. */
static void write_configuration(const char *configuration)
{
    const char *path = getenv("ECP_DEVICE");
    char line[1024], *text = calloc(1, 1);
    size_t length = 0;
    FILE *f = fopen(path, "r");

    while (f != NULL && fgets(line, sizeof line, f)) {
        if (strncmp(line, "configuration ", 14) == 0)
            snprintf(line, sizeof line, "configuration %s\n", configuration);
        text = realloc(text, length + strlen(line) + 1);
        strcpy(text + length, line);
        length += strlen(line);
    }
    if (f != NULL)
        fclose(f);
    if ((f = fopen(path, "w")) != NULL) {
        fputs(text, f);
        fclose(f);
    }
    free(text);
}

static int update(int handle, const char *filePath)
{
    struct update_event event;
    char line[256], target[64] = "", containerModel[64] = "", current[64] = "";
    FILE *container;
    int progress, wait;

    if (!opened(handle))
        return DeviceErrorInvalidHandle;
    if (callback == NULL)
        return GeneralErrorMissingCallback;
    if ((container = fopen(filePath, "r")) == NULL)
        return UpdateErrorCouldNotFindPackage;
    while (fgets(line, sizeof line, container)) {
        line[strcspn(line, "\r\n")] = '\0';
        if (strncmp(line, "model ", 6) == 0)
            snprintf(containerModel, sizeof containerModel, "%s", line + 6);
        else if (strncmp(line, "target ", 7) == 0)
            snprintf(target, sizeof target, "%s", line + 7);
    }
    fclose(container);
    if (target[0] == '\0')
        return UpdateErrorInvalidContainer;

    memset(&event, 0, sizeof event);
    profile_get("model", event.information.model, sizeof event.information.model);
    profile_get("configuration", current, sizeof current);
    if (strcmp(containerModel, event.information.model) != 0)
        return GeneralErrorOperationNotSupported;
    if (strcmp(current, target) == 0)
        return UpdateInfoNoUpdateNeeded;
    strcpy(event.information.currentConfiguration, current);
    strcpy(event.information.targetConfiguration, target);

    allow_begin = allow_restart = cancelled = 0;
    send_event(&event, profile_flag("resume") ? BeginResumeConfirmationNeeded : BeginConfirmationNeeded, 0);
    if (!allow_begin || cancelled)
        return UpdateInfoUpdateCancelled;
    for (progress = 20; progress <= 100; progress += 20) {
        send_event(&event, Progress, progress);
        if (cancelled)
            return UpdateInfoUpdateCancelled;
    }
    send_event(&event, Installing, 0);
    if (profile_get("fail", line, sizeof line) && strcmp(line, "installing") == 0) {
        send_event(&event, Failed, 0);
        return UpdateErrorUpdateFailed;
    }
    send_event(&event, RestartConfirmationNeeded, 0);
    for (wait = 0; !allow_restart && !cancelled; wait++) {
        if (wait == 100)
            return UpdateErrorUpdateTimeOut;
        usleep(100000);
    }
    if (cancelled)
        return UpdateInfoUpdateCancelled;
    write_configuration(target);
    send_event(&event, EventSuccess, 0);
    return Success;
}

EXPORT int EcpUpdateStart(int handle, const char *filePath)
{
    return done("EcpUpdateStart", update(handle, filePath));
}
