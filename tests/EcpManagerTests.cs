/*
 * Each test runs against a device profile file named by the ECP_DEVICE environment variable. It
 * uses a fresh EcpManager whose ErrorEventHandler and UpdateEventHandler are recorded as strings
 * in errors and events, and it asserts both the returned Result and those recordings. SetUp writes
 * the default profile before it builds the manager. A test that needs other device behaviour calls
 * WriteProfile again before Open or any other device call, which points the variable at a new
 * file. TearDown closes the device and clears the variable.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Calvalin.SOLDAFEN.ECP;
using NUnit.Framework;

namespace Calvalin.SOLDAFEN.Tests
{
    /// <summary>
    /// Drives EcpManager on the ecp.dll stand-in, with a device profile that each test writes.
    /// </summary>
    [TestFixture]
    public class EcpManagerTests
    {
        /// <summary>
        /// Each line is a key and its value. The port, socket, model, configuration and bands lines
        /// give what OpenDevice, RssiScan, RadioGetSupportedBandsEx and the update check compare
        /// against. A line starting with an AT command gives that command's reply text, which
        /// SendAtCommand returns framed with CR LF and OK.
        /// </summary>
        public static readonly string[] DeviceProfile =
        {
            "port COM3",
            "socket localhost:5000",
            "model C5321",
            "configuration C5321-R1A-01",
            "bands 1,2,8",
            "AT*EEVINFO Product: KRD13118/1 R1A",
            "AT*EEVINFO=99 Individualization: 189.004 Customer settings: default",
            "AT+CGMM C5321",
            "AT+CGSN 356789012345678",
            "AT+CGMR R1A01",
        };

        private EcpManager manager;
        /// <summary>
        /// Each entry is "action:error", so the tests can compare either the whole entry or only
        /// the action name before the colon.
        /// </summary>
        private List<string> errors;
        /// <summary>
        /// Each entry is the event type, plus " current&gt;target" when the current version is not
        /// null, plus " progress" for Updating events.
        /// </summary>
        private List<string> events;
        private string profilePath;

        /// <summary>
        /// Writes the device profile and points the stand-in at it. The extra lines come first,
        /// so they win over the profile's lines of the same name.
        /// </summary>
        public static string WriteProfile(params string[] extraLines)
        {
            // A new GUID name per call keeps one test, or a second call in the same test, from
            // reading an older profile file; the files stay in the temp folder.
            string path = Path.Combine(Path.GetTempPath(), "ecp_device_" + Guid.NewGuid().ToString("N") + ".txt");
            File.WriteAllLines(path, extraLines.Concat(DeviceProfile).ToArray());
            // The variable is set for the whole process, so it governs every EcpManager in it
            // until TearDown clears it.
            Environment.SetEnvironmentVariable("ECP_DEVICE", path);
            return path;
        }

        [SetUp]
        public void SetUp()
        {
            profilePath = WriteProfile();
            errors = new List<string>();
            events = new List<string>();
            manager = new EcpManager();
            manager.ErrorEventHandler += (action, error) => errors.Add(action + ":" + error);
            // For example, an Init event with versions C5321-R1A-01 and C5321-R2A-01 is recorded
            // as "Init C5321-R1A-01>C5321-R2A-01", Updating with progress 20 as "Updating 20", and
            // a Warning with no version as "Warning".
            manager.UpdateEventHandler += (type, current, target, progress) => events.Add(type + (current != null ? " " + current + ">" + target : "") + (type == GuiEvent.Updating ? " " + progress : ""));
        }

        [TearDown]
        public void TearDown()
        {
            // The device is closed even in tests that never opened it, and the Result is ignored.
            manager.CloseDevice();
            Environment.SetEnvironmentVariable("ECP_DEVICE", null);
        }

        private Result Open()
        {
            // This opens with port "AUTO", no log and baud rate "0". The tests expect success
            // here, while the named-port case COM3 with "0" expects no device found.
            return manager.OpenDevice(null, LogType.MaskNone, DeviceConnectionType.Serial, "AUTO", "0", "");
        }

        [Test]
        public void OpenAutoLogsCallsAndRefusesSecondOpen()
        {
            string log = Path.GetTempFileName();
            Assert.AreEqual(Result.Success, manager.OpenDevice(log, LogType.MaskDefaultFile, DeviceConnectionType.Serial, "AUTO", "", ""));
            // A second open on the same manager is refused while the first is still open.
            Assert.AreEqual(Result.GeneralErrorDeviceAlreadyOpen, manager.OpenDevice(log, LogType.MaskDefaultFile, DeviceConnectionType.Serial, "AUTO", "", ""));
            Assert.AreEqual(Result.Success, manager.CloseDevice());
            StringAssert.Contains("EcpDeviceOpenPort: 0", File.ReadAllText(log));
            // After CloseDevice, the same manager can open again.
            Assert.AreEqual(Result.Success, Open());
        }

        /// <summary>
        /// A named port must match the profile's port and have a nonzero baud rate, and a socket
        /// must match the profile's host:port; any mismatch gives DeviceErrorNoDevicesFound.
        /// </summary>
        [TestCase(DeviceConnectionType.Serial, "COM3", "115200", "", Result.Success)]
        [TestCase(DeviceConnectionType.Serial, "COM4", "115200", "", Result.DeviceErrorNoDevicesFound)]
        [TestCase(DeviceConnectionType.Serial, "COM3", "0", "", Result.DeviceErrorNoDevicesFound)]
        [TestCase(DeviceConnectionType.Socket, "", "", "localhost:5000", Result.Success)]
        [TestCase(DeviceConnectionType.Socket, "", "", "localhost:5001", Result.DeviceErrorNoDevicesFound)]
        public void OpenNamedPortOrSocket(DeviceConnectionType type, string port, string baudRate, string hostPort, Result expected)
        {
            Assert.AreEqual(expected, manager.OpenDevice(null, LogType.MaskNone, type, port, baudRate, hostPort));
            if (expected != Result.Success)
            {
                // A failed named open raises one error under EcpDeviceOpenEx, while a failed AUTO
                // open raises one under EcpDeviceOpenPort.
                CollectionAssert.AreEqual(new[] { "EcpDeviceOpenEx:" + expected }, errors);
            }
        }

        [Test]
        public void NoModemAttachedIsNoDeviceFound()
        {
            // Clearing the variable after SetUp leaves the manager with no device profile.
            Environment.SetEnvironmentVariable("ECP_DEVICE", null);
            Assert.AreEqual(Result.DeviceErrorNoDevicesFound, Open());
            CollectionAssert.AreEqual(new[] { "EcpDeviceOpenPort:DeviceErrorNoDevicesFound" }, errors);
        }

        [Test]
        public void CallsBeforeOpenSayDeviceNotOpen()
        {
            string response;
            List<RssiScanResult> scan;
            Assert.AreEqual(Result.DeviceErrorDeviceNotOpen, manager.SendAtCommand("AT+CGMM", out response, 1000));
            Assert.AreEqual(Result.DeviceErrorDeviceNotOpen, manager.PerformUpdate("update_container.dll"));
            Assert.AreEqual(Result.DeviceErrorDeviceNotOpen, manager.RssiScan((RadioBand)1, 1, 2, RadioAntennaPath.Main, 0, 1, 1, false, out scan));
            Assert.AreEqual(Result.DeviceErrorDeviceNotOpen, manager.RadioTransmitEnable(new TransmitData()));
            // Unlike the other calls, the readiness check reports an invalid handle rather than a
            // device that is not open. Each of the five calls still raises exactly one error.
            Assert.AreEqual(Result.DeviceErrorInvalidHandle, manager.CheckIfDeviceReady());
            CollectionAssert.AreEqual(new[] { "SendAtCommand", "PerformUpdate", "RssiScan", "RadioTransmitEnable", "EcpDeviceCheckIfReady" }, errors.Select(e => e.Split(':')[0]));
        }

        [Test]
        public void SendAtCommandReturnsTheDeviceResponse()
        {
            string response;
            Open();
            Assert.AreEqual(Result.Success, manager.SendAtCommand("AT+CGMM", out response, 1000));
            Assert.AreEqual("\r\nC5321\r\n\r\nOK\r\n", response);
            // An unknown command gives GeneralErrorAtError with an empty response and raises one
            // error.
            Assert.AreEqual(Result.GeneralErrorAtError, manager.SendAtCommand("AT+NOPE", out response, 1000));
            Assert.AreEqual("", response);
            CollectionAssert.AreEqual(new[] { "SendAtCommand:GeneralErrorAtError" }, errors);
        }

        [Test]
        public void GetDeviceDataReadsAllFields()
        {
            PlatformType platform;
            CidType cid;
            string model, serial, firmware, message;
            Open();
            Assert.AreEqual(Result.Success, manager.GetDeviceData(out platform, out cid, out model, out serial, out firmware, out message));
            Assert.AreEqual(PlatformType.M570, platform);
            Assert.AreEqual(CidType.Commercial189, cid);
            Assert.AreEqual("C5321", model);
            Assert.AreEqual("356789012345678", serial);
            Assert.AreEqual("R1A01", firmware);
            Assert.AreEqual("", message);
        }

        [TestCase("KRD13114/1 R1A", PlatformType.U335, CidType.Prototype177)]
        [TestCase("KRD 13117/2", PlatformType.U335, CidType.Prototype177)]
        [TestCase("KRD13118/1 R1A", PlatformType.M570, CidType.Commercial189)]
        [TestCase("KRD13126/1 R1A", PlatformType.M5730, CidType.Commercial189)]
        public void GetDeviceDataPlatformFromKrd(string krd, PlatformType expectedPlatform, CidType expectedCid)
        {
            PlatformType platform;
            CidType cid;
            string model, serial, firmware, message;
            // These lines come before the default profile's lines, so they replace its product
            // reply and add a reply for AT*EOTP. Each case pairs a product string with the
            // platform and CID that are expected; the second case shows a space after KRD and no
            // revision also parse.
            WriteProfile("AT*EEVINFO Product: " + krd, "AT*EOTP 1,2,177,4");
            Open();
            Assert.AreEqual(Result.Success, manager.GetDeviceData(out platform, out cid, out model, out serial, out firmware, out message));
            Assert.AreEqual(expectedPlatform, platform);
            Assert.AreEqual(expectedCid, cid);
        }

        [TestCase("Product: KRD19999/1 R1A", "KRD number cannot be read")]
        [TestCase("Product: none", "Product number cannot be read")]
        public void GetDeviceDataRejectsUnreadableKrd(string eevinfo, string expectedMessage)
        {
            PlatformType platform;
            CidType cid;
            string model, serial, firmware, message;
            WriteProfile("AT*EEVINFO " + eevinfo);
            Open();
            // On an unreadable product string, the platform comes back Invalid and the message
            // says which part could not be read.
            Assert.AreEqual(Result.DeviceErrorFailedToGetInformation, manager.GetDeviceData(out platform, out cid, out model, out serial, out firmware, out message));
            Assert.AreEqual(PlatformType.Invalid, platform);
            StringAssert.Contains(expectedMessage, message);
        }

        /// <summary>
        /// An individualization with no customer settings part still parses. A reply without any
        /// individualization fails, with the CID Invalid.
        /// </summary>
        [TestCase("Individualization: 190.004", Result.Success, CidType.Commercial190)]
        [TestCase("Customer settings: default", Result.DeviceErrorFailedToGetInformation, CidType.Invalid)]
        public void GetDeviceDataReadsShortOrMissingIndividualization(string individualization, Result expected, CidType expectedCid)
        {
            PlatformType platform;
            CidType cid;
            string model, serial, firmware, message;
            WriteProfile("AT*EEVINFO=99 " + individualization);
            Open();
            Assert.AreEqual(expected, manager.GetDeviceData(out platform, out cid, out model, out serial, out firmware, out message));
            Assert.AreEqual(expectedCid, cid);
        }

        [Test]
        public void RssiScanGivesOneResultPerChannel()
        {
            List<RssiScanResult> scan;
            Open();
            // With the arguments 10, 14, 2 and 3, the expected channels are 10, 12 and 14, each
            // with 3 samples. The Diversity path fills only diversityValues and leaves mainValues
            // null.
            Assert.AreEqual(Result.Success, manager.RssiScan((RadioBand)2, 10, 14, RadioAntennaPath.Diversity, 0, 2, 3, false, out scan));
            CollectionAssert.AreEqual(new[] { 10, 12, 14 }, scan.Select(r => r.channel));
            Assert.IsTrue(scan.All(r => r.mainValues == null && r.diversityValues.Count == 3 && r.numberOfSamples == 3));
        }

        [Test]
        public void RssiScanMainAndDiversityGroupsBothPathsPerChannel()
        {
            List<RssiScanResult> scan;
            Open();
            Assert.AreEqual(Result.Success, manager.RssiScan((RadioBand)1, 5, 6, RadioAntennaPath.MainAndDiversity, 0, 1, 4, false, out scan));
            CollectionAssert.AreEqual(new[] { 5, 6 }, scan.Select(r => r.channel));
            Assert.IsTrue(scan.All(r => r.path == RadioAntennaPath.MainAndDiversity && r.mainValues.Count == 4 && r.diversityValues.Count == 4));
            // The two paths of a channel must not give the same values.
            Assert.AreNotEqual(scan[0].mainValues, scan[0].diversityValues);
        }

        [Test]
        public void RssiScanOfUnsupportedBandFails()
        {
            List<RssiScanResult> scan;
            Open();
            // Band 5 is not in the profile's "bands 1,2,8" line, so the scan fails, leaves scan
            // null and raises one error.
            Assert.AreEqual(Result.GeneralErrorInvalidParameter, manager.RssiScan((RadioBand)5, 1, 2, RadioAntennaPath.Main, 0, 1, 1, false, out scan));
            Assert.IsNull(scan);
            CollectionAssert.AreEqual(new[] { "EcpRadioRssiScanEx:GeneralErrorInvalidParameter" }, errors);
        }

        [Test]
        public void RadioModeSetAndGet()
        {
            RadioMode mode;
            Open();
            Assert.AreEqual(Result.Success, manager.SetRadioMode(RadioMode.Offline));
            Assert.AreEqual(Result.Success, manager.GetRadioMode(out mode));
            Assert.AreEqual(RadioMode.Offline, mode);
        }

        [Test]
        public void SupportedBandsOfAnAntennaPath()
        {
            List<RadioBand> bands;
            Open();
            Assert.AreEqual(Result.Success, manager.RadioGetSupportedBandsEx(RadioAntennaPath.Main, out bands));
            CollectionAssert.AreEqual(new[] { 1, 2, 8 }, bands.Select(b => (int)b));
        }

        [Test]
        public void TransmitEnableNeedsSupportedBandAndDisableEndsIt()
        {
            Open();
            // Band 8 is in the profile's band list, so transmit can be enabled.
            Assert.AreEqual(Result.Success, manager.RadioTransmitEnable(new TransmitData { band = (RadioBand)8, channel = 20, powerLevel = 5 }));
            Assert.AreEqual(Result.Success, manager.RadioTransmitDisable());
            Assert.AreEqual(Result.GeneralErrorInvalidParameter, manager.RadioTransmitEnable(new TransmitData { band = (RadioBand)3 }));
            // Only the band-3 enable raised an error, so the successful enable and disable raised
            // none.
            CollectionAssert.AreEqual(new[] { "EcpRadioTxEnable:GeneralErrorInvalidParameter" }, errors);
        }

        [Test]
        public void UpdateTurnsDeviceEventsIntoGuiEvents()
        {
            Open();
            Assert.AreEqual(Result.Success, manager.PerformUpdate(UpdateContainer()));
            // A successful update sends this whole sequence in order, with progress in steps of
            // 20. It also rewrites the profile's configuration line to the target version.
            CollectionAssert.AreEqual(new[] { "Warning", "Init C5321-R1A-01>C5321-R2A-01", "Updating 0", "Updating 20", "Updating 40", "Updating 60", "Updating 80", "Updating 100", "Installing", "Reboot", "Success" }, events);
            CollectionAssert.Contains(File.ReadAllLines(profilePath), "configuration C5321-R2A-01");
        }

        [Test]
        public void ResumedUpdateSendsResumeOnce()
        {
            // With "resume 1" in the profile, the second event is Resume instead of Init, and the
            // warning is still sent only once.
            WriteProfile("resume 1");
            Open();
            Assert.AreEqual(Result.Success, manager.PerformUpdate(UpdateContainer()));
            Assert.AreEqual(1, events.Count(e => e.StartsWith("Warning")));
            CollectionAssert.AreEqual(new[] { "Warning", "Resume C5321-R1A-01>C5321-R2A-01", "Updating 0" }, events.Take(3));
        }

        [Test]
        public void FailedInstallationIsReported()
        {
            WriteProfile("fail installing");
            Open();
            Assert.AreEqual(Result.UpdateErrorUpdateFailed, manager.PerformUpdate(UpdateContainer()));
            // A failure while installing ends the event list with Installing and Failed, and
            // raises one error.
            CollectionAssert.AreEqual(new[] { "Installing", "Failed" }, events.Skip(events.Count - 2));
            CollectionAssert.AreEqual(new[] { "EcpUpdateStart:UpdateErrorUpdateFailed" }, errors);
        }

        [Test]
        public void CancelStopsTheUpdate()
        {
            Open();
            // This handler is added after the one from SetUp, so the Init event is recorded before
            // the cancel is requested from inside the event.
            manager.UpdateEventHandler += (type, current, target, progress) =>
            {
                if (type == GuiEvent.Init)
                {
                    Assert.AreEqual(Result.Success, manager.CancelUpdate());
                }
            };
            Assert.AreEqual(Result.UpdateInfoUpdateCancelled, manager.PerformUpdate(UpdateContainer()));
            // Progress stops before 20, and PerformUpdate returns the cancelled result.
            Assert.IsFalse(events.Any(e => e.StartsWith("Updating 20")));
        }

        /// <summary>
        /// The cases cover a container for another model, a target equal to the current
        /// configuration, a container without a target line, and a path with no file; none of them
        /// raises any GUI event.
        /// </summary>
        [TestCase("model C5300\ntarget C5321-R2A-01", Result.GeneralErrorOperationNotSupported)]
        [TestCase("model C5321\ntarget C5321-R1A-01", Result.UpdateInfoNoUpdateNeeded)]
        [TestCase("model C5321", Result.UpdateErrorInvalidContainer)]
        [TestCase(null, Result.UpdateErrorCouldNotFindPackage)]
        public void UpdateContainerIsChecked(string container, Result expected)
        {
            Open();
            Assert.AreEqual(expected, manager.PerformUpdate(UpdateContainer(container)));
            Assert.IsEmpty(events);
        }

        [Test]
        public void ReadinessLogTypeAndReinstall()
        {
            Assert.AreEqual(Result.Success, Open());
            Assert.AreEqual(Result.Success, manager.CheckIfDeviceReady());
            Assert.AreEqual(Result.Success, manager.ChangeLogType(LogType.MaskAll));
            Assert.AreEqual(Result.Success, manager.DeviceReinstall());
            Assert.IsEmpty(errors);
        }

        [Test]
        public void Win8DriverSetupAndRestoreSwitchDescriptorMode()
        {
            string log = Path.GetTempFileName();
            // These lines make the profile report a Win8 system with its driver installed and
            // loaded, and give a reply for AT*E2RESET.
            WriteProfile("win8 1", "win8driver 1", "driverloaded 1", "AT*E2RESET OK");
            Assert.AreEqual(Result.Success, manager.OpenDevice(log, LogType.MaskAll, DeviceConnectionType.Serial, "AUTO", "", ""));
            Assert.AreEqual(Result.Success, manager.CloseDevice());
            // The second space-separated word of each log line, less a trailing colon, is taken as
            // the call name.
            string[] calls = File.ReadAllLines(log).Select(l => l.Split(' ')[1].TrimEnd(':')).ToArray();
            CollectionAssert.IsSubsetOf(new[] { "EcpDeviceSetDescriptorMode", "EcpDeviceReinstall", "EcpAtSend" }, calls);
            // Descriptor mode must be set exactly twice across the open and the close.
            Assert.AreEqual(2, calls.Count(c => c == "EcpDeviceSetDescriptorMode"));
            Assert.IsEmpty(errors);
        }

        [Test]
        public void Win8WithoutFilterDriverFindsNoDevice()
        {
            bool isWin8WithDrivers;
            // With the driver reported but not loaded, the Win8 check still returns true while the
            // open finds no device.
            WriteProfile("win8 1", "win8driver 1", "driverloaded 0");
            Assert.AreEqual(Result.Success, manager.CheckIfWin8AndWin8Driver(out isWin8WithDrivers));
            Assert.IsTrue(isWin8WithDrivers);
            Assert.AreEqual(Result.DeviceErrorNoDevicesFound, Open());
            CollectionAssert.AreEqual(new[] { "EcpDeviceCheckIfDriverLoaded:DeviceErrorNoDevicesFound", "SetupDrivers:DeviceErrorNoDevicesFound" }, errors);
        }

        /// <summary>
        /// Writes a container file; without text the path names no file.
        /// </summary>
        private static string UpdateContainer(string text = "model C5321\ntarget C5321-R2A-01")
        {
            // GetTempFileName creates the file; deleting it leaves a path with no file behind it,
            // which is what the null case needs.
            string path = Path.GetTempFileName();
            File.Delete(path);
            if (text != null)
            {
                // The container text is written with a trailing newline.
                File.WriteAllText(path, text + "\n");
            }
            return path;
        }
    }
}
