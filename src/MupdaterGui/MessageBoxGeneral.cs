/*
 * Shows a message box with caller-set text and an OK button, which in auto UI mode closes itself
 * after a set number of seconds. The auto-mode constructor builds the timer, OnShown starts it and
 * closing stops it. A tick takes the same path as OK, so either way the result is OK.
 */
using System;
using System.Windows.Forms;

namespace Calvalin.SOLDAFEN.MupdaterGui
{
    public partial class MessageBoxGeneral : Form
    {
        //timer for autoUI mode, it will close message box after timeout
        private Timer timer;
        
        public MessageBoxGeneral()
        {
            InitializeComponent();

            this.Font = System.Drawing.SystemFonts.MessageBoxFont;

            this.Text = Properties.Resources.LabelTitle;
            this.btnOk.Text = Properties.Resources.LabelButtonOk;
        }

        public MessageBoxGeneral(Boolean isAutoUIMode, int timeout): this() 
        {
            if (isAutoUIMode)
            {
                timer = new Timer();
                // Converts seconds to milliseconds, e.g. 3 gives 3000; timeout must be at least 1,
                // as a Forms Timer rejects an interval below 1.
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

        public void SetMessage(string message)
        {
            this.tbxGeneralMessage.Text = message;
        }

        void ButtonOk_Click(object sender, EventArgs e)
        {
            if (timer != null)
            {
                timer.Stop();
            }

            // Set explicitly so that a timed close also reports OK.
            this.DialogResult = DialogResult.OK;
            this.Close();
        }
    }
}
