/*
 * Wraps the designer-built dialog with setters for its title, message, button and checkbox texts,
 * and a getter for the skip-warm-up box. OK closes with DialogResult.OK. Cancel returns
 * DialogResult.Cancel through the button's designer setting.
 */
using System;
using System.Windows.Forms;

namespace RaltaLia.Instruments.RalneVan
{
    public partial class RalneVanFrictionDlg : Form
    {
        public RalneVanFrictionDlg()
        {
            InitializeComponent();

            // Starts unchecked whatever the designer state, so every new dialog begins with
            // warm-up not skipped.
            checkBoxSkipWarmUp.Checked = false;
        }

        public void SetCheckBoxText(String value)
        {
            checkBoxSkipWarmUp.Text = value;
        }

        public void SetMsg(String value)
        {
            labelMsg.Text = value;
        }

        public void SetTitle(String value)
        {
            this.Text = value;
        }

        public void SetOK(String value)
        {
            buttonOk.Text = value;
        }

        public void SetCancel(String value)
        {
            buttonCancel.Text = value;
        }

        public Boolean GetCheckBoxSkipWarmUp()
        {
            return checkBoxSkipWarmUp.Checked;
        }

        private void OnOkButtonClick(object sender, EventArgs e)
        {
            // This value is what ShowDialog returns to the caller.
            DialogResult = DialogResult.OK;
            Close();
        }
    }
}
