/*
 * Wraps the native ecp.dll library through P/Invoke and exposes device open and close, AT command
 * exchange, firmware update, RSSI scanning and transmitter control, with each wrapper casting the
 * native int status to Result. OpenDevice initializes the library, optionally sets up logging,
 * runs SetupDrivers for serial links, and stores the native handle in deviceHandle, which every
 * per-device call then uses. SendAtCommand, PerformUpdate, RssiScan and RadioTransmitEnable refuse
 * to run until OpenDevice has set isOpened. CloseDevice undoes the open in reverse:
 * RestoreDrivers, then the device close, then library termination. Failures are both returned and
 * reported to ErrorEventHandler, and update progress comes back through the native callback
 * UpdateCallback, which turns it into GuiEvent notifications on UpdateEventHandler.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Runtime.InteropServices;

namespace Calvalin.SOLDAFEN.ECP
{
    /// <summary>
    /// One instance manages at most one device: OpenDevice fills deviceHandle and sets isOpened,
    /// and CloseDevice clears isOpened but leaves the old handle value in place.
    /// </summary>
    public class EcpManager
    {
        #region Externals
        /// <summary>
        /// Called first in OpenDevice before any logging or open call; EcpTerminate in CloseDevice
        /// is its counterpart.
        /// </summary>
        [DllImport("ecp.dll", CallingConvention = CallingConvention.Cdecl)]
        private static extern int EcpInitialize();

        [DllImport("ecp.dll", CallingConvention = CallingConvention.Cdecl)]
        private static extern int EcpTerminate();

        [DllImport("ecp.dll", CallingConvention = CallingConvention.Cdecl)]
        private static extern int EcpDeviceClose(int handle);

        /// <summary>
        /// Used only for a serial link whose port is "AUTO" and whose baud rate parsed to 0; the
        /// native side writes the new handle into the ref argument.
        /// </summary>
        [DllImport("ecp.dll", CallingConvention = CallingConvention.Cdecl)]
        private static extern int EcpDeviceOpenPort(ref int handle);

        [DllImport("ecp.dll", CallingConvention = CallingConvention.Cdecl)]
        private static extern int EcpDeviceOpen(ref EcpDeviceOpenParameters parameters, ref int handle);

        /// <summary>
        /// DeviceReinstall passes the same class GUID and the same three ASCII strings that the
        /// driver-loaded check receives.
        /// </summary>
        [DllImport("ecp.dll", CallingConvention = CallingConvention.Cdecl)]
        private static extern int EcpDeviceReinstall(ref Guid class_guid, byte[] enumerator, byte[] service_name, byte[] upper_filter);

        [DllImport("ecp.dll", CallingConvention = CallingConvention.Cdecl)]
        private static extern int EcpDeviceCheckIfWin8(out bool is_win8);

        [DllImport("ecp.dll", CallingConvention = CallingConvention.Cdecl)]
        private static extern int EcpDeviceCheckIfWin8Driver(out bool is_win8_driver);

        /// <summary>
        /// SetupDrivers switches the descriptor mode to Engineering and RestoreDrivers switches it
        /// back to Normal.
        /// </summary>
        [DllImport("ecp.dll", CallingConvention = CallingConvention.Cdecl)]
        private static extern int EcpDeviceGetDescriptorMode(out DescriptorMode mode);

        [DllImport("ecp.dll", CallingConvention = CallingConvention.Cdecl)]
        private static extern int EcpDeviceSetDescriptorMode(DescriptorMode mode);

        [DllImport("ecp.dll", CallingConvention = CallingConvention.Cdecl)]
        private static extern int EcpDeviceCheckIfDriverLoaded(ref Guid class_guid, byte[] enumerator, byte[] service_name, byte[] upper_filter, out bool is_loaded);

        /// <summary>
        /// The timeout is in seconds; CheckIfDeviceReady passes 2.
        /// </summary>
        [DllImport("ecp.dll", CallingConvention = CallingConvention.Cdecl)]
        private static extern int EcpDeviceCheckIfReady(int handle, uint timeout_sec);

        // Get radio mode.
        [DllImport("ecp.dll", CallingConvention = CallingConvention.Cdecl)]
        private static extern int EcpDeviceGetRadioMode(int handle, out RadioMode mode);

        // Set radio mode.
        [DllImport("ecp.dll", CallingConvention = CallingConvention.Cdecl)]
        private static extern int EcpDeviceSetRadioMode(int handle, RadioMode mode);

        /// <summary>
        /// Used for a serial link with an explicit port or baud rate, and for every socket link.
        /// </summary>
        [DllImport("ecp.dll", CallingConvention = CallingConvention.Cdecl)]
        private static extern int EcpDeviceOpenEx(ref EcpDeviceOpenParametersEx parameters, ref int handle);

        /// <summary>
        /// Writes its answer into a caller-allocated unmanaged buffer the size of AtResult; callers
        /// marshal it back or free it unread.
        /// </summary>
        [DllImport("ecp.dll", CallingConvention = CallingConvention.Cdecl)]
        private static extern int EcpAtSend(int handle, byte[] atCommand, int timeOut, IntPtr atResult);

        // Set log file.
        [DllImport("ecp.dll", CallingConvention = CallingConvention.Cdecl)]
        private static extern int EcpSetLogFile(byte[] filePath);

        // Set log types.
        [DllImport("ecp.dll", CallingConvention = CallingConvention.Cdecl)]
        private static extern int EcpSetLogTypesForFile(LogType typeMask);
        
        /// <summary>
        /// The delegate is marshaled as a Cdecl function pointer that the library calls for every
        /// update event.
        /// </summary>
        [DllImport("ecp.dll", CallingConvention = CallingConvention.Cdecl)]
        private static extern int EcpUpdateRegisterCallback(int handle, EcpCallbackDelegate callback, IntPtr clientData);

        [DllImport("ecp.dll", CallingConvention = CallingConvention.Cdecl)]
        private static extern int EcpUpdateStart(int handle, byte[] filePath);

        [DllImport("ecp.dll", CallingConvention = CallingConvention.Cdecl)]
        private static extern int EcpUpdateAllowBegin(int handle, bool allow);

        [DllImport("ecp.dll", CallingConvention = CallingConvention.Cdecl)]
        private static extern int EcpUpdateAllowRestart(int handle, bool allow);

        [DllImport("ecp.dll", CallingConvention = CallingConvention.Cdecl)]
        private static extern int EcpUpdateCancel(int handle);
        
        /// <summary>
        /// Returns a native array of size EcpRadioRssiScanData entries in data_list, which must be
        /// handed back to EcpRadioRssiReleaseScanData once it has been copied.
        /// </summary>
        [DllImport("ecp.dll", CallingConvention = CallingConvention.Cdecl)]
        private static extern int EcpRadioRssiScanEx(int handle, ref EcpRadioRssiScanParameters parameters, bool average_samples, out IntPtr data_list, out uint size);
        
        [DllImport("ecp.dll", CallingConvention = CallingConvention.Cdecl)]
        private static extern int EcpRadioRssiReleaseScanData(IntPtr data_list);
        
        [DllImport("ecp.dll", CallingConvention = CallingConvention.Cdecl)]
        private static extern int EcpRadioTxEnable(int handle, ref EcpRadioTransmitEnableParameters parameters);

        [DllImport("ecp.dll", CallingConvention = CallingConvention.Cdecl)]
        private static extern int EcpRadioTxDisable(int handle);
        
        [DllImport("ecp.dll", CallingConvention = CallingConvention.Cdecl)]
        private static extern int EcpRadioReleaseSupportedBands(IntPtr radioBandList);

        /// <summary>
        /// Returns a native int array of size entries that must be released with
        /// EcpRadioReleaseSupportedBands after copying.
        /// </summary>
        [DllImport("ecp.dll", CallingConvention = CallingConvention.Cdecl)]
        private static extern int EcpRadioGetSupportedBandsEx(int handle, RadioAntennaPath antenna, out IntPtr list, out uint size);
        #endregion

        #region Internals
        /// <summary>
        /// Static, so every instance shares it; it is passed by reference to the reinstall call and
        /// the driver-loaded check.
        /// </summary>
        private static Guid usbClassGuid = new Guid(0x36FC9E60, 0xC465, 0x11CF, 0x80, 0x56, 0x44, 0x45, 0x53, 0x54, 0x00, 0x00);

        /// <summary>
        /// Written by EcpDeviceOpenPort or EcpDeviceOpenEx and passed unchanged to every per-device
        /// native call; it stays 0 until a successful open.
        /// </summary>
        private int deviceHandle;
        /// <summary>
        /// Set to true only at the very end of a fully successful OpenDevice, so a failure at any
        /// step, even after EcpInitialize succeeded, leaves it false.
        /// </summary>
        private bool isOpened;
        /// <summary>
        /// Guards UpdateCallback so a Begin or BeginResume event runs its warning/init sequence and
        /// EcpUpdateAllowBegin only once; CancelUpdate and a successful PerformUpdate reset it.
        /// </summary>
        private bool updateRunning;
        #endregion

        /// <summary>
        /// The finalizer does nothing, so the device is closed and the library terminated only when
        /// CloseDevice is called.
        /// </summary>
        ~EcpManager()
        {

        }

        public EcpManager()
        {

        }

        /// <summary>
        /// Runs two native queries in order and reports true only when both say true; any
        /// exception, including a failure to load ecp.dll, becomes ManagerErrorUnknown with no
        /// error event.
        /// </summary>
        public Result CheckIfWin8AndWin8Driver(out bool is_win8_with_drivers)
        {
            Result result = Result.GeneralErrorUnknown;
            bool is_win8 = false;
            bool is_win8_driver = false;
            // Assigned before any native call so every early return leaves the output false.
            is_win8_with_drivers = false;

            try
            {
                result = (Result)EcpDeviceCheckIfWin8(out is_win8);

                if (result != Result.Success)
                {
                    ErrorEventDispatch("EcpDeviceCheckIfWin8", result);
                    return result;
                }

                // Reached only after the first query succeeded; its failure returns without
                // changing the output.
                result = (Result)EcpDeviceCheckIfWin8Driver(out is_win8_driver);

                if (result != Result.Success)
                {
                    ErrorEventDispatch("EcpDeviceCheckIfWin8Driver", result);
                    return result;
                }
            }
            catch (Exception)
            {
                return Result.ManagerErrorUnknown;
            }

            // Truth table: is_win8 false gives false whatever the driver flag says; true and true
            // gives true; true and false gives false.
            is_win8_with_drivers = is_win8 ? is_win8_driver : false;

            return Result.Success;
        }

        /// <summary>
        /// Does nothing unless CheckIfWin8AndWin8Driver reports true; then it requires the driver
        /// to be loaded and moves the descriptor mode to Engineering, reinstalling the device if it
        /// had to change.
        /// </summary>
        public Result SetupDrivers()
        {
            Result result;
            bool is_win8 = false;
            bool is_loaded = false;
            DescriptorMode current_descriptor_mode;

            try
            {
                // is_win8 here receives the combined answer of both checks, not the first flag
                // alone.
                result = CheckIfWin8AndWin8Driver(out is_win8);
                if (result != Result.Success)
                {
                    // CheckIfWin8AndWin8Driver already dispatched its own event for a native
                    // failure, so such a failure yields two error events.
                    ErrorEventDispatch("CheckIfWin8AndWin8Driver", result);
                    return result;
                }

                if (is_win8)
                {
                    result = (Result)EcpDeviceCheckIfDriverLoaded(ref usbClassGuid, Encoding.ASCII.GetBytes("USB"), Encoding.ASCII.GetBytes("usbccgp"), Encoding.ASCII.GetBytes("MkBusFilter"), out is_loaded);
                    if (result != Result.Success)
                    {
                        ErrorEventDispatch("EcpDeviceCheckIfDriverLoaded", result);
                        return result;
                    }

                    // A successful check that reports the driver not loaded is turned into
                    // DeviceErrorNoDevicesFound.
                    if (!is_loaded)
                    {
                        result = Result.DeviceErrorNoDevicesFound;
                        ErrorEventDispatch("EcpDeviceCheckIfDriverLoaded", result);
                        return result;
                    }

                    result = (Result)EcpDeviceGetDescriptorMode(out current_descriptor_mode);
                    // Only a successful read that differs from Engineering leads to a change; a
                    // failed read is not reported and the method returns Success.
                    if (result == Result.Success && DescriptorMode.Engineering != current_descriptor_mode)
                    {
                        result = (Result)EcpDeviceSetDescriptorMode(DescriptorMode.Engineering);
                        if (result != Result.Success)
                        {
                            ErrorEventDispatch("EcpDeviceSetDescriptorMode", result);
                            return result;
                        }

                        // DeviceReinstall dispatches its own event on failure, so a reinstall
                        // failure is reported twice under the same action name.
                        result = DeviceReinstall();
                        if (result != Result.Success)
                        {
                            ErrorEventDispatch("EcpDeviceReinstall", result);
                            return result;
                        }

                        // Blocks the calling thread for 5 seconds after the reinstall before
                        // OpenDevice continues to the port open.
                        System.Threading.Thread.Sleep(5000);
                    }
                }
            }
            catch (Exception)
            {
                return Result.ManagerErrorUnknown;
            }

            return Result.Success;
        }

        /// <summary>
        /// Undoes SetupDrivers: only when the combined check is true and the mode reads as
        /// Engineering, it sets Normal, sends a reset AT command, waits, and polls the driver
        /// state.
        /// </summary>
        public Result RestoreDrivers()
        {
            Result result = Result.GeneralErrorUnknown;
            bool is_win8 = false;
            bool is_loaded = false;
            DescriptorMode current_descriptor_mode;

            IntPtr ptr;
            int i;

            try
            {
                result = CheckIfWin8AndWin8Driver(out is_win8);
                if (result != Result.Success)
                {
                    ErrorEventDispatch("CheckIfWin8AndWin8Driver", result);
                    return result;
                }

                if (is_win8)
                {
                    result = (Result)EcpDeviceGetDescriptorMode(out current_descriptor_mode);
                    if (result == Result.Success && DescriptorMode.Engineering == current_descriptor_mode)
                    {
                        result = (Result)EcpDeviceSetDescriptorMode(DescriptorMode.Normal);
                        if (result != Result.Success)
                        {
                            ErrorEventDispatch("EcpDeviceSetDescriptorMode", result);
                            return result;
                        }

                        try
                        {
                            // The reset goes straight through EcpAtSend rather than SendAtCommand,
                            // so the isOpened check does not apply and the response buffer is
                            // freed without being read.
                            ptr = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(AtResult)));
                            result = (Result)EcpAtSend(deviceHandle, Encoding.ASCII.GetBytes("AT*E2RESET"), 3000, ptr);
                            Marshal.FreeHGlobal(ptr);

                            if (result != Result.Success)
                            {
                                ErrorEventDispatch("EcpAtSend", result);
                            }
                            else
                            {
                                // A 10-second wait follows only a successful reset command; a
                                // failed one is reported and the polling still runs.
                                System.Threading.Thread.Sleep(10000);
                            }
                        }
                        catch (Exception)
                        {
                            // Returns the last native status seen, which is Success if the
                            // exception came before EcpAtSend returned a code.
                            ErrorEventDispatch("EcpAtSend", result);
                            return result;
                        }

                        // Checks up to three times and sleeps 5 seconds after each attempt that is
                        // not a successful "loaded"; e.g. loaded on the second try means one
                        // 5-second sleep and a break, and never loaded means three checks and 15
                        // seconds.
                        for (i = 0; i < 3; i++)
                        {
                            result = (Result)EcpDeviceCheckIfDriverLoaded(ref usbClassGuid, Encoding.ASCII.GetBytes("USB"), Encoding.ASCII.GetBytes("usbccgp"), Encoding.ASCII.GetBytes("MkBusFilter"), out is_loaded);
                            if (result == Result.Success)
                            {
                                if (is_loaded)
                                {
                                    break;
                                }
                            }

                            System.Threading.Thread.Sleep(5000);
                        }

                        // Only a native failure on the final attempt is dispatched; a driver still
                        // reported unloaded is not, and the method still returns Success.
                        if (result != Result.Success)
                        {
                            ErrorEventDispatch("EcpDeviceCheckIfDriverLoaded", result);
                        }
                    }
                }
            }
            catch (Exception)
            {
                return Result.ManagerErrorUnknown;
            }

            return Result.Success;
        }

        public Result CheckIfDeviceReady()
        {
            // No isOpened check; the 2 is a timeout in seconds passed to the native readiness
            // check.
            Result result = (Result)EcpDeviceCheckIfReady(deviceHandle, 2);
            if (result != Result.Success)
            {
                ErrorEventDispatch("EcpDeviceCheckIfReady", result);
            }

            return result;
        }
        
        public Result ChangeLogType(LogType logtype)
        {
            // Same native call OpenDevice uses, so the file log mask can be changed after the
            // device is open.
            Result result = (Result)EcpSetLogTypesForFile(logtype);
            if (result != Result.Success)
            {
                ErrorEventDispatch("EcpSetLogTypesForFile", result);
            }

            return result;
        }

        public Result DeviceReinstall()
        {
            // The three names are sent as ASCII bytes with the shared class GUID; the status is
            // both dispatched on failure and returned.
            Result result = (Result)EcpDeviceReinstall(ref usbClassGuid, Encoding.ASCII.GetBytes("USB"), Encoding.ASCII.GetBytes("usbccgp"), Encoding.ASCII.GetBytes("MkBusFilter"));
            if (result != Result.Success)
            {
                ErrorEventDispatch("EcpDeviceReinstall", result);
            }

            return result;
        }

        /// <summary>
        /// Requires an open device; allocates an AtResult-sized unmanaged buffer, lets the native
        /// call fill it, copies it into a managed AtResult, and frees the buffer before looking at
        /// the status.
        /// </summary>
        public Result SendAtCommand(string atCommand, out string atResponse, int timeOut)
        {
            Result result = Result.GeneralErrorUnknown;
            // Set first so every failure path hands back an empty string rather than null.
            atResponse = "";

            if (!isOpened)
            {
                result = Result.DeviceErrorDeviceNotOpen;
                ErrorEventDispatch("SendAtCommand", result);
                return result;
            }

            AtResult at_result;
            try
            {
                IntPtr ptr = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(AtResult)));
                // timeOut goes to the native side unchanged; callers in this class pass 2000 and
                // 3000.
                result = (Result)EcpAtSend(deviceHandle, Encoding.ASCII.GetBytes(atCommand), timeOut, ptr);

                // Copied before the free because PtrToStructure reads the unmanaged buffer, which
                // is invalid once released.
                at_result = (AtResult)Marshal.PtrToStructure(ptr, typeof(AtResult));
                Marshal.FreeHGlobal(ptr);

                if (result != Result.Success)
                {
                    ErrorEventDispatch("SendAtCommand", result);
                    return result;
                }

                atResponse = at_result.data;
            }
            catch (ArgumentException)
            {
                // Only ArgumentException and its subclasses are mapped here; other exceptions
                // reach the caller.
                return Result.ManagerErrorUnknown;
            }

            return Result.Success;
        }

        /// <summary>
        /// Needs an open device; registers UpdateCallback first so the library can report update
        /// events, then starts the update from the given container path.
        /// </summary>
        public Result PerformUpdate(string containerDllPath)
        {
            Result result = Result.GeneralErrorUnknown;

            if (!isOpened)
            {
                result = Result.DeviceErrorDeviceNotOpen;
                ErrorEventDispatch("PerformUpdate", result);
                return result;
            }

            try
            {
                result = RegisterUpdateCallback();
                if (result != Result.Success)
                {
                    ErrorEventDispatch("RegisterUpdateCallback", result);
                    return result;
                }

                // Encoding.ASCII replaces any non-ASCII character in the path with '?'.
                byte[] ECPFilePath = System.Text.Encoding.ASCII.GetBytes(containerDllPath);
                result = (Result)EcpUpdateStart(deviceHandle, ECPFilePath);
                if (result != Result.Success)
                {
                    ErrorEventDispatch("EcpUpdateStart", result);
                    return result;
                }
            }
            catch (ArgumentException)
            {
                return Result.ManagerErrorUnknown;
            }

            // Cleared only after a successful start, so the next Begin or BeginResume event runs
            // its start sequence; a failed start leaves the flag as it was.
            updateRunning = false;

            return Result.Success;
        }

        /// <summary>
        /// No isOpened check; updateRunning is cleared only when the native cancel succeeds.
        /// </summary>
        public Result CancelUpdate()
        {
            Result result = Result.GeneralErrorUnknown;

            try
            {
                result = (Result)EcpUpdateCancel(deviceHandle);
                if (result != Result.Success)
                {
                    ErrorEventDispatch("EcpUpdateCancel", result);
                    return result;
                }

                updateRunning = false;
            }
            catch (ArgumentException)
            {
                return Result.ManagerErrorUnknown;
            }

            return Result.Success;
        }

        /// <summary>
        /// Chains AT queries through SendAtCommand: AT*EEVINFO yields the platform, a second query
        /// yields the CID, and AT+CGMM, AT+CGSN and AT+CGMR yield the three strings; any failure
        /// sets errorMessage and returns, leaving outputs filled so far in place.
        /// </summary>
        public Result GetDeviceData(out PlatformType platform, out CidType cidType, out string modelNumber, out string serialNumber, out string firmwareRevision, out string errorMessage)
        {
            Result result = Result.GeneralErrorUnknown;
            string atCommand = string.Empty;
            string atResponse = string.Empty;
            string krdResponse = string.Empty;
            string krdNumber = string.Empty;
            string cidResponse = string.Empty;
            string indResponse = string.Empty;
            int atTimeout = 2000;
            int index = 0;
            int offset = 0;
            int charPos = 0;

            platform = PlatformType.Invalid;
            cidType = CidType.Invalid;
            modelNumber = string.Empty;
            serialNumber = string.Empty;
            firmwareRevision = string.Empty;
            errorMessage = string.Empty;

            atCommand = "AT*EEVINFO";
            result = SendAtCommand(atCommand, out atResponse, atTimeout);
            if (result != Result.Success)
            {
                errorMessage = "Can't get device information.";
                return result;
            }

            index = atResponse.IndexOf("KRD");
            if (index < 0)
            {
                errorMessage = "Error: Product number cannot be read from module!\n\nPlease insert a module with a valid product number and restart RFTool.";
                return Result.DeviceErrorFailedToGetInformation;
            }

            // Takes 11 characters from "KRD" and cuts at the slash; e.g. "KRD 13114/3" becomes
            // "KRD 13114", then "KRD13114" once spaces are removed, which maps to U335.
            krdResponse = atResponse.Substring(index, 11);
            charPos = krdResponse.IndexOf("/");
            krdNumber = krdResponse.Substring(0, charPos);
            // Fix to allow queries alternative string formats (e.g. "KRD 13114/3")
            krdNumber = krdNumber.Replace(" ", "");                
                
            switch (krdNumber)
            {
                case("KRD13114"): case("KRD13115"): case ("KRD13116"): case ("KRD13117"):
                    platform = PlatformType.U335;
                    break;
                case ("KRD13118"):
                    platform = PlatformType.M570;
                    break;
                case ("KRD13121"): case("KRD13123"): case ("KRD13124"): case ("KRD13125"):  case ("KRD13130"): case("KRD13126"):
                    platform = PlatformType.M5730;
                    break;
                // A KRD number outside the listed cases stops the whole query with
                // DeviceErrorFailedToGetInformation.
                default:
                    platform = PlatformType.Invalid;
                    errorMessage = "Error: KRD number cannot be read from module!\n\nPlease insert a module with a valid KRD number and restart RFTool.";
                    return Result.DeviceErrorFailedToGetInformation;
            }

            // M570 and M5730 read the CID from AT*EEVINFO=99, while U335 reads it from AT*EOTP.
            if (platform == PlatformType.M570 || platform == PlatformType.M5730)
            {
                atCommand = "AT*EEVINFO=99";

                result = SendAtCommand(atCommand, out atResponse, atTimeout);
                if (result != Result.Success)
                {
                    errorMessage = "Can't get device information.";
                    return result;
                }
                // This reads at most 50 characters from "Individualization" on.
                offset = atResponse.IndexOf("Individualization");
                if (offset < 0)
                {
                    errorMessage = "Can't get device information.";
                    return Result.DeviceErrorFailedToGetInformation;
                }
                // Math.Min keeps the length inside the string when fewer than 50 characters follow
                // the marker.
                indResponse = atResponse.Substring(offset, Math.Min(50, atResponse.Length - offset));
                string[] individualizationTokens;
                // Because the pattern has capture groups, Regex.Split puts the captured digits
                // into the result; e.g. "Individualization: 189.001" splits into
                // "Individualization: ", "189", "001", "", so element 1 is "189". The dot matches
                // any single character.
                individualizationTokens = System.Text.RegularExpressions.Regex.Split(indResponse, @"(\d{3}).(\d{3})");
                cidResponse = individualizationTokens[1];
            }
            else
            {
                atCommand = "AT*EOTP";

                result = SendAtCommand(atCommand, out atResponse, atTimeout);
                if (result != Result.Success)
                {
                    errorMessage = "Can't get device information.";
                    return result;
                }

                cidResponse = TrimAndCleanResponseString(atResponse);
                // The CID is the third comma-separated field of the cleaned response; e.g.
                // "1,2,177" gives "177".
                string[] oldCidToken = cidResponse.Split(new char[] { ',' });
                cidResponse = oldCidToken[2];
            }

            // An unknown CID becomes CidType.Invalid without stopping the query, so callers must
            // check cidType themselves.
            switch (cidResponse)
            {
                case("177"):
                    cidType = CidType.Prototype177;
                    break;
                case("189"):
                    cidType = CidType.Commercial189;
                    break;
                case("190"):
                    cidType = CidType.Commercial190;
                    break;
                default:
                    cidType = CidType.Invalid;
                    break;
            }

            atCommand = "AT+CGMM";

            result = SendAtCommand(atCommand, out atResponse, atTimeout);
            if (result != Result.Success)
            {
                errorMessage = "Can't get model number.";
                return result;
            }

            // Each of the three answers is cut at its last "OK" and stripped of line breaks by
            // TrimAndCleanResponseString.
            modelNumber = TrimAndCleanResponseString(atResponse);
            atCommand = "AT+CGSN";
            result = SendAtCommand(atCommand, out atResponse, atTimeout);
            if (result != Result.Success)
            {
                errorMessage = "Can't get serial number.";
                return result;
            }

            serialNumber = TrimAndCleanResponseString(atResponse);
            atCommand = "AT+CGMR";
            result = SendAtCommand(atCommand, out atResponse, atTimeout);
            if (result != Result.Success)
            {
                errorMessage = "Can't get firmware revision.";
                return result;
            }

            firmwareRevision = TrimAndCleanResponseString(atResponse);

            return Result.Success;
        }

        /// <summary>
        /// Requires an open device; runs one native scan, copies every returned entry into managed
        /// RssiScanResult objects, then releases the native list. For MainAndDiversity two
        /// consecutive entries form one result; for any other requested path each entry forms its
        /// own result.
        /// </summary>
        public Result RssiScan(RadioBand band, int startChannel, int endChannel, RadioAntennaPath path, int gain, int channelStepSize, int numberOfSamples, bool averageOnSamples, out List<RssiScanResult> rssiScanResults)
        {
            EcpRadioRssiScanParameters	parameters;
            IntPtr resultsRaw;
            uint scanResultsRawSize = 0;
            bool entryStartsResult = true;
            rssiScanResults = null;
            if (!isOpened)
            {
                ErrorEventDispatch("RssiScan", Result.DeviceErrorDeviceNotOpen);
                return Result.DeviceErrorDeviceNotOpen;
            }

            parameters.band = band; 
            parameters.startChannel = startChannel;
            parameters.endChannel = endChannel;
            parameters.antennaPath = path;
            parameters.gain = gain;
            parameters.stepSize = channelStepSize;
            parameters.numSamples = numberOfSamples;

            Result result = (Result)EcpRadioRssiScanEx(deviceHandle, ref parameters, averageOnSamples, out resultsRaw, out scanResultsRawSize);
            if (result != Result.Success)
            {
                ErrorEventDispatch("EcpRadioRssiScanEx", result);
                return result;
            }
            else
            {
                rssiScanResults = new List<RssiScanResult>();
                // Starts at -1 so the pre-increment gives 0 for the first result; inserting at
                // ++resultIndex always equals appending because the index matches Count.
                int resultIndex = -1;
                for (int i = 0; i < scanResultsRawSize; i++)
                {
                    // Entries are laid out contiguously, so entry i starts i times the struct size
                    // past the base address; ToInt64 keeps the arithmetic valid for 64-bit
                    // pointers.
                    IntPtr intPtr = new IntPtr(resultsRaw.ToInt64() + (i * Marshal.SizeOf(typeof(EcpRadioRssiScanData))));
                    EcpRadioRssiScanData scanData = (EcpRadioRssiScanData)Marshal.PtrToStructure(intPtr, typeof(EcpRadioRssiScanData));
                    // Trace for MainAndDiversity with entries Main ch1, Div ch1, Main ch2, Div
                    // ch2: entry 0 creates result 0 and clears the flag, entry 1 sets it again and
                    // fills result 0, and entries 2 and 3 do the same for result 1, giving 2
                    // results.
                    if (entryStartsResult)
                    {
                        //ECP could return for MainAndDiversity data with this sample instead we pass this to Main dan Diversity
                        rssiScanResults.Insert(++resultIndex, new RssiScanResult());
                        rssiScanResults[resultIndex].band = scanData.band;
                        rssiScanResults[resultIndex].channel = scanData.channel;
                        rssiScanResults[resultIndex].numberOfSamples = scanData.numSamples;
                        // Stores the requested path, not the path of the entry.
                        rssiScanResults[resultIndex].path = path;
                        if (path == RadioAntennaPath.MainAndDiversity)
                        {
                            entryStartsResult = false;
                        }
                            
                    }
                    else
                    {
                        entryStartsResult = true;
                    }

                    float[] values = new float[scanData.numSamples];
                    // The samples must be copied here because the native buffer behind values
                    // becomes invalid after EcpRadioRssiReleaseScanData.
                    Marshal.Copy(scanData.values, values, 0, scanData.numSamples);

                    // The path of each entry, not the requested path, decides whether the samples
                    // go into mainValues or diversityValues. Any other path frees the scan list
                    // and ends the scan with RadioErrorUnexpectedRssiResponse.
                    if (scanData.path == RadioAntennaPath.Main)
                    {
                        rssiScanResults[resultIndex].mainValues = new List<float>(values);
                    }
                    else if (scanData.path == RadioAntennaPath.Diversity)
                    {
                        rssiScanResults[resultIndex].diversityValues = new List<float>(values);
                    }
                    else
                    {
                        // The list is released before returning, but rssiScanResults keeps the
                        // results built so far.
                        EcpRadioRssiReleaseScanData(resultsRaw);
                        ErrorEventDispatch("RssiScanExResponse", Result.RadioErrorUnexpectedRssiResponse);
                        return Result.RadioErrorUnexpectedRssiResponse;
                    }
                }
                // A failed release returns its status even though rssiScanResults is already fully
                // filled.
                result = (Result)EcpRadioRssiReleaseScanData(resultsRaw);
                if (result != Result.Success)
                {
                    ErrorEventDispatch("EcpRadioRssiReleaseScanData", result);
                    return result;
                }


                return Result.Success;
            }
        }

        /// <summary>
        /// Get current radio mode (RadioMode.Offline or RadioMode.Online).
        /// </summary>
        public Result GetRadioMode(out RadioMode radioMode)
        {
            RadioMode mode = RadioMode.Invalid;
            // radioMode is assigned on failure too, so callers must check the Result before using
            // it.
            Result result = (Result)EcpDeviceGetRadioMode(deviceHandle, out mode);
            if (result != Result.Success)
            {
                ErrorEventDispatch("GetRadioMode", result);
            }

            radioMode = mode;
            return result;
        }

        /// <summary>
        /// Set radio mode od device (RadioMode.Offline or RadioMode.Online).
        /// </summary>
        public Result SetRadioMode(RadioMode mode)
        {
            // No isOpened check; the mode goes straight to the native call on the current handle.
            Result result = (Result)EcpDeviceSetRadioMode(deviceHandle, mode);
            if (result != Result.Success)
            {
                ErrorEventDispatch("SetRadioMode", result);
            }

            return result;
        }
        /// <summary>
        /// Copies the native int list into a managed list, casting each value to RadioBand in
        /// native order, then releases the native list; e.g. a size of 3 yields three entries.
        /// </summary>
        public Result RadioGetSupportedBandsEx(RadioAntennaPath antenna, out List<RadioBand> supportedBandsList)
        {
            Result result;
            IntPtr supportedBands;
            UInt32 sizeOfSupportedBands = 0;

            supportedBandsList = null;

            try
            {
                result = (Result)EcpRadioGetSupportedBandsEx(deviceHandle, antenna, out supportedBands, out sizeOfSupportedBands);
                if (result != Result.Success)
                {
                    ErrorEventDispatch("RadioGetSupportedBandsEx", result);
                    return result;
                }

                int[] supportedBandsArray = new int[sizeOfSupportedBands];
                Marshal.Copy(supportedBands, supportedBandsArray, 0, (int)sizeOfSupportedBands);

                supportedBandsList = new List<RadioBand>();
                for (int i = 0; i < sizeOfSupportedBands; i++)
                {
                    supportedBandsList.Add((RadioBand)supportedBandsArray[i]);
                }

                // A release failure returns its status even though supportedBandsList is already
                // filled.
                result = (Result)EcpRadioReleaseSupportedBands(supportedBands);

                if (result != Result.Success)
                {
                    ErrorEventDispatch("EcpRadioReleaseSupportedBands", result);
                    return result;
                }
            }
            catch (ArgumentException)
            {
                return Result.ManagerErrorUnknown;
            }

            return Result.Success;
        }

        /// <summary>
        /// Requires an open device; band, channel, modulation and power level come from
        /// transmitData, while the GSM transmit mode is fixed to Switched.
        /// </summary>
        public Result RadioTransmitEnable(TransmitData transmitData)
        {
            Result result = Result.GeneralErrorUnknown;
            EcpRadioTransmitEnableParameters parameters = new EcpRadioTransmitEnableParameters();

            if (!isOpened)
            {
                result = Result.DeviceErrorDeviceNotOpen;
                ErrorEventDispatch("RadioTransmitEnable", result);
                return result;
            }

            parameters.band = transmitData.band;
            parameters.channel = transmitData.channel;
            parameters.gsmTxMode = RadioGsmTransmitMode.Switched;
            parameters.modulation = transmitData.modulation;
            parameters.powerLevel = transmitData.powerLevel;

            try
            {
                result = (Result)EcpRadioTxEnable(deviceHandle, ref parameters);
                if (result != Result.Success)
                {
                    ErrorEventDispatch("EcpRadioTxEnable", result);
                    return result;
                }
            }
            catch (ArgumentException)
            {
                return Result.ManagerErrorUnknown;
            }

            return Result.Success;
        }

        /// <summary>
        /// No isOpened check; the disable goes to the native side on the current handle.
        /// </summary>
        public Result RadioTransmitDisable()
        {
            Result result = Result.GeneralErrorUnknown;

            try
            {
                result = (Result)EcpRadioTxDisable(deviceHandle);
                if (result != Result.Success)
                {
                    ErrorEventDispatch("EcpRadioTxDisable", result);
                    return result;
                }
            }
            catch (ArgumentException)
            {
                return Result.ManagerErrorUnknown;
            }

            return Result.Success;
        }

        /// <summary>
        /// Order matters: initialize the library, configure file logging, then for serial links run
        /// SetupDrivers before opening the port. An already open instance returns
        /// GeneralErrorDeviceAlreadyOpen with no error event.
        /// </summary>
        public Result OpenDevice(string logFileName, LogType logtype, DeviceConnectionType connectionType, string comPort, string baudRate, string hostPort)
        {
            Result result;
            EcpDeviceOpenParametersEx openParameters = new EcpDeviceOpenParametersEx();

            openParameters.connectionType = connectionType;
            // Socket links keep baud rate 0; serial links overwrite it only when baudRate parses.
            openParameters.deviceLocation = String.Empty;
            openParameters.baudRate = 0;

            if (isOpened == true)
            {
                return Result.GeneralErrorDeviceAlreadyOpen;
            }

            try
            {
                result = (Result)EcpInitialize();
                if (result != Result.Success)
                {
                    ErrorEventDispatch("EcpInitialize", result);
                    return result;
                }

                // Logging is configured only when a file name is given and the mask is not
                // MaskNone; otherwise the library's own logging settings stay as they are.
                if (null != logFileName && LogType.MaskNone != logtype)
                {
                    byte[] logFile = Encoding.ASCII.GetBytes(logFileName);
                    result = (Result)EcpSetLogFile(logFile);
                    if (result != Result.Success)
                    {
                        ErrorEventDispatch("EcpSetLogFile", result);
                        return result;
                    }

                    result = (Result)EcpSetLogTypesForFile(logtype);
                    if (result != Result.Success)
                    {
                        ErrorEventDispatch("EcpSetLogTypesForFile", result);
                        return result;
                    }
                }

                if (DeviceConnectionType.Serial == connectionType)
                {
                    result = SetupDrivers();
                    if (result != Result.Success)
                    {
                        ErrorEventDispatch("SetupDrivers", result);
                        return result;
                    }
                    try
                    {
                        // An unparsable string leaves baud rate 0 and only writes the message to
                        // the console; a null string throws ArgumentNullException, which the outer
                        // handler turns into ManagerErrorUnknown.
                        openParameters.baudRate = Int32.Parse(baudRate);
                    }
                    catch (FormatException ex)
                    {
                        Console.WriteLine(ex.Message);
                    }

                    openParameters.connectionType = DeviceConnectionType.Serial;

                    // CompareTo is case-sensitive, so only "AUTO" selects auto-open; e.g. "AUTO"
                    // with baud "115200" parses to a non-zero rate and goes to EcpDeviceOpenEx
                    // with "AUTO" as the location.
                    if (comPort.CompareTo("AUTO") == 0 && openParameters.baudRate == 0)
                    {
                        result = (Result)EcpDeviceOpenPort(ref deviceHandle);
                        if (result != Result.Success)
                        {
                            ErrorEventDispatch("EcpDeviceOpenPort", result);
                            return result;
                        }
                    }
                    else
                    {
                        openParameters.deviceLocation = comPort;
                        result = (Result)EcpDeviceOpenEx(ref openParameters, ref deviceHandle);
                        if (result != Result.Success)
                        {
                            ErrorEventDispatch("EcpDeviceOpenEx", result);
                            return result;
                        }
                    }
                }
                else if (DeviceConnectionType.Socket == connectionType)
                {
                    // For a socket link the location is hostPort, and comPort and baudRate are not
                    // used.
                    openParameters.deviceLocation = hostPort;
                    result = (Result)EcpDeviceOpenEx(ref openParameters, ref deviceHandle);
                    if (result != Result.Success)
                    {
                        ErrorEventDispatch("EcpDeviceOpenEx", result);
                        return result;
                    }
                }
            }
            catch (ArgumentException)
            {
                return Result.ManagerErrorUnknown;
            }

            isOpened = true;
            return Result.Success;
        }

        /// <summary>
        /// Runs RestoreDrivers while the handle is still open, since it sends a reset on
        /// deviceHandle, then closes the device and terminates the library. A RestoreDrivers
        /// failure returns early and leaves isOpened true; close and terminate failures are only
        /// dispatched, and the method still returns Success.
        /// </summary>
        public Result CloseDevice()
        {
            Result result = Result.GeneralErrorUnknown;

            try
            {
                result = RestoreDrivers();
                if (result != Result.Success)
                {
                    ErrorEventDispatch("RestoreDrivers", result);
                    return result;
                }

                result = (Result)EcpDeviceClose(deviceHandle);
                if (result != Result.Success)
                {
                    ErrorEventDispatch("EcpDeviceClose", result);
                }

                result = (Result)EcpTerminate();
                if (result != Result.Success)
                {
                    ErrorEventDispatch("EcpTerminate", result);
                }
            }
            catch (Exception)
            {
                return Result.ManagerErrorUnknown;
            }

            isOpened = false;

            return Result.Success;
        }

        /// <summary>
        /// Cuts the text at the last "OK", removes all CR and LF characters and trims; e.g.
        /// "\r\nABC123\r\n\r\nOK\r\n" becomes "ABC123", and a multi-line answer is joined with no
        /// separator. Text without "OK" comes back unchanged, untrimmed.
        /// </summary>
        private string TrimAndCleanResponseString(string responseString)
        {
            int okIndex = responseString.LastIndexOf("OK");
            if (okIndex != -1)
            {
                responseString = responseString.Substring(0, okIndex);
                responseString = responseString.Replace("\n", "");
                responseString = responseString.Replace("\r", "");
                responseString = responseString.Trim();
            }

            return responseString;
        }

        /// <summary>
        /// A callback handler for Events that are dispatched from ECP Manager to an application.
        /// </summary>
        public delegate void EcpEventHandler(GuiEvent type, string current, string target, int progress);

        /// <summary>
        /// action names the failing native call or wrapper step, such as "EcpAtSend" or
        /// "SendAtCommand".
        /// </summary>
        public delegate void EcpResultHandler(string action, Result error);
        public event EcpEventHandler UpdateEventHandler;
        public event EcpResultHandler ErrorEventHandler;

        // Dispatches event
        protected virtual void UpdateEventDispatch(GuiEvent type, string current, string target, int progress)
        {
            // Runs synchronously on the dispatching thread; for update events that is whatever
            // thread the native library uses to call UpdateCallback. With no subscriber the event
            // is dropped.
            if (UpdateEventHandler != null)
            {
                UpdateEventHandler(type, current, target, progress);
            }
        }

        // Dispatches error
        protected virtual void ErrorEventDispatch(string action, Result error)
        {
            // Same pattern for errors; with no subscriber, failures are visible only through the
            // returned Result.
            if (ErrorEventHandler != null)
            {
                ErrorEventHandler(action, error);
            }
        }        

        #region Update IF related externals
        /// <summary>
        /// Cdecl to match the native callback; the event struct is passed by reference, so it
        /// arrives as a pointer to native memory.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private delegate void EcpCallbackDelegate(int handle, ref EcpUpdateEvent callbackEvent, IntPtr clientData);

        /// <summary>
        /// Maps each native update event to GuiEvent notifications and answers the library's
        /// confirmation requests. An undefined type such as 42 parses to (UpdateEvent)42, fails
        /// IsDefined, dispatches an error and UnknownError, and then reaches the default case,
        /// which dispatches UnknownError again.
        /// </summary>
        private void UpdateCallback(int handle, ref EcpUpdateEvent callbackEvent, IntPtr clientData)
        {
            UpdateEvent ecpEvent = UpdateEvent.Success;

            // Convert passed enum in unknown value
           
            try
            {
                ecpEvent = (UpdateEvent)Enum.Parse(typeof(UpdateEvent), callbackEvent.type.ToString());

                if (!Enum.IsDefined(typeof(UpdateEvent), ecpEvent))
                {
                    throw new ArgumentOutOfRangeException("callbackEvent.type", callbackEvent.type, "Failed to parse the ECP update callback event type enumeration value.");
                }
            }
            catch (ArgumentException)
            {
                ErrorEventDispatch("EcpCallback", Result.ManagerErrorUnsupportedReturnValue);
                UpdateEventDispatch(GuiEvent.UnknownError, null, null, 0);
            }            
            

            switch (ecpEvent)
            {
                case UpdateEvent.Begin:
                case UpdateEvent.BeginConfirmationNeeded:
                    {
                        // Only the first Begin while no update is running sends Warning, Init with
                        // both configuration strings, Updating, and the begin approval; repeats
                        // are ignored and no second approval is sent.
                        if (updateRunning == false)
                        {
                            updateRunning = true;
                            UpdateEventDispatch(GuiEvent.Warning, null, null, 0);
                            UpdateEventDispatch(GuiEvent.Init, callbackEvent.information.currentConfiguration, callbackEvent.information.targetConfiguration, 0);
                            UpdateEventDispatch(GuiEvent.Updating, null, null, 0);
                            // The approval's return status is not checked.
                            EcpUpdateAllowBegin(deviceHandle, true);
                        }
                        break;
                    }
                case UpdateEvent.Progress:
                    {
                        UpdateEventDispatch(GuiEvent.Updating, null, null, callbackEvent.progress);
                        break;
                    }
                case UpdateEvent.Success:
                    {
                        UpdateEventDispatch(GuiEvent.Success, null, null, 0);
                        break;
                    }
                case UpdateEvent.Failed:
                    {
                        UpdateEventDispatch(GuiEvent.Failed, null, null, 0);
                        break;
                    }
                // Both events show Reboot, but only RestartConfirmationNeeded sends a restart
                // approval back to the library.
                case UpdateEvent.RestartConfirmationNeeded:
                case UpdateEvent.RestartNotified:
                    {
                        if (ecpEvent == UpdateEvent.RestartConfirmationNeeded)
                        {
                            EcpUpdateAllowRestart(deviceHandle, true);
                        }
                        UpdateEventDispatch(GuiEvent.Reboot, null, null, 0);
                        break;
                    }
                case UpdateEvent.Installing:
                    {
                        UpdateEventDispatch(GuiEvent.Installing, null, null, 0);
                        break;
                    }
                // Same once-only guard as Begin, but it sends Resume instead of Init.
                case UpdateEvent.BeginResume:
                case UpdateEvent.BeginResumeConfirmationNeeded:
                    {
                        if (updateRunning == false)
                        {
                            updateRunning = true;
                            UpdateEventDispatch(GuiEvent.Warning, null, null, 0);
                            UpdateEventDispatch(GuiEvent.Resume, callbackEvent.information.currentConfiguration, callbackEvent.information.targetConfiguration, 0);
                            UpdateEventDispatch(GuiEvent.Updating, null, null, 0);
                            EcpUpdateAllowBegin(deviceHandle, true);
                        }
                        break;
                    }
                case UpdateEvent.DeviceLost:
                    {
                        UpdateEventDispatch(GuiEvent.DeviceLost, null, null, 0);
                        break;
                    }
                // Received packages produce no notification.
                case UpdateEvent.ReceivedUpdatePackages:
                    break;
                default:
                    {
                        // UnknownError
                        UpdateEventDispatch(GuiEvent.UnknownError, null, null, 0);
                        break;
                    }
            }  
        }


        #endregion

        #region ECP IF related functions
        /// <summary>
        /// Creates a new delegate for UpdateCallback and stores it in callbackDelegate, pins it
        /// with a GCHandle only for the registration call, and passes IntPtr.Zero as client data,
        /// which UpdateCallback does not read.
        /// </summary>
        private Result RegisterUpdateCallback()
        {
            Result result = Result.GeneralErrorUnknown;

            callbackDelegate = new EcpCallbackDelegate(UpdateCallback);
            GCHandle gcCallbackDelegate = GCHandle.Alloc(callbackDelegate);
            result = (Result)EcpUpdateRegisterCallback(this.deviceHandle, callbackDelegate, IntPtr.Zero);
            gcCallbackDelegate.Free();

            return result;
        }
        #endregion

        #region Structs
        /// <summary>
        /// Holds the delegate given to the native library so it stays referenced for as long as the
        /// manager does; each registration replaces it.
        /// </summary>
        EcpCallbackDelegate callbackDelegate;

        /// <summary>
        /// Sequential layout must match the native event struct, with the update information
        /// embedded by value between type and progress.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
        private struct EcpUpdateEvent
        {
            public int type;
            public EcpUpdateInformation information;
            public int progress;
        }

        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
        private struct EcpUpdateInformation
        {
            public int type; //0 = container, 1= patch
            /// <summary>
            /// ByValTStr with SizeConst 64 reserves an inline 64-byte ANSI buffer, so at most 63
            /// characters plus the terminator fit.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
            public string model;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
            public string currentConfiguration;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
            public string targetConfiguration;
        }

        /// <summary>
        /// Layout for EcpDeviceOpen: a fixed 64-byte ANSI name followed by the baud rate.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
        private struct EcpDeviceOpenParameters
        {
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
            public string deviceName;
            public int baudRate;
        }

        /// <summary>
        /// Field order must match the native scan parameters; RssiScan fills every field before the
        /// call.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
        private struct EcpRadioRssiScanParameters
        {
            public RadioBand band;
            public Int32 startChannel;
            public Int32 endChannel;
            public RadioAntennaPath antennaPath;
            public Int32 gain;
            public Int32 stepSize;
            public Int32 numSamples;
        }

        /// <summary>
        /// deviceLocation carries the COM port name for serial links or hostPort for socket links,
        /// in the same fixed 64-byte form.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
        private struct EcpDeviceOpenParametersEx
        {
            public DeviceConnectionType connectionType;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
            public string deviceLocation;
            public int baudRate;
        }

        /// <summary>
        /// values points to numSamples floats inside the native scan list and is valid only until
        /// EcpRadioRssiReleaseScanData; path decides whether the samples count as main or diversity
        /// values.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
        private struct EcpRadioRssiScanData
        {
            public RadioBand band;
            public Int32 numChannelItems;
            public RadioAntennaPath path;
            public Int32 channel;
            public Int32 numSamples;
            public IntPtr values;
        }
        
        /// <summary>
        /// Field order must match the native transmit parameters; RadioTransmitEnable sets
        /// gsmTxMode itself and the other fields from TransmitData.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
        private struct EcpRadioTransmitEnableParameters
        {
            public RadioBand band;
            public RadioGsmTransmitMode gsmTxMode;
            public int channel;
            public RadioModulation modulation;
            public int powerLevel;
        }
        #endregion
    }

}
