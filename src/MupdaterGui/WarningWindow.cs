using System;
using System.Drawing;
using System.Windows.Forms;
using Calvalin.SOLDAFEN.MupdaterGui.Properties;

/***
 * Purpose: To control warning window behavior
 **/
namespace Calvalin.SOLDAFEN.MupdaterGui
{
    //Form class for the warning shown before the update starts
    public partial class WarningWindow : Form
    {
        /// <summary>
        /// The dialog result is OK only through the OK button. Any other way of closing leaves
        /// Cancel, and the controller treats Cancel as a cancelled update.
        /// </summary>
        public WarningWindow()
        {
            InitializeComponent();
            this.Font = SystemFonts.MessageBoxFont;
            this.Text = Resources.LabelTitle;
            ButtonCancel.Text = Resources.LabelButtonCancel;
            ButtonOk.Text = Resources.LabelButtonOk;
            tbxWarningInfo.Text = Resources.LabelWarningInfo;
            tbxWarningText.Text = Resources.LabelWarningText;
            tbxWarningContinue.Text = Resources.LabelWarningContinue;
            //Closing the window in any other way counts as a cancel
            DialogResult = DialogResult.Cancel;
        }

        //User agreed to start the update
        private void ButtonOk_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.OK;
            Close();
        }

        //User declined the update
        private void ButtonCancel_Click(object sender, EventArgs e)
        {
            // Cancel is already the dialog result.
            Close();
        }
    }//End of WarningWindow
}
