using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace Calvalin.SOLDAFEN
{
    namespace ECP
    {
        /// <summary>
        /// Sequential layout keeps the fields in their declared order for the native plugin.
        /// Reordering, inserting or removing a field changes every following offset.
        /// </summary>
        [StructLayout(LayoutKind.Sequential), Serializable]
        public struct EcpUpdateInformation
        {
            public int type;

            /// <summary>
            /// ByValTStr reserves a fixed 64-character buffer inside the struct. One character is
            /// kept for the terminating null, so a longer value is cut to 63 characters when
            /// marshalled to native code.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
            public string model;

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
            public string currentConfiguration;

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
            public string targetConfiguration;
        }


        /// <summary>
        /// The numeric values are exchanged with the plugin, so existing members must not be
        /// renumbered. The codes are grouped by range: 1 to 99 general, 200s device, 300s update,
        /// 400s radio, 600s custom and 1000s manager. Codes named Info share these ranges with
        /// errors.
        /// </summary>
        public enum Result : int
        {
            // Success, no error
            Success = 0,

            // General errors

            // The called function is not implemented in the plugin or internal error occured
            GeneralErrorNotImplemented = 1,
            // The given parameter is not valid
            GeneralErrorInvalidParameter = 2,                
            // The plugin ran out of memory trying to excute the call
            GeneralErrorMemory = 3,
            // The device needs to be opened for the call
            GeneralErrorDeviceNotOpen = 4, 
            // A timeout occured, for example if device does not respond to a call
            GeneralErrorOperationTimedOut = 5,
            // Device type not defined in firmware config file
            GeneralErrorUnknownDeviceType = 6,     
            // Init has not been called, has to be initialized before usage
            GeneralErrorNotInitialized = 7,
            // Operation is not supported
            GeneralErrorOperationNotSupported = 8,
            // Plugin version does not match upgrade manager version
            GeneralErrorApiVersionMismatch = 9,
            // Error while parsing update package
            GeneralErrorParseError = 10,
            // At Error reported by device
            GeneralErrorAtError = 11,
            // Plugin expected a callback function and no callback function pointer was given
            GeneralErrorMissingCallback = 12,
            // The device is already open, a second open is refused
            GeneralErrorDeviceAlreadyOpen = 13,

            // Unspecified error
            GeneralErrorUnknown = 99,

            // Device errors

            // Timed out while waiting for device to get ready
            DeviceErrorTimeoutWhileWaitingForReady = 200,
            // An invalid device handle was given to the function
            DeviceErrorInvalidHandle = 201,
            // Error while setting device upgrade (ITP) mode
            DeviceErrorSettingItpMode = 202,
            // Failed to reset device to normal mode
            DeviceErrorFailedToReset = 203,
            // Failed to get required device information
            DeviceErrorFailedToGetInformation = 204,
            // Unsupported device type
            DeviceErrorFailedToIdentify = 205,
            // Failed to confirm sim lock / sim unlock
            DeviceErrorCouldNotConfirmSimUnlock = 206,
            // Operation is not supported for the device in this mode
            DeviceErrorNotSupportedInItpMode = 207,
            // Trans Channel is not available, TC has not been opened yet
            DeviceErrorTransparentChannel = 208,
            // Failed to list devices when trying to locate handheld device for upgrade
            DeviceErrorFailedToListDevices = 209,
            // Action not allowed for never opened channel
            DeviceErrorDeviceNotOpen = 210,
            // Action not allowed since the channel is already closed
            DeviceErrorDeviceNotClosed = 211,
            // Close transfer channel is needed to execute this operation
            DeviceErrorTcNotClosed = 212,
            // Expected a Data Transfer Response message
            DeviceErrorDataTransferNotExpected = 213,
            // Operation is not allowed in the current state
            DeviceErrorDataTransferUnauthorized = 214,
            // Received message is not valid
            DeviceErrorDataTransferMessageNotValid = 215,
            // Device reported operation failure
            DeviceErrorDataTransferOperationFailure = 216,
            // No devices found on the specified port
            DeviceErrorNoDevicesFound = 217,

            // Update errors

            // Package location given to ECP_AddUpgradePackage was not found, or no read access to package.
            UpdateErrorCouldNotFindPackage = 300,
            // No update package was selected
            UpdateErrorNoPackageSet = 301,
            // Package did not contain any updates that was possible to install on the current device SW version 
            UpdateInfoNoUpdateNeeded = 302,
            // Package contained no files relevant for update (or no package was selected)
            UpdateInfoInvalidPackage = 303,
            // Check update information syntax and content or send the update information to Calvalin for verification
            UpdateErrorFailedToParseInformation = 304,
            // CalvalinMobileBrowser.dll or some other DLL needed by plugin could not be loaded
            UpdateErrorFailedToLoadDLL = 305,
            // None of the common paths to CalvalinMobileBrowser.dll were found (Program Files\Common Files\Calvalin Shared\MBR)
            UpdateErrorNoPathsFound = 306,
            // No update available on update server. This could be caused by update server or network error
            UpdateInfoNoUpdateAvailable = 307,
            // Could not verify the integrity of the package
            UpdateErrorCouldNotBeVerified = 308,
            // Package did not contain all the files needed to update the device
            UpdateErrorMissFilesInPackage = 309,
            // Update not finished yet (successful reconnect to device)
            UpdateInfoUpdateNotFinished = 310,
            // Update failed
            UpdateErrorUpdateFailed = 311,
            // Timed out while waiting for device to reconnect
            UpdateErrorUpdateTimeOut = 312,
            // Update cancelled
            UpdateInfoUpdateCancelled = 313,
            // Invalid update container file
            UpdateErrorInvalidContainer = 314,

            // Radio errors

            // Could not register callback to modem traffic.
            RadioErrorCouldNotRegisterCallback = 400,
            // RSSI response was not expected format                                     
            RadioErrorUnexpectedRssiResponse = 401,
            // TL is not properly connected
            RadioErrorTlCallbackError = 402,
            // An error occured while sending at command to module
            RadioErrorFailedToSendAtCommand = 403,
            // GPS result was not valid
            RadioErrorGpsResultNotValid = 404,
            // Failed to allocate memory for at command result buffer
            RadioErrorFailedToAllocateMemory = 405,
            // The ITP is busy establishing GPS when GPS session is requested 
            RadioErrorItpGpsStatus = 406,
            // The device is not in the required state 
            RadioErrorState = 407,

            // CUSTOM DOMAIN Manager errors

            // Specified path to container file does not exist
            CustomErrorContainerNotAvailable = 602,
            // Container file load failed, container file content could not be deserialized probably due to invalid content format
            CustomErrorContainerLoadFailure = 603,
            // No container has been loaded
            CustomErrorContainerNotLoaded = 604,
            // No files found for specified type
            CustomErrorNoFilesFoundForType = 605,
            // The device is not supported by the selected container
            CustomErrorDeviceNotSupported = 606,
            // Device already SIMlocked
            CustomErrorDeviceAlreadySimlocked = 607,
            // Operation not allowed for current device
            CustomErrorOperationNotAllowed = 608,
            // Verification failed
            CustomErrorVerifyFailed = 609,
            // Operation not allowed since the device sim lock has not been set
            CustomErrorDeviceSimLockNotSet = 610,
            // Device refresh after verification failed
            CustomErrorDeviceRefreshFailed = 611,
            // Data transfer failure occured when communicating with the device
            CustomErrorDataTransfer = 612,
            // Operation could not be performed since sim card is not present
            CustomErrorSimCardNotPresent = 613,
            // Error when reading the file ID, maybe there is no file with the given ID and/or type
            CustomErrorInvalidFileId = 614,

            // MANAGER errors

            // Unsupported return value
            ManagerErrorUnsupportedReturnValue = 1001,
            // Update cancelled
            ManagerInfoUpdateCancelled = 1002,

            // Unspecified error
            ManagerErrorUnknown = 1099,
        };

        /// <summary>
        /// The field order and the nested struct's size must match the native event layout. Any
        /// change to EcpUpdateInformation shifts the offset of progress.
        /// </summary>
        [StructLayout(LayoutKind.Sequential), Serializable]
        public struct EcpUpdateEvent
        {
            public int type;

            /// <summary>
            /// The nested struct is stored inline, not as a pointer. With the default ANSI
            /// character set it takes 4 + 3 × 64 = 196 bytes, so progress sits at offset 200 and
            /// the whole event is 204 bytes.
            /// </summary>
            public EcpUpdateInformation information;

            public int progress;
        };

        public enum EcpAtResultCode : int
        {
            Ok = 0,                     // OK
            Error = 1,                  // ERROR
            Unknown = 2                 // Something else
        }

        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi), Serializable]
        public struct AtResult
        {
            /// <summary>
            /// The int-backed enum marshals as a 4-byte integer. Its values must stay equal to the
            /// native result codes.
            /// </summary>
            public EcpAtResultCode resultCode;

            /// <summary>
            /// Because of CharSet.Ansi, this string is marshalled as a pointer to a null-terminated
            /// ANSI string, not as an inline buffer. The struct's native size therefore depends on
            /// the pointer size of the process.
            /// </summary>
            public string data;
        }
       
        public enum LogType : int
        {
            /// <summary>
            /// Each type uses its own single bit so that types can be combined into masks. A new
            /// type needs a bit that no other type uses.
            /// </summary>
            TypeApplication = 0x0001,
            TypeInfo = 0x0002,
            TypeError = 0x0004,
            TypeDebug = 0x0008,
            TypeTrace = 0x0010,

            /// <summary>
            /// 0x0001 | 0x0002 | 0x0004 | 0x0008 = 0x000F, so everything except TypeTrace (0x0010)
            /// is included.
            /// </summary>
            MaskDefaultFile = (TypeInfo | TypeError | TypeApplication | TypeDebug),
            /// <summary>
            /// Only TypeApplication is set, 0x0001.
            /// </summary>
            MaskDefaultScreen = (TypeApplication),
            /// <summary>
            /// Zero has no type bit set.
            /// </summary>
            MaskNone = 0x00000000,
            /// <summary>
            /// 0xffff sets all 16 low bits. It covers the five defined types and 11 unused bits,
            /// but not any type placed above bit 15.
            /// </summary>
            MaskAll = 0xffff 
        }

        public enum DescriptorMode : int
        {
            Normal,
            Engineering
        }

        public enum RadioMode : int
        {
            Invalid,
            Offline,
            Online
        }

        public enum DeviceConnectionType : int
        {
            Serial,
            Socket
        }

        /// <summary>
        /// The event types of the native update callback, in the plugin's numbering.
        /// </summary>
        public enum UpdateEvent : int
        {
            Begin,
            BeginConfirmationNeeded,
            Progress,
            Success,
            Failed,
            RestartConfirmationNeeded,
            RestartNotified,
            Installing,
            BeginResume,
            BeginResumeConfirmationNeeded,
            DeviceLost,
            ReceivedUpdatePackages
        }

        /// <summary>
        /// The events that EcpManager dispatches to the application.
        /// </summary>
        public enum GuiEvent
        {
            Init,
            Resume,
            Warning,
            Updating,
            Success,
            Failed,
            Reboot,
            Installing,
            DeviceLost,
            UnknownError
        }

        public enum PlatformType
        {
            Invalid,
            U335,
            M570,
            M5730
        }

        public enum CidType
        {
            Invalid,
            Prototype177,
            Commercial189,
            Commercial190
        }

        public enum RadioAntennaPath : int
        {
            Main,
            Diversity,
            MainAndDiversity
        }

        public enum RadioGsmTransmitMode : int
        {
            Switched
        }

        /// <summary>
        /// Band numbers as the plugin reports them.
        /// </summary>
        public enum RadioBand : int
        {
        }

        public enum RadioModulation : int
        {
        }

        /// <summary>
        /// One channel of an RSSI scan. With MainAndDiversity both value lists are filled.
        /// </summary>
        public class RssiScanResult
        {
            public RadioBand band;
            public int channel;
            public int numberOfSamples;
            public RadioAntennaPath path;
            public List<float> mainValues;
            public List<float> diversityValues;
        }

        public class TransmitData
        {
            public RadioBand band;
            public int channel;
            public RadioModulation modulation;
            public int powerLevel;
        }
    }
}
