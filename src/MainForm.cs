using System;
using System.Windows.Forms;
using watermarkit.Logs;
using watermarkit.Properties;

namespace watermarkit
{
    /// <summary>
    /// The main window; while the product is not activated it opens the activation window over
    /// itself and closes when that window closes with the product still not activated.
    /// </summary>
    public partial class MainForm : Form
    {
        public MainForm()
        {
            InitializeComponent();
        }

        private static bool IsActivated()
        {
            return Settings.Default.ActExpiryDate > DateTime.Now;
        }

        private void MainForm_Shown(object sender, EventArgs e)
        {
            try
            {
                if (!IsActivated())
                {
                    using (ActivationForm objActivationForm = new ActivationForm())
                    {
                        objActivationForm._MainForm = this;
                        objActivationForm.ShowDialog(this);
                    }
                }
            }
            catch (Exception ex)
            {
                ErrorLog.CreateLogFile("MainForm-MainForm_Shown" + ex.Message);
            }
            if (!IsActivated())
                this.Close();
        }
    }
}
