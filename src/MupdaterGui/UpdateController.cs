using System;
using System.Linq;
using Calvalin.SOLDAFEN.ECP;
using System.Windows.Forms;
using System.Threading;
using System.ServiceProcess;
using System.IO;
using Calvalin.SOLDAFEN.MupdaterGui.Properties;

/***
 * Purpose: To control ECP client and main window functions of the update application
 **/
namespace Calvalin.SOLDAFEN.MupdaterGui
{
    /// <summary>
    /// Drives one update run. The constructor stops WMCoreService and writes ecp.dll and
    /// update_container.dll into the working directory. PerformUpdate or CancelUpdate calls Clean,
    /// which restarts the service and deletes update_container.dll.
    /// </summary>
    public class UpdateController
    {

        //C# callback to report GUI events.
        //Non-static due to the fact that, this method must be callable in the class and it can be modified for testing
        public void GuiEvent_OnChange(GuiEvent type, string current, string target, int progress)
           {

                //We need to close the Loading window before anything else
                //Make sure that the loading window is closed before the other windows are launched
                //for the remaining Gui event-types
                if (!isSilentMode && loadWindow.Visible)
                {
                    loadWindow.AllowClosing(); //This means that the loading windows does not stop the cancel event in this case
                    loadWindow.Close();
                }
                switch (type)
                {
                    // Init and Resume take the same path, and only the window's UpdateType
                    // differs.
                    case GuiEvent.Init:
                    case GuiEvent.Resume:
                        //After the update, the radio version is not updated, so we need to
                        //save target radio version to show it in the Update window.
                        currentConfigurationSet = current;
                        // These values appear in the result file only when they are non-empty.
                        targetConfigurationSet = target;
                        if (!isSilentMode)
                        {
                            // Auto UI mode shows its own window, which gets the timeout. Any
                            // result other than OK cancels the update.
                            if (isAutoUserInterface)
                            {
                                AutoUIWindow startAutoUserInterfaceWindow = new AutoUIWindow(autoUserInterfaceTimeoutInSeconds);
                                startAutoUserInterfaceWindow.UpdateType = type;
                                startAutoUserInterfaceWindow.SetUpgradePath(current, target);
                                startAutoUserInterfaceWindow.StartPosition = FormStartPosition.CenterScreen;
                                startAutoUserInterfaceWindow.ShowDialog();
                                //Check if users have agreed to update or not.
                                //If not, abort update the device.
                                if(startAutoUserInterfaceWindow.DialogResult != DialogResult.OK)
                                {
                                    // CancelUpdate ends the process, so the break below is not
                                    // reached.
                                    CancelUpdate();
                                    break;
                                }
                            }
                            else
                            {
                                StartWindow startWindow = new StartWindow();
                                startWindow.UpdateType = type;
                                startWindow.SetUpgradePath(current, target);
                                startWindow.StartPosition = FormStartPosition.CenterScreen;
                                startWindow.ShowDialog();
                                //Check if users have agreed to update or not.
                                //If not, abort update the device.
                                if (startWindow.DialogResult != DialogResult.OK)
                                {
                                    CancelUpdate();
                                    break;
                                }
                            }
                        }
                        break;
                    // The warning appears only in the plain interactive mode. In auto UI and
                    // silent mode, the update goes on without it.
                    case GuiEvent.Warning:
                        // Showing warning message
                        if (!isSilentMode && !isAutoUserInterface)
                        {
                            WarningWindow warningWindow = new WarningWindow();
                            warningWindow.StartPosition = FormStartPosition.CenterScreen;
                            warningWindow.ShowDialog();
                            //Check if users have agreed to update or not.
                            //If not, abort update the device.
                            if (warningWindow.DialogResult != DialogResult.OK)
                            {
                                CancelUpdate();
                                break;
                            }
                        }
                        break;
                    // The first Updating event opens the update window on a thread of its own.
                    // Later events only move the bar.
                    case GuiEvent.Updating:
                        if (!isSilentMode)
                        {
                            if (threadUpdateWindow == null)
                            {
                                //If updateWindow is not opened yet
                                //open update window in different context thread
                                threadUpdateWindow = new Thread(new ThreadStart(OpenUpdateWindow));
                                threadUpdateWindow.Start();
                            }

                            else {  
                                   // Update progress bar
                                  updateWindow.SetProgressBar(progress);
                            } 
                        }
                        break;
                    case GuiEvent.Success:
                        // PerformUpdate later overwrites errorCode with the return value of
                        // ecpManager.PerformUpdate.
                        errorCode = Result.Success;
                        if (!isSilentMode)
                        {
                            //That's it! We're done!
                            updateWindow.FillUpProgressBar(100);
                        }
                        break;
                    case GuiEvent.Failed:
                        errorCode = Result.UpdateErrorUpdateFailed;
                        break;
                    case GuiEvent.Reboot:
                        if (!isSilentMode)
                        {
                            // At 60 the bar starts the slow rebooting fill toward 99.
                            updateWindow.ShowRebootMessage();
                            //Fill up the progressbar
                            updateWindow.FillUpProgressBar(60);
                        }
                        break;

                    case GuiEvent.Installing:
                        if (!isSilentMode)
                        {
                            // At 40 the bar finishes the transfer fill and starts the installing
                            // fill toward 59.
                            updateWindow.ShowInstallingMessage();
                            //Fill up the progressbar
                            updateWindow.FillUpProgressBar(40);
                        }
                        break;
                    default:
                        // An unlisted event type throws inside the callback.
                        throw new ArgumentOutOfRangeException("Type value " + type + " is not valid.");
                }//switch

            }

        //C# callback to report error events
        public void ErrorEvent_OnChange(string action, Result error)
        {
            // The last reported error wins, and an error is recorded even when it is Success.
            errorCode = error;
            if (printResultfile && Result.Success != error)
            {
                // Only non-success errors go into the report, one line per report.
                resultFile += "Error reported from " + action + ": " + error + "\n";
            }
        }
        //Method to print sting to file, this only used if the -setresultfile option is used
        private void PrintResultFile(string resultFilePath, Result errorCode)
        {
            // The report ends with the numeric value of the enum under Result Code and its name
            // under Result.
            resultFile += (currentConfigurationSet != string.Empty ? "Update from: " + currentConfigurationSet + "\n" : string.Empty )+
                         (targetConfigurationSet != string.Empty ? "Update to:   " + targetConfigurationSet + "\n" : string.Empty ) +
                        "Result Code: " + (int)errorCode + "\n" +
                        "Result:      " + errorCode + "\n";

            // A write failure is shown only in interactive mode. It never changes the exit code.
            try
            {
                File.WriteAllText(resultFilePath, resultFile);
            }
            catch (Exception e)
            {
                if (!isSilentMode)
                {

                    MessageBox.Show(e.Message + "\n\n" + e.StackTrace, "Result file write error");
                }
            }
        }
        /***
         * Purpose: Constructor
         * Creates and initializes the object.
         **/
        public UpdateController(bool printResultFile, bool isSilentMode, bool isAutoUserInterface, int autoUITimeout)
        {
            // Unknown stays the result for any path that never sets errorCode.
            errorCode = Result.GeneralErrorUnknown;
            printResultfile = printResultFile;
            this.isSilentMode = isSilentMode;
            // Silent mode always turns auto UI off.
            this.isAutoUserInterface = isSilentMode ? false : isAutoUserInterface;
            // A timeout of 0 or less becomes 30. For example, -5 gives 30.
            this.autoUserInterfaceTimeoutInSeconds = (autoUITimeout > 0) ? autoUITimeout : 30;
            ecpManager = new EcpManager();
            ecpManager.UpdateEventHandler += new EcpManager.EcpEventHandler(GuiEvent_OnChange);
            ecpManager.ErrorEventHandler +=  new EcpManager.EcpResultHandler(ErrorEvent_OnChange);

            //Need to do this because ":" is not allowed in the filename
            String date = System.DateTime.Now.ToString("yyyy MM dd HH mm ss");
            // Removing the spaces gives a 14-digit stamp, so the log and result file names contain
            // no colons. Both files share the same stamp.
            date = date.Replace(" ", "");
            logFilePathName = "Mobile_Broadband_Update_Log_" + date + ".txt";
            if (printResultfile)
            {
                resultFilePathName = "Mobile_Broadband_Update_Result_" + date + ".txt";
                resultFile = Resources.LabelTitle + " application report"
                             + "\nOptions: SilentMode="
                             + (isSilentMode ? "ON" : "OFF")
                             + ", AutoUserInterface="
                             + (this.isAutoUserInterface ? "ON" : "OFF")
                             + ", PrintResultFile="
                             + (printResultFile ? "ON" : "OFF")
                             + "\n";
            }
            // In silent mode, loadWindow and updateWindow stay null, so every use of them is
            // guarded by isSilentMode.
            if (!isSilentMode)
            {
                updateWindow = new UpdateWindow();
                loadWindow = new Loading();
                //Open the load window in different context thread to prevent message loop hang out
                threadLoadWindow = new Thread(new ThreadStart(OpenLoadWindow));
                // The load window runs modally on its own thread, so the constructor goes on to
                // stop the service and extract the libraries.
                threadLoadWindow.Start();
            }
           
            //stopWMCore application before update
            StopService("WMCoreService", 10000);
            //Extract the dll resources to workingpath
            ExtractDllResources();
        }

        /***
	     * Purpose: Performs update
	     **/
        //The return value effectively determines the number that is returned when the app closes
        //0 = Success, any other number represents a defined fault-case
        public int PerformUpdate()
        {
            // This line reaches disk only if printResultfile is set.
            if (isAutoUserInterface)
            {
                resultFile += "GUI timeout: " + autoUserInterfaceTimeoutInSeconds + " seconds.\n";
            }
            // The log is written to logFilePathName, which is later shown in the failure dialog.
            errorCode = ecpManager.OpenDevice(logFilePathName, LogType.MaskDefaultFile, DeviceConnectionType.Serial, "AUTO", string.Empty, string.Empty);
            //If Ecp Open Device is successful, continue to perform update

            if (errorCode == Result.Success)
            {
                // This overwrites any errorCode set by callbacks during the update. The value
                // returned here is final.
                errorCode = ecpManager.PerformUpdate(ucDllName);
            }
            // Clean runs whatever the result, before any dialog, so the service is restarted even
            // if the user leaves the result open.
            Clean();
            if (!isSilentMode)
            {
                //Safety against dangling loading window
                if (loadWindow.Visible)
                {
                    loadWindow.AllowClosing();
                    loadWindow.Close();
                }
            }

            // The report is written before the result dialog blocks.
            if (printResultfile)
            {
                    PrintResultFile(resultFilePathName, errorCode);
            }
            //If silentmode is true, just return the result without launching the result/error window
            //as there are no human users to open and close the window (i.e. continue)! :)
            if (!isSilentMode)
            {
                ShowResultDialog(errorCode, isAutoUserInterface, autoUserInterfaceTimeoutInSeconds);
            }
            //Must close update result window before the application exits
            if (!isSilentMode)
            {
                //Let the updatewindow close gracefully
                if (updateWindow.Visible)
                {
                    updateWindow.Close();
                }
            }
            // The exit code is the integer value of the Result.
            return (int)errorCode;
        }
        /***
         * Purpose: Clean work, used to restore environment and clean bypassdll
         * Restore environment, such as service and other resources  
         **/
        public void Clean()
		{
			//Start  wmcore app if it is stopped
			StartService("WMCoreService", 10000);
			//finish closecom work
			//Close ECP device.
			try {
				// Exceptions are swallowed so that deleting the library still runs. Clean can run
				// twice on a cancel path.
				ecpManager.CloseDevice();
			} catch (Exception) {
			}
			//Delete the extracted dll files
			try {
				System.IO.File.Delete(ucDllName);
			} catch (Exception) {
			}
		} //Clean

        //Cancel user update
        private void CancelUpdate()
        {
            // Cancelling never returns. It cancels on the manager, cleans up, writes the report
            // and ends the process with ManagerInfoUpdateCancelled as the code.
            errorCode = Result.ManagerInfoUpdateCancelled;
            ecpManager.CancelUpdate();
            Clean();
            if (printResultfile)
            {
                    PrintResultFile(resultFilePathName, errorCode);
            }
            //Close the application.
            System.Windows.Forms.Application.Exit();
            // Environment.Exit ends the whole process from any thread, including the load window
            // thread.
            Environment.Exit((int)errorCode);
        }

        //Extract dll resources from assembly manifest to work path directory
        private void ExtractDllResources()
        {
            //Create update_container and ecp dll
            System.IO.File.WriteAllBytes(ecpDllName, Resources.ecp);
            // Existing files are overwritten. A write failure throws out of the constructor.
            System.IO.File.WriteAllBytes(ucDllName, Resources.update_container);
        }
        //End

        //Show the starting waiting window
        //Open load window in different context thread to prevent message loop hang out
        //And to avoid starting before update window shows up
        private void OpenLoadWindow()
        {
            loadWindow.StartPosition = FormStartPosition.CenterScreen;
            // ShowDialog runs a message loop on this thread until the window closes.
            loadWindow.ShowDialog();
            //Check if users have canceled to update or not.
            //If no, abort update the device.
            if (loadWindow.DialogResult == DialogResult.Cancel)
            {
                // Cancelling from the loading window ends the process from this thread.
                CancelUpdate();
            }
        }

        //Show the update window
        //Open update window in different context thread to allow
        //winform to post and retrieve windows message queue
        private void OpenUpdateWindow()
        {
            updateWindow.StartPosition = FormStartPosition.CenterScreen;
            // Show before Run makes Visible true, so the result form is shown over this window.
            updateWindow.Show();
            updateWindow.Activate();
            //Open update window in different context thread to allow
            //winform to post and retrieve windows message queue
            Application.Run(updateWindow);
        }
        //End

        //Check the service existence
        private bool IsExistingService(string serviceName)
        {
            // The service name must match exactly, with the same case.
            return ServiceController.GetServices().Any(x=>x.ServiceName.Equals(serviceName));
        }

        //Start service
        private void StartService(string serviceName, int timeoutMilliseconds)
        {
            if (IsExistingService(serviceName))
            {
                ServiceController service = new ServiceController(serviceName);
                // The service is restarted only if StopService found it running, so a service that
                // was already stopped stays stopped.
                if (wmcoreFlag)
                {
                    try
                    {
                        TimeSpan timeout = TimeSpan.FromMilliseconds(timeoutMilliseconds);
                        service.Start();
                        // WaitForStatus throws when the 10000 ms timeout passes. The catch then
                        // only reports the failure.
                        service.WaitForStatus(ServiceControllerStatus.Running, timeout);
                    }
                    catch (Exception)
                    {
                        if(!isSilentMode)
                        {
                            MessageBoxGeneral messageBox = new MessageBoxGeneral(isAutoUserInterface, autoUserInterfaceTimeoutInSeconds);
                            messageBox.StartPosition = FormStartPosition.CenterScreen;
                            messageBox.SetMessage(Resources.LabelMBGeneralWMCoreFailedToStart);
                            messageBox.ShowDialog();
                        }
                    }
                }
            }//end if
        }//end StartService

        //Stop service
        private void StopService(string serviceName, int timeoutMilliseconds)
        {
            if (IsExistingService(serviceName))
            {
                ServiceController service = new ServiceController(serviceName);
                // Only a running service is stopped and flagged for restart.
                if (ServiceControllerStatus.Running == service.Status)
                {
                    wmcoreFlag = true;
                    try
                    {
                        TimeSpan timeout = TimeSpan.FromMilliseconds(timeoutMilliseconds);
                        service.Stop();
                        service.WaitForStatus(ServiceControllerStatus.Stopped, timeout);
                    }
                    catch (Exception)
                    {
                        // A failed stop is reported but does not stop the update.
                        if (!isSilentMode)
                        {
                            MessageBoxGeneral messageBox = new MessageBoxGeneral(isAutoUserInterface, autoUserInterfaceTimeoutInSeconds);
                            messageBox.StartPosition = FormStartPosition.CenterScreen;
                            messageBox.SetMessage(Resources.LabelMBGeneralWMCoreFailedToStop);
                            messageBox.ShowDialog();
                        }
                    }
                }
                else
                    wmcoreFlag = false;
            }//end if
        }//end StopService
        //End
        /***
         * Purpose: Show the result dialog
         * Shows the relevant message on the basis of the error code returned.
         **/
        private void ShowResultDialog(Result errorCode, bool isAutoUIMode, int timeout)
        {
            Form resultForm = null;
            switch (errorCode)
            {
                // Update is successfully and no error
                case Result.Success:
                    // Each result form receives the auto UI flag and timeout.
                    resultForm = new MessageBoxCompleted(isAutoUIMode, timeout);
                    break;
                // Operation is not supported because of wrong device support fw, product or manufacturer.
                case Result.GeneralErrorOperationNotSupported:
                case Result.UpdateInfoInvalidPackage:
                case Result.UpdateInfoNoUpdateAvailable:
                    // These codes share one dialog, which is given the numeric code.
                    resultForm = new MessageBoxNotSupported((int)errorCode, isAutoUIMode, timeout);
                    break;
                //Firmware is updated. Update is not needed.
                case Result.UpdateInfoNoUpdateNeeded:
                    resultForm = new MessageBoxNoUpdateNeeded(isAutoUIMode, timeout);
                    break;
                case Result.UpdateErrorUpdateFailed:
                default:
                    // Failed and every unlisted code, including Unknown, show the failure dialog
                    // with the log file name.
                    resultForm = new MessageBoxUpdateFailed((int)errorCode, logFilePathName, isAutoUIMode, timeout);
                    break;
            }
            //resultForm control the update window to show the result page
            if (updateWindow.Visible)
            {
                // The update window is visible only after an Updating event. Otherwise the result
                // is shown on its own.
                updateWindow.ShowResultForm(resultForm);
            }
            else
            {
                resultForm.StartPosition = FormStartPosition.CenterScreen;
                resultForm.ShowDialog();
            }

        }

        //Value of the last reported error code to use for printResult
        private Result errorCode = Result.GeneralErrorUnknown;

        //Object of the EcpManager.
        private EcpManager ecpManager;
        //Object of the load window.
        private Loading loadWindow;
        //Object of the update window.
        private UpdateWindow updateWindow;
        //Thread of the load window openning behavior
        private Thread threadLoadWindow;
        //Thread of the update window openning behaviour
        private Thread threadUpdateWindow;
        //Const for the dll names
        private const string ecpDllName = "ecp.dll";
        /// <summary>
        /// Relative names resolve against the current working directory.
        /// </summary>
        private const string ucDllName = "update_container.dll";
        //End
        private string currentConfigurationSet = String.Empty;
        private string targetConfigurationSet = String.Empty;

        //Booleans and flags for main flow control indicating printing option values.
        private bool printResultfile; //printResultfile option flag
        private bool isSilentMode; //silent mode option flag
        private bool isAutoUserInterface; //auto user interface option flag
        /// <summary>
        /// StopService sets this only when it found the service running, and StartService reads it.
        /// </summary>
        private bool wmcoreFlag; //WMCore suspend flag
        //String for the resultfile content and its name - these are only applicable if -setResultfile is used
        private string resultFile = String.Empty; //Result file content
        private string logFilePathName = String.Empty;
        private string resultFilePathName = String.Empty;
        /// <summary>
        /// The constructor always replaces this value.
        /// </summary>
        private int autoUserInterfaceTimeoutInSeconds = 15;
    }//End of UpdateController class
}
