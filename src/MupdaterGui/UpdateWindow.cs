using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Threading;
using Calvalin.SOLDAFEN.MupdaterGui;
using Calvalin.SOLDAFEN.MupdaterGui.Properties;

/***
 * Purpose: To control update window behavior
 **/
namespace Calvalin.SOLDAFEN.MupdaterGui
{
    //Form class for the main window,used when launching the application

    public partial class UpdateWindow : Form
    {
        /// <summary>
        /// The bar runs from 0 to 100 in phases. Transferring reaches 39, installing reaches 59,
        /// rebooting reaches 99, and 100 comes only from FillUpProgressBar.
        /// </summary>
        public UpdateWindow()
        {
            InitializeComponent();
            this.Font = SystemFonts.MessageBoxFont;
            this.Text = Resources.LabelTitle;
            tbxWarning.Text = Resources.LabelUpdatingWarning;
            tbxUpdating.Text = Resources.LabelUpdatingUpdating;
            tbxUpdateStatus.Text = Resources.LabelUpdatingDownloading;
        }
        //Fill up progress bar do not need to wait for the response from call back function
        public void FillUpProgressBar(int progress)
        {
            //Fill up the progress bar from installing progress
            if (40 == progress)
            {
                //Fill up the progress bar from transferring progress
                if (progressBarUpdating.Value < 40)
                {
                    // This runs synchronously at 50 ms per step. From 0, reaching 39 takes about 2
                    // s.
                    FillProgressBarTransferringPhase();
                }
                //enter installing phase
                Thread thread = new Thread(new ThreadStart(FillProgressBarInstallationPhase));
                // The installing fill runs on its own thread at 2 s per step, so this call returns
                // at once. From 40, reaching 59 takes about 38 s. It does not keep the process alive.
                thread.IsBackground = true;
                thread.Start();
            }
            else if (60 == progress)
            {
                //enter rebooting phase
                Thread thread = new Thread(new ThreadStart(FillProgressBarRebootingPhase));
                // The rebooting fill steps every 2 s. From 60, reaching 99 takes about 78 s.
                thread.IsBackground = true;
                thread.Start();
            }
            else
            {
                // Other values are filled synchronously on the caller's thread at 50 ms per step.
                while (progressBarUpdating.Value < progress)
                {
                    StepProgressBar(progress);
                    Thread.Sleep(50);
                }
            }
            //wait to complete if progress is 100%
            if (100 == progress)
            {
                // The pause keeps a full bar visible before the result appears.
                Thread.Sleep(500);
            }
        }

        //Show installing message
        public void ShowInstallingMessage()
        {
            tbxUpdateStatus.Text = Resources.LabelUpdatingInstalling;
        }
        //Show rebooting message
        public void ShowRebootMessage()
        {
            tbxUpdateStatus.Text = Resources.LabelUpdatingRebooting;
        }
        //Set progress bar value
        public void SetProgressBar(int progress)
        {
            //Since the update downloading progress is smaller than application progress bar range
            //Downloading progress only takes 40% of application progress bar,transferring progress
            //takes 40%, installing progress takes 20% and rebooting progress takes 20% too
            int value = (int)(progress / 2.5);
            // Each 2.5 units of progress fill 1 unit of the bar. For example, 50 gives 20 and 247
            // gives 98. Values of 250 and above are ignored.
            if (value < 100)
            {
                // This can move the bar backwards, while the fill loops only raise it.
                progressBarUpdating.Value = value;
            }

        }
        //Filling up progress bar because of the delay which is caused by WM core
        private void FillProgressBarTransferringPhase()
        {
            while (progressBarUpdating.Value < 39)
            {
                StepProgressBar(39);
                Thread.Sleep(50);
            }
        }
        //Filling up progress bar because of the delay which is caused by WM core
        private void FillProgressBarInstallationPhase()
        {
            while (progressBarUpdating.Value < 59)
            {
                StepProgressBar(59);
                Thread.Sleep(2000);
            }
        }
        //Filling up progress bar because of the delay which is caused by WM core
        private void FillProgressBarRebootingPhase()
        {
            while (progressBarUpdating.Value < 99)
            {
                StepProgressBar(99);
                Thread.Sleep(2000);
            }
        }
        //Step the progress bar on the window's own thread, never past the limit, since the fill
        //loops run on other threads and may overlap
        private void StepProgressBar(int limit)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new MethodInvoker(delegate { StepProgressBar(limit); }));
            }
            else if (progressBarUpdating.Value < limit)
            {
                progressBarUpdating.Value += 1;
            }
        }

        //Disable the close button of the ecpwindow
        protected override void OnClosing(CancelEventArgs e)
        {
            //We force the updateWindow to never close. The calling updateController is reponsible for doing that instead.
            e.Cancel = true;
        }

        //Show the result window
        public void ShowResultForm(Form resultForm)
        {
            // The form is kept so that Activated can bring it to the front.
            childForm = resultForm;
            resultForm.StartPosition = FormStartPosition.CenterParent;
            // This blocks the calling thread until the result form closes.
            resultForm.ShowDialog();
            //When the message box closed, we hide ecpwindow which is the parent of messagebox
            //The window belongs to its own thread, so it is hidden there
            this.Invoke(new MethodInvoker(this.Hide));
        }
        /***
         * Used to display child form consistently
        ***/
        private void UpdateWindow_Activated(object sender, EventArgs e)
        {
            if (childForm != null)
                childForm.BringToFront();
        }
    }//End of UpdateWindow
}
