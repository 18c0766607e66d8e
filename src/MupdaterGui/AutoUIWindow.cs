/*
 * Shows the confirmation dialog before a firmware update, which proceeds by itself after a
 * countdown. The constructor fills the localized texts and the starting seconds, and UpdateType
 * and SetUpgradePath fill the header. OnShown starts a one-second timer; its ticks count down and,
 * once the count is zero, run the Proceed handler. Only Proceed, whether clicked or timed out,
 * sets DialogResult to OK.
 */
using System;
using System.Windows.Forms;

namespace Calvalin.SOLDAFEN.MupdaterGui
{
    public partial class AutoUIWindow : Form
    {
        private const int TimerIntervalMs = 1000;
        /// <summary>
        /// Seconds left; counted down on every tick.
        /// </summary>
        private int timeOut;

        /// <summary>
        /// Write-only: Init and Resume each pick their own localized header, and any other value
        /// throws ArgumentOutOfRangeException.
        /// </summary>
        public Calvalin.SOLDAFEN.ECP.GuiEvent UpdateType
        {
            set
            {
                if(ECP.GuiEvent.Init == value)
                {
                    this.tbxUpdateType.Text = Properties.Resources.LabelInitResumeInit ;
                    return;
                }

                if(ECP.GuiEvent.Resume == value)
                {
                    tbxUpdateType.Text = Properties.Resources.LabelInitResumeResume ;
                    return;
                }
 
                throw new ArgumentOutOfRangeException("Update type must be \"Init\" or \"Resume\", but is \"" + value + "\".");
            }
        }

        public AutoUIWindow(int timeOut)
        {
            InitializeComponent();
            this.Font = System.Drawing.SystemFonts.MessageBoxFont;

            this.Text = Properties.Resources.LabelTitle;
            this.btnCancel.Text = Properties.Resources.LabelButtonCancel ;
            this.btnProceed.Text = Properties.Resources.LabelButtonProceed ;
            this.tbxWarningInfo.Text = Properties.Resources.LabelWarningInfo ;
            this.tbxWarningText.Text = Properties.Resources.LabelWarningText ;

            // Any close other than Proceed therefore reports Cancel.
            this.DialogResult = DialogResult.Cancel;

            // Fills <time> once; later ticks rewrite the digits through PrintTime.
            this.tbxTimerNotification.Text = Properties.Resources.LabelTimerText.Replace("<time>", timeOut.ToString()) ;
            this.timeOut = timeOut;

            proceedTimer.Interval = TimerIntervalMs;
        }

        /// <summary>
        /// Fills &lt;current&gt; and &lt;target&gt; with the second '-'-separated part of each
        /// version, e.g. "A-7-B" gives "7"; a version without '-' throws IndexOutOfRangeException.
        /// </summary>
        public void SetUpgradePath(String currentVersion, String targetVersion)
        {
            String tmpText = tbxUpgradePath.Text;
            String[] tmpCurrent = currentVersion.Split(new char[]{'-'});
            String[] tmpTarget = targetVersion.Split(new char[]{'-'});

            tmpText = tmpText.Replace("<current>", tmpCurrent[1]);
            tmpText = tmpText.Replace("<target>", tmpTarget[1]);
            tbxUpgradePath.Text = tmpText;
        }

        void ButtonProceed_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        void ButtonCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);

            this.proceedTimer.Start();
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            base.OnFormClosing(e);

            this.proceedTimer.Stop();
        }

        /// <summary>
        /// Starting from 2, the ticks show 1 and then 0, and the third tick proceeds, about
        /// timeOut+1 seconds after the dialog is shown.
        /// </summary>
        void proceedTimer_Tick(object sender, EventArgs e)
        {
            if (this.timeOut <= 0)
            {
                this.ButtonProceed_Click(sender, e);
            }

            this.PrintTime(--this.timeOut);
        }

        /// <summary>
        /// Replaces the number in the tbxTimerNotification text with the seconds left.
        /// </summary>
        /// <param name="timeOut">Number of seconds left to proceed. </param>
        private void PrintTime(int timeOut)
        {
            // Replaces every run of digits, so the notice must hold no other number.
            this.tbxTimerNotification.Text = System.Text.RegularExpressions.Regex.Replace(this.tbxTimerNotification.Text, @"\d+", timeOut.ToString() );

        }
    }
}
