/*
 * Shows the "update completed" box, which in auto UI mode closes itself after a set number of
 * seconds. Only the auto-mode constructor builds the timer. OnShown starts it and closing stops
 * it, and its tick runs the same handler as OK.
 */
using System;
using System.Windows.Forms;

namespace Calvalin.SOLDAFEN.MupdaterGui 
{
    public partial class MessageBoxCompleted : Form
    {
        //Timer autoUI mode, it will close message box after timeout
        private Timer timer; 

        /// <summary>
        /// Without auto mode no timer exists, so the box waits for OK.
        /// </summary>
        public MessageBoxCompleted()
        {
            InitializeComponent();
            this.Font = System.Drawing.SystemFonts.MessageBoxFont;

            this.Text = Properties.Resources.LabelTitle;
            this.tbxUpdateCompleted.Text = Properties.Resources.LabelMBUpdateCompleted;
            this.btnOk.Text = Properties.Resources.LabelButtonOk;
        }

        /// <summary>
        /// timeout is in seconds, e.g. 5 gives 5000 ms; it must be at least 1, since a Forms Timer
        /// rejects an interval below 1.
        /// </summary>
        public MessageBoxCompleted(Boolean isAutoUIMode, int timeout):this()
        {
            if (isAutoUIMode)
            {
                timer = new Timer();
                timer.Interval = timeout*1000;
                timer.Tick += ButtonOk_Click;
            }
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);

            if (timer != null)
            {
                timer.Start();
            }
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            base.OnFormClosed(e);

            // However the box is closed, the timer stops with it.
            if (timer != null)
            {
                timer.Stop();
            }
        }

        /// <summary>
        /// Serves both the OK click and the auto-mode tick; the timer is stopped before closing so
        /// no further tick follows.
        /// </summary>
        void ButtonOk_Click(object sender, EventArgs e)
        {
            if (timer != null)
            {
                timer.Stop();
            }
            
            this.Close();
        }
    }
}
