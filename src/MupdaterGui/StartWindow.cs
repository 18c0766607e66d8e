/*
 * Before an interactive update, this form shows the upgrade path and waits for the user to choose.
 * The constructor replaces the designer's texts with the resource strings and sets the result to
 * Cancel. The caller then sets UpdateType, which picks the heading for a fresh or a resumed
 * update, and calls SetUpgradePath to fill the placeholders. When the form closes, its
 * DialogResult is OK only if the user pressed Proceed.
 */
using System;
using System.Windows.Forms;

namespace Calvalin.SOLDAFEN.MupdaterGui
{
    /// <summary>
    /// The interactive twin of AutoUIWindow: it shows the upgrade path and waits for the user,
    /// with no countdown.
    /// </summary>
    public partial class StartWindow : Form
    {
        /// <summary>
        /// The property is write-only: Init and Resume each pick a resource heading, and any other
        /// GuiEvent throws without touching the text.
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

        public StartWindow()
        {
            InitializeComponent();
            this.Font = System.Drawing.SystemFonts.MessageBoxFont;

            this.Text = Properties.Resources.LabelTitle;
            this.btnCancel.Text = Properties.Resources.LabelButtonCancel ;
            this.btnProceed.Text = Properties.Resources.LabelButtonProceed ;
            this.tbxWarningInfo.Text = Properties.Resources.LabelWarningInfo ;
            this.tbxWarningText.Text = Properties.Resources.LabelWarningText ;

            // Only Proceed sets OK; the close box, Esc or Cancel report Cancel.
            this.DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// Each version string must contain at least one '-', because the second dash-separated
        /// part is shown; for example "C5321-R1A-01" shows as "R1A". A string without a dash throws
        /// IndexOutOfRangeException. The placeholders are gone after the first call, so a second
        /// call leaves the text unchanged.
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
            // The result stays at the Cancel value set in the constructor, so closing here reports
            // Cancel.
            this.Close();
        }
    }
}
