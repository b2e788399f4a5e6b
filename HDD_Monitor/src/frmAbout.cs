/*
 * Shows the product name and version taken from Application, then a licence line that showLicence
 * picks from the serial-key register. The Register button checks the typed key, stores it if
 * valid, and redraws that line in place.
 */
using System;
using System.Windows.Forms;

namespace HDD_Monitor
{
    /// <summary>
    /// The program's name, version and licence state, with a field to register a serial key.
    /// </summary>
    public partial class frmAbout : Form
    {
        public frmAbout()
        {
            InitializeComponent();
            lblProduct.Text = Application.ProductName;
            lblVersion.Text = "Version " + Application.ProductVersion;
            // Runs after InitializeComponent because it writes to lblLicence.
            showLicence();
        }

        private void showLicence()
        {
            // A valid key takes priority over any trial state, so the trial branch is reached only
            // when there is no key.
            if (swSerialKeyRegister.hasValidSerialKey())
            {
                lblLicence.Text = "Registered";
            }
            else if (swSerialKeyRegister.hasTrialPeriod())
            {
                // The gap between the limit and the elapsed value is divided by 10,000,000 before
                // formatting; for example, 864,000,000,000 becomes 86,400.
                long lDays = (swSerialKeyRegister.getTrialTimeLimit() - swSerialKeyRegister.getTrialPeriod()) / 10000000;
                lblLicence.Text = "Trial: " + swConvertMetric.TimeString(lDays) + " remaining";
            }
            else
            {
                lblLicence.Text = "Trial Expired";
            }
        }

        private void btnRegister_Click(object sender, EventArgs e)
        {
            if (txtKey.Text != "" && swSerialKeyRegister.isValidSerialKey(txtKey.Text))
            {
                swSerialKeyRegister.setSerialKey(txtKey.Text);
                MessageBox.Show("Serial Key successfully registered. Thank you for purchasing " + Application.ProductName + ".", "Program Registered");
                showLicence();
            }
            else
            {
                MessageBox.Show("This Serial Key is invalid, please try entering it again.", "Invalid Serial Key");
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
