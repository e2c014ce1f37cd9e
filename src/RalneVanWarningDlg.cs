/*
 * A warning form whose title, warning banner, message and button captions callers set through the
 * Set methods, replacing the designer's placeholder text. The Cancel button and Escape key end it
 * with DialogResult.Cancel.
 */
#pragma warning disable 1591

using System;
using System.Windows.Forms;

namespace RaltaLia.Instruments.RalneVan
{
    /// <summary>
    /// Class <c>RalneVanWarningDlg</c> This form is used to warn the user of a dangerous function call.
    /// </summary>
    public partial class RalneVanWarningDlg : Form 
    {
        public RalneVanWarningDlg() : base()
        {
            InitializeComponent();
        }

        public void SetMsg(string value)
        {
            this.labelMsg.Text = value;
        }

        public void SetTitle(string value)
        {
            this.Text = value;
        }

        public void SetWarning(string value)
        {
            this.labelWarning.Text = value;
        }

        public void SetOK(string value)
        {
            this.buttonOk.Text = value;
        }

        public void SetCancel(string value)
        {
            this.buttonCancel.Text = value;
        }

       
        private void OnOkButtonClick(object sender, EventArgs e)
        {
            // Setting OK before Close lets a ShowDialog caller read it; Enter also lands here, as
            // this button is the AcceptButton.
            this.DialogResult = DialogResult.OK ;
            this.Close();
        }

    }
}

#pragma warning restore 1591
