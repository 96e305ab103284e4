using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using watermarkit.Antivirus;
using watermarkit.ApplicationRequirement;
using watermarkit.Connection;
using watermarkit.Logs;
using watermarkit.Properties;

namespace watermarkit
{
    public partial class ActivationForm : Form
    {
        #region Declarations
        InternetConnectionAndWebRequest Internet_WebRequest = new InternetConnectionAndWebRequest();
        ApplicationActivation Application_Activation = new ApplicationActivation();
        public MainForm _MainForm;
        SQLiteProcess _SQLiteProcess = new SQLiteProcess();

        [System.Runtime.InteropServices.DllImport("user32.dll")]
        public static extern int SendMessage(IntPtr hWnd, int Msg, int wParam, int lParam);
        [System.Runtime.InteropServices.DllImport("user32.dll")]
        public static extern bool ReleaseCapture();

        public const int WM_NCLBUTTONDOWN = 0xA1;
        public const int HT_CAPTION = 0x2;

        #endregion

        #region "Form Events" 
        public ActivationForm()
        {
            InitializeComponent();
        }

        private void quitBtn_Click(object sender, EventArgs e)
        {
            try
            {
                System.Diagnostics.Process.GetCurrentProcess().Kill();
            }

            catch (Exception msd)
            {
                Console.WriteLine("ActivationForm-btnQuit_Click" + msd.Message);
                MessageBox.Show("ActivationForm-btnQuit_Click" + msd.Message);
            }
        }

        /// <summary>
        /// buyNowBtn_Click method calls when user clicks the buy now button
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buyNowBtn_Click(object sender, EventArgs e)
        {
            try
            {
                if (Internet_WebRequest.CheckInternet() == false)
                {
                    MessageBox.Show(this, "Please Check your internet connection and try again.", "Lansatia Watermark Creator", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                else
                {
                    System.Diagnostics.Process.Start(watermarkit.Connection.ExternalUrls.BuyNow);
                }
            }
            catch (Exception buy)
            {
                MessageBox.Show("ActivationForm-panel3_Click" + buy.Message);
                Console.WriteLine("ActivationForm-panel3_Click" + buy.Message);
            }
        }

        /// <summary>
        /// activateFull_Click method calls when user clicks the button. At first it gets all the user activation details and 
        /// the logged in system details by calling different method. After that it sends a get request to the WaterMark It activation server with all the details.
        /// We receive a response from the server. Dependign on the response it call the different methods and decide what to do.
        /// If the response code is 800 and 1000 then user is validate and the full version of WaterMark It is activated.
        /// Otherwise it gives an error message depending on the response code.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void activateFull_Click(object sender, EventArgs e)
        {
            //Gets the inserted license key 
            String strLicense = ReturnActivationKey();

            //gets the mac address of the systeam
            String strMacAddress = Internet_WebRequest.GetMacAddress();

            try
            {
                if (strLicense == string.Format("No Value"))
                {
                    MessageBox.Show(this, "Please enter a product key and try again.", "Lansatia Watermark Creator", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    ClearControls();
                    return;
                }

                if (strLicense == string.Format("Invalid Product Key"))
                {
                    MessageBox.Show(this, "Sorry, the product key that you have entered is not valid. Please try again.", "Lansatia Watermark Creator", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    ClearControls();
                    return;
                }

                Cursor.Current = Cursors.WaitCursor;

                //Checks if there is any internet connection
                if (Internet_WebRequest.CheckInternet() == true)
                {
                    _SQLiteProcess.InserIntoFull();

                    String strResponse = Application_Activation.GetWebRequest(string.Format(ExternalUrls.FullVersionRegister, strLicense, strMacAddress));

                    //Response code
                    int responseCode = Convert.ToInt32(Application_Activation.ReturnResponseText(strResponse)[0].ToString());

                    //Response message
                    String responseMessage = Application_Activation.ReturnResponseText(strResponse)[1].ToString();

                    //Response Day usage
                    String responseDays = Application_Activation.ReturnResponseText(strResponse)[2].ToString();

                    int getProductValidity = 0;

                    if (responseDays != "" && responseDays != null)
                        getProductValidity = Convert.ToInt32(responseDays);

                    ValidateKey(responseCode, responseMessage);

                    if (responseCode == 1000 || responseCode == 800)
                    {
                        if (getProductValidity > 0)
                        {
                            Settings.Default.ActDaysRemaining = getProductValidity;
                            Settings.Default.ActVersionType = "Full";
                            Settings.Default.IsFirstRun = false;
                            Settings.Default.ActActivationDate = DateTime.Now;
                            Settings.Default.ActExpiryDate = DateTime.Now.AddDays(getProductValidity);
                            Settings.Default.ActProductKey = strLicense;
                            Settings.Default.ActVersionPoint = 2;
                            Settings.Default.Save();

                            Application.Restart();
                            Application.Exit();

                        }
                        else
                        {
                            MessageBox.Show(this, "Your Product Validity has expired.", "Lansatia Watermark Creator", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        }
                    }
                }
                else
                {
                    MessageBox.Show(this, "Please connect to internet and try again.", "Lansatia Watermark Creator", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            catch (Exception ex)
            {
                ErrorLog.CreateLogFile("ActivationForm-btnActivateFullVersion_Click" + ex.Message);
            }
            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// ValidateKey method is to check the response code from the server and to show the error message according to the code.
        /// </summary>
        /// <param name="intResponseCode"></param>
        /// <param name="strResponseMessage"></param>
        public void ValidateKey(int intResponseCode, String strResponseMessage)
        {
            try
            {
                int intResp = Convert.ToInt32(intResponseCode);

                switch (intResp)
                {
                    case 300:
                        MessageBox.Show(this, strResponseMessage, "Lansatia Watermark Creator", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        break;
                    case 400:
                        MessageBox.Show(this, strResponseMessage, "Lansatia Watermark Creator", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        break;
                    case 500:
                        MessageBox.Show(this, strResponseMessage, "Lansatia Watermark Creator", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        break;
                    case 700:
                        MessageBox.Show(this, "Sorry, the product key that you have entered is not valid. Please try again.", "Lansatia Watermark Creator", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        break;
                    case 800:
                        MessageBox.Show(this, "Your product has been activated successfully.", "Lansatia Watermark Creator", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        break;
                    case 900:
                        MessageBox.Show(this, "Sorry, the product key that you have entered is not valid. Please try again.", "Lansatia Watermark Creator", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        break;
                    case 1000:
                        MessageBox.Show(this, "Your product has been activated successfully.", "Lansatia Watermark Creator", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        break;
                    case 2000:
                        MessageBox.Show(this, strResponseMessage, "Lansatia Watermark Creator", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        break;
                    case 3000:
                        MessageBox.Show(this, strResponseMessage, "Lansatia Watermark Creator", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        break;
                    default:
                        MessageBox.Show(this, strResponseMessage, "Lansatia Watermark Creator", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        break;
                }

            }
            catch (Exception valKey)
            {
                ErrorLog.CreateLogFile("ActivationForm-ValidateKey" + valKey.Message);
            }
        }

        /// <summary>
        /// ReturnActivationKey method returns the license key which is inserted by user.
        /// </summary>
        /// <returns></returns>
        public String ReturnActivationKey()
        {
            string returnResult = "";
            if (!string.IsNullOrEmpty(myTextBox1.Text) && !string.IsNullOrEmpty(myTextBox2.Text) && !string.IsNullOrEmpty(myTextBox3.Text) && !string.IsNullOrEmpty(myTextBox4.Text))
            {
                if (myTextBox1.Text.Length == 4 && myTextBox2.Text.Length == 4 && myTextBox3.Text.Length == 4 && myTextBox4.Text.Length == 4)
                {
                    returnResult = myTextBox1.Text + "-" + myTextBox2.Text + "-" + myTextBox3.Text + "-" + myTextBox4.Text;
                    return returnResult;
                }
                else
                {
                    return "Invalid Product Key";
                }
            }
            else
            {
                return "No Value";
            }
        }

        public void ClearControls()
        {
            myTextBox1.Text = "";
            myTextBox2.Text = "";
            myTextBox3.Text = "";
            myTextBox4.Text = "";
        }

        /// <summary>
        /// activateTrial_Click method calls when user clicks the button. This method works to activate the trial version of the software on first time use.
        /// At first it gets all the user activation details and 
        /// the logged in system details by calling different method. After that it sends a get request to the WaterMark It activation server with all the details.
        /// We receive a response from the server. Dependign on the response it call the different methods and decide what to do.
        /// Depending on the response it activates the trial version and shows the main form of the application.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void activateTrial_Click(object sender, EventArgs e)
        {
            try
            {
                int intTrialDaysRemaining = 0;

                switch (Settings.Default.ActVersionPoint)
                {
                    case 1:
                        intTrialDaysRemaining = Application_Activation.ReturnTrialVersionReaminingDays();
                        break;
                    case 2:
                        intTrialDaysRemaining = Application_Activation.ReturnFullVersionReaminingDays();
                        break;
                }
                if (intTrialDaysRemaining < 1)
                {
                    MessageBox.Show(this, "Your 7 days trial period has been expired. We recommend you to buy full version of Lansatia Watermark Creator.", "Lansatia Watermark Creator", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                else
                {
                    Cursor.Current = Cursors.WaitCursor;

                    if (Internet_WebRequest.CheckInternet() == true)
                    {
                        _SQLiteProcess.InsertIntoTrial();
                        try
                        {
                            String strMacAddress = Internet_WebRequest.GetMacAddress();
                            String strMaxTrialDays = " ";

                            String complete_url = string.Format(ExternalUrls.TrialDaysReamining, strMacAddress, strMaxTrialDays);

                            int getTrialDaysRemaining = Application_Activation.GetRemainingDays(complete_url);

                            Settings.Default.ActDaysRemaining = getTrialDaysRemaining;
                            Settings.Default.ActVersionType = "Trial";
                            Settings.Default.ActProductKey = "";
                            Settings.Default.ActActivationDate = DateTime.Now;
                            Settings.Default.ActExpiryDate = DateTime.Now.AddDays(getTrialDaysRemaining);
                            Settings.Default.ActVersionPoint = 1;
                            Settings.Default.Save();
                            this.Close();
                            MainForm _MainForm = new MainForm();
                            _MainForm.Show();
                            return;
                        }
                        catch (Exception ex)
                        {
                            ErrorLog.CreateLogFile(ex.Message);

                        }
                    }
                    else
                    {
                        MessageBox.Show(this, "Please connect to internet and try again.", "Lansatia Watermark Creator", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                }
            }
            catch (Exception acTrial)
            {
                ErrorLog.CreateLogFile("ActivationForm-btnActivateTrialVersion_Click" + acTrial.Message);
            }

            Cursor.Current = Cursors.Default;

        }
        #endregion

        private void activationclose_Click(object sender, EventArgs e)
        {
            try
            {
                this.Close();
            }
            catch (Exception exm)
            {
                ErrorLog.CreateLogFile("ActivationForm-BtnClose_Click" + exm.Message);
            }
        }

        private void instanceHasBeenClosed(object sender, FormClosedEventArgs e)
        {
            this._MainForm = null;
        }

        private void minimizeactivationfrom_Click(object sender, EventArgs e)
        {
            this.WindowState = FormWindowState.Minimized;
        }

        private void TxtLicense_Pasted(object sender, watermarkit.Controls.ClipboardEventArgs e)
        {
            try
            {
                if (e.ClipBoardText.Split('-').Count() == 4)
                {
                    myTextBox1.Text = e.ClipBoardText.Split('-')[0];
                    myTextBox2.Text = e.ClipBoardText.Split('-')[1];
                    myTextBox3.Text = e.ClipBoardText.Split('-')[2];
                    myTextBox4.Text = e.ClipBoardText.Split('-')[3];
                }
                else
                {
                    myTextBox1.Text = e.ClipBoardText.Substring(0, 4);
                    myTextBox2.Text = e.ClipBoardText.Substring(4, 4);
                    myTextBox3.Text = e.ClipBoardText.Substring(8, 4);
                    myTextBox4.Text = e.ClipBoardText.Substring(12, 4);

                }
            }
            catch (Exception exp)
            {
                ErrorLog.CreateLogFile("ActivationForm-TxtLicense_Pasted" + exp.Message);

            }
        }

        private void myTextBox1_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (e.KeyChar == 8)
                {
                    if (myTextBox1.Text.Length > 0)
                    {
                        myTextBox2.Select(myTextBox2.Text.Length, 0);
                    }

                }
                else
                {
                    e.KeyChar = Char.ToUpper(e.KeyChar);

                    if (myTextBox1.Text.Length > 3)
                    {
                        e.Handled = true;
                        myTextBox2.Focus();
                    }
                }

            }
            catch (Exception exp)
            {
                ErrorLog.CreateLogFile("ActivationForm-TxtLicense1_KeyPress" + exp.Message);

            }
        }

        private void myTextBox1_Pasted(object sender, watermarkit.Controls.ClipboardEventArgs e)
        {

        }

        private void myTextBox2_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (e.KeyChar == 8)
                {
                    if (myTextBox2.Text.Length > 0)
                    {
                        myTextBox2.Select(myTextBox2.Text.Length, 0);
                        if (myTextBox2.Text.Length == 1)
                            myTextBox1.Focus();


                    }

                }
                else
                {
                    e.KeyChar = Char.ToUpper(e.KeyChar);

                    if (myTextBox2.Text.Length > 3)
                    {
                        e.Handled = true;
                        myTextBox3.Focus();
                    }
                }
            }
            catch (Exception exp)
            {
                ErrorLog.CreateLogFile("ActivationForm-TxtLicense2_KeyPress" + exp.Message);

            }
        }

        private void myTextBox3_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (e.KeyChar == 8)
                {
                    if (myTextBox3.Text.Length > 0)
                    {
                        myTextBox3.Select(myTextBox3.Text.Length, 0);

                        if (myTextBox3.Text.Length == 1)
                            myTextBox2.Focus();


                    }

                }
                else
                {
                    e.KeyChar = Char.ToUpper(e.KeyChar);

                    if (myTextBox3.Text.Length > 3)
                    {
                        e.Handled = true;
                        myTextBox4.Focus();
                    }
                }
            }
            catch (Exception exp)
            {
                ErrorLog.CreateLogFile("ActivationForm-TxtLicense3_KeyPress" + exp.Message);

            }
        }

        private void myTextBox4_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (e.KeyChar == 8)
                {
                    if (myTextBox4.Text.Length > 0)
                    {
                        myTextBox4.Select(myTextBox4.Text.Length, 0);


                        if (myTextBox4.Text.Length == 1)
                            myTextBox3.Focus();


                    }

                }
                else
                {
                    e.KeyChar = Char.ToUpper(e.KeyChar);

                    if (myTextBox4.Text.Length > 3)
                    {
                        e.Handled = true;
                    }

                }
            }
            catch (Exception exp)
            {
                ErrorLog.CreateLogFile("ActivationForm-TxtLicense4_KeyPress" + exp.Message);

            }
        }

        private void myTextBox4_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                switch (e.KeyCode)
                {
                }
            }
            catch (Exception exp)
            {
                ErrorLog.CreateLogFile("ActivationForm-myTextBox4_KeyDown" + exp.Message);

            }
        }

        private void ActivationForm_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                ReleaseCapture();
                SendMessage(Handle, WM_NCLBUTTONDOWN, HT_CAPTION, 0);

            }
        }

        private void ActivationForm_FormClosing(object sender, FormClosingEventArgs e)
        {

        }
    }
}
