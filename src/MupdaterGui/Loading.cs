using System.Windows.Forms;

namespace Calvalin.SOLDAFEN.MupdaterGui
{
    public partial class Loading : Form
    {
        public Loading()
        {
            InitializeComponent();
            this.Font = System.Drawing.SystemFonts.MessageBoxFont;

            this.Text = Properties.Resources.LabelTitle;
            this.tbxLoading.Text = Properties.Resources.LabelLoading;

            this.DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// On a form shown with ShowDialog, setting DialogResult also closes it; until then it
        /// reports Cancel.
        /// </summary>
        public void AllowClosing()
        {
            this.DialogResult = DialogResult.OK;
        }

        //Do not activate window. This to not interfere with button loops
        //meaning autoUI or MessageBox
        protected override bool ShowWithoutActivation
        {
            get{ return true; }
        }
    }
}
