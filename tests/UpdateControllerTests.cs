/*
 * Exercises the updater's controller and its windows under NUnit. Each test gets a fresh temporary
 * working folder, a profile from EcpManagerTests.WriteProfile, and a services file named by the
 * SCM_SERVICES variable; TearDown undoes all three. Controller tests construct UpdateController,
 * which already extracts libraries and stops the service in its constructor, then call
 * PerformUpdate and check the return code, the result file and the services file. Window tests
 * drive forms directly or run them on a thread of their own, found through WaitForForm.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Calvalin.SOLDAFEN.ECP;
using Calvalin.SOLDAFEN.MupdaterGui;
using NUnit.Framework;

namespace Calvalin.SOLDAFEN.Tests
{
    /// <summary>
    /// Runs UpdateController as Program does, in silent mode, on the ecp.dll and service control
    /// stand-ins. The working folder is a fresh one: extracting ecp.dll over the copy in the build
    /// folder, which the library tests have loaded already, would crash this process.
    /// </summary>
    [TestFixture]
    public class UpdateControllerTests
    {
        /// <summary>
        /// File of "name status" lines that the controller reads and rewrites; tests write it to
        /// set the starting state and read it back to check the controller's changes.
        /// </summary>
        private string servicesPath;
        /// <summary>
        /// Read back by SuccessfulUpdateReturnsZero to see the configuration line written by the
        /// update.
        /// </summary>
        private string profilePath;

        [SetUp]
        public void SetUp()
        {
            // As the current directory, this unique folder receives extracted files and result
            // files, so relative names like ecp.dll and update_container.dll in the tests refer
            // here.
            Environment.CurrentDirectory = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "mupdater_" + Guid.NewGuid().ToString("N"))).FullName;
            profilePath = EcpManagerTests.WriteProfile();
            servicesPath = Path.GetTempFileName();
            File.WriteAllText(servicesPath, "OtherService Running\nWMCoreService Running\n");
            // OtherService is never touched by the controller, so keeping its line checks that
            // unrelated entries survive the rewrite.
            Environment.SetEnvironmentVariable("SCM_SERVICES", servicesPath);
        }

        [TearDown]
        public void TearDown()
        {
            string workingFolder = Environment.CurrentDirectory;
            // Moving out first lets Directory.Delete remove the folder, which it cannot do while
            // it is the current directory.
            Environment.CurrentDirectory = Path.GetTempPath();
            Directory.Delete(workingFolder, true);
            // Clearing both variables keeps one test's environment from reaching the next;
            // SilentModeReturnsTheResult changes ECP_DEVICE itself.
            Environment.SetEnvironmentVariable("ECP_DEVICE", null);
            Environment.SetEnvironmentVariable("SCM_SERVICES", null);
        }

        private static int RunSilent(bool printResultFile = false)
        {
            // Arguments are printResultFile, silent mode on and automatic UI off, matching the
            // Options line checked in ResultFileHoldsOptionsErrorsPathAndResult.
            return new UpdateController(printResultFile, true, false, 0).PerformUpdate();
        }

        [Test]
        public void SuccessfulUpdateReturnsZero()
        {
            Assert.AreEqual(0, RunSilent());
            CollectionAssert.Contains(File.ReadAllLines(profilePath), "configuration C5321-R2A-01");
        }

        [Test]
        public void ResultFileHoldsOptionsErrorsPathAndResult()
        {
            // This profile line makes installation fail, so the run returns
            // UpdateErrorUpdateFailed and, with printResultFile on, writes exactly one result
            // file.
            EcpManagerTests.WriteProfile("fail installing");
            Assert.AreEqual((int)Result.UpdateErrorUpdateFailed, RunSilent(true));
            string report = File.ReadAllText(Directory.GetFiles(".", "Mobile_Broadband_Update_Result_*.txt").Single());
            StringAssert.Contains("Options: SilentMode=ON, AutoUserInterface=OFF, PrintResultFile=ON\n", report);
            StringAssert.Contains("Error reported from EcpUpdateStart: UpdateErrorUpdateFailed\n", report);
            // The report ends with the upgrade path, the numeric code 311 and its name; lines end
            // in \n, not \r\n.
            StringAssert.EndsWith("Update from: C5321-R1A-01\nUpdate to:   C5321-R2A-01\nResult Code: 311\nResult:      UpdateErrorUpdateFailed\n", report);
        }

        [Test]
        public void SilentModeReturnsTheResult()
        {
            EcpManagerTests.WriteProfile("configuration C5321-R2A-01");
            // A profile already at the target gives UpdateInfoNoUpdateNeeded; with ECP_DEVICE
            // cleared, the next run finds no device.
            Assert.AreEqual((int)Result.UpdateInfoNoUpdateNeeded, RunSilent());
            Environment.SetEnvironmentVariable("ECP_DEVICE", null);
            Assert.AreEqual((int)Result.DeviceErrorNoDevicesFound, RunSilent());
        }

        [TestCase("Running")]
        [TestCase("Stopped")]
        public void ServiceIsStoppedDuringTheUpdateAndLeftAsFound(string status)
        {
            File.WriteAllText(servicesPath, "OtherService Running\nWMCoreService " + status + "\n");
            // The constructor stops WMCoreService before PerformUpdate runs; afterwards the
            // service is back to whatever status it had, Running or Stopped.
            UpdateController controller = new UpdateController(false, true, false, 0);
            CollectionAssert.AreEqual(new[] { "OtherService Running", "WMCoreService Stopped" }, File.ReadAllLines(servicesPath));
            Assert.AreEqual(0, controller.PerformUpdate());
            CollectionAssert.AreEqual(new[] { "OtherService Running", "WMCoreService " + status }, File.ReadAllLines(servicesPath));
        }

        [Test]
        public void LibrariesAreExtractedAndContainerDeletedAfter()
        {
            UpdateController controller = new UpdateController(false, true, false, 0);
            // Construction writes the container, whose text starts with the model line, and
            // ecp.dll; PerformUpdate then deletes the container.
            StringAssert.StartsWith("model C5321\n", File.ReadAllText("update_container.dll"));
            Assert.IsTrue(File.Exists("ecp.dll"));
            controller.PerformUpdate();
            Assert.IsFalse(File.Exists("update_container.dll"));
        }

        [Test]
        public void StartWindowShowsInitOrResumeAndUpgradePath()
        {
            using (StartWindow window = new StartWindow())
            {
                window.UpdateType = GuiEvent.Resume;
                StringAssert.StartsWith("An interrupted update", window.Controls["tbxUpdateType"].Text);
                window.UpdateType = GuiEvent.Init;
                StringAssert.StartsWith("An update is available", window.Controls["tbxUpdateType"].Text);
                // Only Init and Resume are accepted; any other event throws.
                Assert.Throws<ArgumentOutOfRangeException>(() => window.UpdateType = GuiEvent.Updating);
                window.SetUpgradePath("C5321-R1A-01", "C5321-R2A-01");
                // Only the part after the model prefix is shown, so C5321-R1A-01 becomes R1A; the
                // text uses \r\n and ends in a space.
                Assert.AreEqual("Current firmware configuration set:  R1A\r\nNew firmware configuration set: R2A ", window.Controls["tbxUpgradePath"].Text);
            }
        }

        [Test]
        public void StartWindowProceedGivesOkAndCancelGivesCancel()
        {
            using (StartWindow window = new StartWindow())
            {
                // Showing first is needed because PerformClick acts only on a button that can be
                // selected, which requires it to be visible.
                window.Show();
                ((Button)window.Controls["btnProceed"]).PerformClick();
                Assert.AreEqual(DialogResult.OK, window.DialogResult);
            }
            using (StartWindow window = new StartWindow())
            {
                window.Show();
                ((Button)window.Controls["btnCancel"]).PerformClick();
                Assert.AreEqual(DialogResult.Cancel, window.DialogResult);
            }
        }

        [Test]
        public void AutoUIWindowCountsDownAndProceedsByItself()
        {
            using (AutoUIWindow window = new AutoUIWindow(1))
            {
                window.UpdateType = GuiEvent.Resume;
                // ShowDialog returns OK without any click once the one-second countdown ends.
                Assert.AreEqual("The update will continue automatically in 1 seconds.", window.Controls["tbxTimerNotification"].Text);
                Assert.AreEqual(DialogResult.OK, window.ShowDialog());
            }
        }

        [Test]
        public void ResultBoxesShowTheCodeAndCloseThemselvesInAutoMode()
        {
            // With the auto flag set, the box closes itself with OK after its one-second delay.
            using (MessageBoxUpdateFailed box = new MessageBoxUpdateFailed(217, "Mobile_Broadband_Update_Log_1.txt", true, 1))
            {
                Assert.AreEqual("Update failed. Error code: 217\r\nLog file: Mobile_Broadband_Update_Log_1.txt", box.Controls["tbxGeneralMessage"].Text);
                Assert.AreEqual(DialogResult.OK, box.ShowDialog());
            }
            // With auto mode off, the box is only constructed, which is enough to check its text.
            using (MessageBoxNotSupported box = new MessageBoxNotSupported(303, false, 0))
            {
                StringAssert.EndsWith("Error code: 303", box.Controls["tbxGeneralMessage"].Text);
            }
        }

        [Test]
        public void UpdateWindowScalesDeviceProgressToTheBar()
        {
            using (UpdateWindow window = new UpdateWindow())
            {
                ProgressBar bar = (ProgressBar)window.Controls["progressBarUpdating"];
                window.SetProgressBar(50);
                // Device progress 50 becomes 20 on the bar, while 250 leaves the bar at 20 rather
                // than moving it.
                Assert.AreEqual(20, bar.Value);
                window.SetProgressBar(250);
                Assert.AreEqual(20, bar.Value);
            }
        }

        [Test]
        public void UpdatingEventsBeforeTheWindowShowsMoveTheOneUpdateWindow()
        {
            UpdateController controller = new UpdateController(false, false, false, 0);
            // Without silent mode, a Loading form runs on another thread; waiting for it makes
            // both Updating events arrive before any UpdateWindow is shown.
            WaitForForm<Loading>();
            controller.GuiEvent_OnChange(GuiEvent.Updating, null, null, 0);
            controller.GuiEvent_OnChange(GuiEvent.Updating, null, null, 50);
            // Both events land on a single UpdateWindow, whose bar shows the last progress, 50
            // scaled to 20.
            UpdateWindow window = WaitForForm<UpdateWindow>();
            Assert.AreEqual(20, ((ProgressBar)window.Controls["progressBarUpdating"]).Value);
            // ExitThread has to run on the window's own thread to end its message loop, so it goes
            // through Invoke.
            window.Invoke(new MethodInvoker(Application.ExitThread));
        }

        [Test]
        public void FillUpProgressBarStepsTheBarOnTheWindowThread()
        {
            UpdateWindow window = new UpdateWindow();
            // Show makes the form visible for WaitForForm; Application.Run then pumps its messages
            // on this new thread.
            new Thread(() => { window.Show(); Application.Run(window); }).Start();
            ProgressBar bar = (ProgressBar)WaitForForm<UpdateWindow>().Controls["progressBarUpdating"];
            // With this check on, any control access from the test thread throws, so
            // FillUpProgressBar must hand its work to the window thread.
            Control.CheckForIllegalCrossThreadCalls = true;
            try
            {
                window.FillUpProgressBar(40);
                // The bar fills asynchronously, so this polls for up to about one second: 20 tries
                // of 50 ms each.
                for (int i = 0; i < 20 && bar.Value < 40; i++)
                {
                    Thread.Sleep(50);
                }
                Assert.AreEqual(40, bar.Value);
            }
            finally
            {
                // Resetting the check and ending the window's loop in finally keeps a failure here
                // from affecting later tests.
                Control.CheckForIllegalCrossThreadCalls = false;
                window.Invoke(new MethodInvoker(Application.ExitThread));
            }
        }

        /// <summary>
        /// Waits up to 5 s for a visible form of type T, shown on a thread of its own.
        /// </summary>
        private static T WaitForForm<T>() where T : Form
        {
            for (int i = 0; i < 100; i++)
            {
                // Requiring a created handle means callers can Invoke on the returned form.
                T form = Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible && f.IsHandleCreated);
                if (form != null)
                {
                    return form;
                }
                Thread.Sleep(50);
            }
            // 100 tries of 50 ms give the 5 s limit.
            throw new TimeoutException(typeof(T).Name + " was not shown");
        }
    }
}
