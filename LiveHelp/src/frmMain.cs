/*
 * Runs a borderless, single-instance help window with two modes: pick an issue to open a chat
 * page, or enter a session key to join a remote session. The hidden label JOINFLAG holds the mode
 * ("1" join, "2" connect); click handlers set it and swap images, and hover handlers read it. On
 * load the form reads an account id from the local-machine registry, creates or upgrades it
 * through ServiceConsumer, and writes it back. Controls are hidden partly by parking them outside
 * the 734-pixel-wide client area set on load. WB's events use the Connect field to tell which
 * button started a navigation.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Net;
using System.Net.Security;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Net.Mail;
using System.Security.Cryptography.X509Certificates;
using LiveHelp.Properties;
using System.Threading;
using Microsoft.Win32;


namespace LiveHelp
{
    public partial class frmMain : Form
    {
        /// <summary>
        /// Win32 message and hit-test values. Sending a left-button-down on the caption makes
        /// Windows start a window move, which is how this borderless form is dragged.
        /// </summary>
        public const int WM_NCLBUTTONDOWN = 0xA1;
        public const int HT_CAPTION = 0x2;
        /// <summary>
        /// Name of the system-wide mutex that allows only one running instance. The constructor
        /// checks it before building any controls.
        /// </summary>
        string appname = "LiveHelpMutex";
        [DllImport("user32.dll")]
        public static extern int SendMessage(IntPtr hWnd, int Msg, int wParam,
           int lParam);
        [DllImport("user32.dll")]
        public static extern bool ReleaseCapture();
        /// <summary>
        /// Upper-cased body HTML of the last page loaded for a join. WB_DocumentCompleted searches
        /// it for known phrases.
        /// </summary>
        public string ResponseHtml = "";
        public string ErrorMessage;
        private frmHelpPage helpPage = new frmHelpPage();
        private frmClickHere clickHere = new frmClickHere();
        /// <summary>
        /// Set to "Join" or "Connect" by the two action buttons. WB_DocumentCompleted inspects the
        /// page only when it is "Join".
        /// </summary>
        public string Connect = String.Empty;
        /// <summary>
        /// Filled from the registry by ReadRegKeyValue, or by the service when a temporary account
        /// is created. Empty means no account yet.
        /// </summary>
        private string AccountId = String.Empty;
        private string SRCKey = String.Empty;
        /// <summary>
        /// "YES" marks the stored account as temporary, and frmMain_Load then asks the service
        /// whether it has become permanent.
        /// </summary>
        private string isTempAC = String.Empty;
        private readonly string Windows32 = "32";
        private readonly string Windows64 = "64";
        private readonly string RegPath32Bit = @"SOFTWARE\selriTec\pelroTra";
        /// <summary>
        /// Key path for the 64-bit case, under the Wow6432Node branch. The path is picked by
        /// comparing OSbit to Windows32 or Windows64.
        /// </summary>
        private readonly string RegPath64Bit = @"SOFTWARE\Wow6432Node\selriTec\pelroTra";
        /// <summary>
        /// Holds "32", "64", or empty when getOSBitInfo fails. An empty value matches neither path,
        /// so registry reads and writes then do nothing.
        /// </summary>
        static string OSbit = String.Empty;
        private Mutex mutex;


        public frmMain()
        {
            try
            {
                // If another instance already created the mutex, opening it succeeds and this
                // process exits at once. When none exists, OpenExisting throws and the catch
                // creates the mutex with this instance as owner.
                mutex = Mutex.OpenExisting(appname);
                Environment.Exit(0);
            }
            catch (Exception)
            {
                mutex = new Mutex(true, appname);
            }
            InitializeComponent();
        }

        /// <summary>
        /// A left-button press on the form background releases mouse capture and hands the press to
        /// Windows as a caption click, so the user can drag the window. The three handlers below do
        /// the same for the picture boxes that cover most of the form.
        /// </summary>
        private void frmMain_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                ReleaseCapture();
                SendMessage(Handle, WM_NCLBUTTONDOWN, HT_CAPTION, 0);

            }
        }

        private void RightWorkarea_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                ReleaseCapture();
                SendMessage(Handle, WM_NCLBUTTONDOWN, HT_CAPTION, 0);

            }
        }

        private void LeftWorkareaTop_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                ReleaseCapture();
                SendMessage(Handle, WM_NCLBUTTONDOWN, HT_CAPTION, 0);

            }
        }

        private void LeftWorkareaBottom_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                ReleaseCapture();
                SendMessage(Handle, WM_NCLBUTTONDOWN, HT_CAPTION, 0);

            }
        }
        /// <summary>
        /// Close and minimize swap to hover images on enter and restore the normal image on leave.
        /// </summary>
        private void btnClose_MouseEnter(object sender, EventArgs e)
        {
            btnClose.BackgroundImage = Resources.CloseHover;
            btnClose.Cursor = Cursors.Hand;
        }

        private void btnClose_MouseLeave(object sender, EventArgs e)
        {
            btnClose.BackgroundImage = Resources.Close;
        }

        private void btnMinimize_MouseEnter(object sender, EventArgs e)
        {
            btnMinimize.BackgroundImage = Resources.MinimizeHover;
            btnMinimize.Cursor = Cursors.Hand;
        }

        private void btnMinimize_MouseLeave(object sender, EventArgs e)
        {
            btnMinimize.BackgroundImage = Resources.Minimize;
        }

        private void btnMinimize_Click(object sender, EventArgs e)
        {
            WindowState = FormWindowState.Minimized;
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            Application.Exit();
        }

        /// <summary>
        /// In mode "2" (connect) the join button is the unselected one, so only then does it show a
        /// hover image. In mode "1" it is the selected button and keeps its image.
        /// </summary>
        private void btnJoinRemote_MouseEnter(object sender, EventArgs e)
        {
            btnJoinRemote.Cursor = Cursors.Hand;
            switch (JOINFLAG.Text)
            {
                case "1":
                    break;
                case "2":
                    btnJoinRemote.BackgroundImage = Resources.btnJoinRemoteHover;
                    break;


            }
        }

        private void btnJoinRemote_MouseLeave(object sender, EventArgs e)
        {
            btnJoinRemote.Cursor = Cursors.Arrow;
            switch (JOINFLAG.Text)
            {
                case "1":
                    break;
                case "2":
                    btnJoinRemote.BackgroundImage = Resources.btnJoinRemote;
                    break;


            }
        }

        /// <summary>
        /// Mirror of the join hover logic: the connect button reacts to hover only in mode "1",
        /// when join is selected.
        /// </summary>
        private void btnConnectRemote_MouseEnter(object sender, EventArgs e)
        {
            btnConnectRemote.Cursor = Cursors.Hand;
            switch (JOINFLAG.Text)
            {
                case "1":
                    btnConnectRemote.BackgroundImage = Resources.btnConnectRemoteHover;
                    break;
                case "2":
                    break;
            }
        }

        private void btnConnectRemote_MouseLeave(object sender, EventArgs e)
        {
            btnConnectRemote.Cursor = Cursors.Arrow;
            switch (JOINFLAG.Text)
            {
                case "1":
                    btnConnectRemote.BackgroundImage = Resources.btnConnectRemote;
                    break;
                case "2":
                    break;
            }
        }

        /// <summary>
        /// Requires a non-blank key. The trimmed key is URL-escaped into the redirector address, so
        /// " 12 34 " becomes "12%2034". The join button stays disabled until WB_Navigated, or a
        /// wrong-key page seen by WB_DocumentCompleted, enables it again.
        /// </summary>
        private void btnJoin_Click(object sender, EventArgs e)
        {
            Connect = "Join";
            int i = 0;
            string Url = "";

            i = txtSessionKey.Text.Trim().Length;

            try
            {
                if (i == 0)
                {
                    MessageBox.Show("Please enter session key!", "selriTec LiveHelp");
                }
                else
                {
                    Url = "http://services.example/remotetoolredirector/index.aspx?sessionkey=SESSIONKEY";
                    Url = Url.Replace("SESSIONKEY", Uri.EscapeDataString(txtSessionKey.Text.Trim()));
                    btnJoin.Enabled = false;
                    // WB starts at x=756, outside the 734-pixel client area, so moving it to
                    // (200,100) brings it inside the form. It stays hidden until a page is
                    // recognized.
                    WB.Location = new Point(200, 100);
                    // The page loads in WB itself, so its events reach the handlers below.
                    WB.Navigate(Url);
                }
            }
            catch (Exception)
            {
                MessageBox.Show("Some error occurred!", "selriTec LiveHelp");
            }
        }
        private void btnConnect_Click(object sender, EventArgs e)
        {

            // Set before navigating, so WB_DocumentCompleted skips its join checks for this
            // request.
            Connect = "Connect";
            string Url = "";
            string choice = drpIssues.SelectedText.Trim();

            try
            {
                // SelectedIndex is -1 with no selection and 0 for the first entry, so both count
                // as not chosen. The list keeps the order the items are added in, so index 0 is
                // the "--Select--" prompt.
                if (drpIssues.SelectedIndex <= 0)
                {
                    MessageBox.Show("Please Select an Issue!", "selriTec LiveHelp");
                }
                else
                {
                    // The chosen issue is not part of this address. It carries SRCKey and
                    // AccountId as loaded in frmMain_Load.
                    Url = "https://services.example/iyogichat/chat.aspx?tid=100&customer_name=CHANGEME&customer_company=DOWNLOAD.COM&customer_desc=" + SRCKey + "&customer_phone=1234567890&customer_email=CHANGEME@" + AccountId + ".com&customer_account=" + AccountId;
                    WB.Location = new Point(200, 100);
                    // Passing true opens the page in a new browser window rather than inside WB.
                    WB.Navigate(Url, true);

                }
            }
            catch (Exception)
            {
                MessageBox.Show("Some error occurred!", "selriTec LiveHelp");
            }

        }

        private void WB_Navigated(object sender, WebBrowserNavigatedEventArgs e)
        {
            // A page whose path is just "/" ends a join attempt: the join button becomes usable
            // again and the browser is hidden.
            if (e.Url.AbsolutePath == "/")
            {
                btnJoin.Enabled = true;
                WB.Visible = false;

            }
        }

        private void WB_DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
        {

            // Only join navigations are judged. Checks run in order and the first match wins:
            // three phrases mean the key was rejected, two mean a support prompt to show in WB,
            // and any other page leaves WB hidden and shows the instructions link.
            if (Connect == "Join")
            {

                HtmlDocument doc = this.WB.Document;
                ResponseHtml = doc.Body.OuterHtml;

                // Upper-casing lets the checks below match whatever letter case the page uses,
                // which is why each phrase is written in capitals.
                ResponseHtml = ResponseHtml.ToUpper();

                if (ResponseHtml.Contains("ENTER SESSION CODE"))
                {
                    System.Windows.Forms.MessageBox.Show("Incorrect session code!", "selriTec LiveHelp");
                    btnJoin.Enabled = true;
                    return;
                }

                if (ResponseHtml.Contains("THE SESSION KEY"))
                {
                    System.Windows.Forms.MessageBox.Show("Incorrect session code!", "selriTec LiveHelp");
                    btnJoin.Enabled = true;
                    return;
                }

                if (ResponseHtml.Contains("ENTER YOUR 6-DIGIT CODE:"))
                {
                    System.Windows.Forms.MessageBox.Show("Incorrect session code!", "selriTec LiveHelp");
                    btnJoin.Enabled = true;
                    return;
                }

                if (ResponseHtml.Contains("A REPRESENTATIVE FROM THIS WEBSITE"))
                {
                    btnInstructions.Visible = false;
                    WB.Visible = true;
                    return;
                }
                if (ResponseHtml.Contains("WOULD YOU LIKE TO START A SUPPORT SESSION"))
                {
                    btnInstructions.Visible = false;
                    WB.Visible = true;
                    return;
                }

                btnInstructions.Visible = true;
                WB.Visible = false;
            }
        }

        private void btnHelp_MouseHover(object sender, EventArgs e)
        {
            ShowHelp();
        }

        private void btnHelp_MouseLeave(object sender, EventArgs e)
        {
            helpPage.Hide();
        }

        private void btnInstructions_MouseHover(object sender, EventArgs e)
        {
            // Places the hint form just right of the instructions link, at its height, in screen
            // coordinates. For example, a form at (589,334) gives top 334+195=529 and left
            // 589+262+191=1042.
            clickHere.Top = this.Top + btnInstructions.Top;
            clickHere.Left = this.Left + btnInstructions.Left + btnInstructions.Width;
            clickHere.Show();
        }

        private void btnInstructions_MouseLeave(object sender, EventArgs e)
        {
            btnInstructions.Cursor = Cursors.Default;
            clickHere.Hide();
        }

        /// <summary>
        /// Switches to join mode. It shows the key box, moves the join button from its parked spot
        /// to (604,154), and parks the connect button at (805,5). Images and JOINFLAG change only
        /// when leaving mode "2", so a repeated click changes nothing more.
        /// </summary>
        private void btnJoinRemote_Click(object sender, EventArgs e)
        {
            txtSessionKey.Enabled = true;
            txtSessionKey.Visible = true;
            txtSessionKey.Focus();

            btnJoin.Enabled = true;
            btnJoin.Location = new System.Drawing.Point(604, 154);

            btnConnect.Enabled = false;
            btnConnect.Location = new System.Drawing.Point(805, 5);

            drpIssues.Enabled = false;
            drpIssues.Visible = false;



            switch (JOINFLAG.Text)
            {
                case "1":
                    break;
                case "2":
                    RightWorkarea.BackgroundImage = Resources.JoinaRemoteTechSupportSession;
                    btnConnectRemote.BackgroundImage = Resources.OldConnectToiYogi;
                    JOINFLAG.Text = "1";
                    break;

            }
        }

        /// <summary>
        /// Switches to connect mode, the reverse of btnJoinRemote_Click. The issue list and connect
        /// button take the shared spot at (604,154), and the join button is parked at (745,5),
        /// outside the visible area.
        /// </summary>
        private void btnConnectRemote_Click(object sender, EventArgs e)
        {
            txtSessionKey.Enabled = false;
            txtSessionKey.Visible = false;

            btnJoin.Enabled = false;
            btnJoin.Location = new System.Drawing.Point(745, 5);

            btnConnect.Enabled = true;
            btnConnect.Location = new System.Drawing.Point(604, 154);

            drpIssues.Enabled = true;
            drpIssues.Visible = true;

            drpIssues.Focus();

            switch (JOINFLAG.Text)
            {
                case "1":
                    RightWorkarea.BackgroundImage = Resources.Start_a_RmoteTechSupportSession;
                    btnJoinRemote.BackgroundImage = Resources.oldJoinRemoteSession;
                    JOINFLAG.Text = "2";

                    break;
                case "2":
                    break;
            }

        }

        /// <summary>
        /// Accepts a server certificate only when the platform reported no SSL policy errors.
        /// frmMain_Load installs it process-wide through ServicePointManager.
        /// </summary>
        private bool ValidateCertificate(object sender, X509Certificate certificate, X509Chain chain, SslPolicyErrors sslPolicyErrors)
        {
            return sslPolicyErrors == SslPolicyErrors.None;
        }

        

        /// <summary>
        /// The registry must be read before deciding whether to create a temporary account or check
        /// for a permanent one. The UI setup after that puts the form into connect mode.
        /// </summary>
        private void frmMain_Load(object sender, EventArgs e)
        {
            System.Net.ServicePointManager.ServerCertificateValidationCallback = ValidateCertificate;

            OSbit = getOSBitInfo();
            ReadRegKeyValue(OSbit);

            if (string.IsNullOrEmpty(AccountId))
            {
                // No stored id, so a temporary account is created, marked "YES", and both values
                // are saved.
                isTempAC = "YES";
                CreateTempAccount();
                WriteRegKeyValue(OSbit);
            }
            else if (!string.IsNullOrEmpty(AccountId) && isTempAC == "YES")
            {
                // isTempAC changes in memory first, but reaches the registry only when the service
                // returns an id of at least 8 characters, which then replaces the stored one.
                isTempAC = "NO";

                ServiceConsumer svcCon = new ServiceConsumer();
                string RegAccountId = svcCon.CheckIsPermanentAccount(AccountId);

                if (!string.IsNullOrEmpty(RegAccountId) && RegAccountId.Length >= 8)
                {
                    AccountId = RegAccountId;
                    WriteRegKeyValue(OSbit);
                }
            }
           
            // Showing and hiding each helper form once creates its window before the first hover
            // needs it.
            clickHere.Show();
            clickHere.Hide();
            helpPage.Show();
            helpPage.Hide();
            int screenWidth, screenHeight, left, top;
            screenWidth = SystemInformation.PrimaryMonitorSize.Width;
            screenHeight = SystemInformation.PrimaryMonitorSize.Height;
            // Centers a 741x412 layout on the primary monitor. On 1920x1080 this gives left
            // (1920-741)/2 = 589 and top (1080-412)/2 = 334.
            left = (screenWidth - 741) / 2;
            top = (screenHeight - 412) / 2;
            this.Location = new System.Drawing.Point(left, top);
            // Shrinks the client area from the designer's 1140x460, so controls placed beyond
            // x=734, such as WB, textBox1 and JOINFLAG, fall outside the visible form.
            this.ClientSize = new System.Drawing.Size(734, 405);
            btnConnectRemote.BackgroundImage = Resources.btnConnectRemoteHover;
            RightWorkarea.BackgroundImage = Resources.Start_a_RmoteTechSupportSession;
            JOINFLAG.Text = "2";
            WB.Visible = false;
            drpIssues.Items.Add("--Select--");
            drpIssues.Items.Add("Operating System Issue");
            drpIssues.Items.Add("Email Issue");
            drpIssues.Items.Add("Software Issue");
            drpIssues.Items.Add("Internet Issue");
            drpIssues.Items.Add("Slow Internet Connection");
            drpIssues.Items.Add("Slow Computer Problem");
            drpIssues.Items.Add("Other Issue");
            drpIssues.Items.Add("Hardware Issue");
            drpIssues.Items.Add("Blue Screen");
            drpIssues.Items.Add("Blank Desktop");
            drpIssues.Visible = true;
            // Index 0 is the prompt entry, which btnConnect_Click rejects.
            drpIssues.SelectedIndex = 0;

            txtSessionKey.Enabled = false;
            txtSessionKey.Visible = false;

            // The form starts in connect mode: the join button is parked off the visible area and
            // the connect button sits in the shared spot.
            btnJoin.Location = new System.Drawing.Point(805, 5);

            btnConnect.Location = new System.Drawing.Point(604, 154);

        }

        private void CreateTempAccount()
        {
            ServiceConsumer svcCon = new ServiceConsumer();
            // Stores whatever id the service returns. If it is empty, that empty id is written,
            // and the next start takes the create path again.
            AccountId = svcCon.CreateTempAccount("liveuser", "YOUR_SERVICE_PASSWORD", "YOUR_SERVICE_KEY", SRCKey);
        }

        private string getOSBitInfo()
        {
            try
            {
                string osArc = Environment.GetEnvironmentVariable("PROCESSOR_ARCHITECTURE");
                // Compares the first three characters of PROCESSOR_ARCHITECTURE to "x86", ignoring
                // case. "x86" or a missing value gives "32", while "AMD64" or "ARM64" gives "64".
                return string.IsNullOrEmpty(osArc) || String.Compare(osArc, 0, "x86", 0, 3, true) == 0 ? Windows32 : Windows64;
            }
            catch (Exception)
            {
                return string.Empty;
            }
        }

        private string ReadRegKeyValue(string OSbit)
        {
            // Cleared first, so if the key cannot be opened, OSbit matches neither path, or
            // reading throws before the assignment, the caller sees an empty id. A value absent
            // from an open key leaves its field null. The returned id is the same as the field.
            AccountId = string.Empty;

            try
            {
                RegistryKey localMachine = Registry.LocalMachine;
                RegistryKey registryKey = null;
                if (OSbit == Windows32)
                {
                    registryKey = localMachine.OpenSubKey(RegPath32Bit);
                }
                else if (OSbit == Windows64)
                {
                    registryKey = localMachine.OpenSubKey(RegPath64Bit);
                }

                if (null != registryKey)
                {
                    AccountId = (string)(registryKey.GetValue("AccountId"));
                    isTempAC = (string)(registryKey.GetValue("isTempAC"));
                    SRCKey = (string)(registryKey.GetValue("SRCKey"));
                    registryKey.Close();
                }
                else
                {
                    return AccountId;
                }
            }
            catch (Exception)
            {
                return AccountId;
            }
            return AccountId;
        }

        /// <summary>
        /// CreateSubKey opens the key or creates it. Any failure, including an OSbit that picks no
        /// path, ends the call with nothing written and no message.
        /// </summary>
        private void WriteRegKeyValue(string OSbit)
        {
            try
            {
                RegistryKey localMachine = Registry.LocalMachine;
                RegistryKey registryKey = null;
                if (OSbit == Windows32)
                {
                    registryKey = localMachine.CreateSubKey(RegPath32Bit);
                }
                else if (OSbit == Windows64)
                {
                    registryKey = localMachine.CreateSubKey(RegPath64Bit);
                }
                // The same value names that ReadRegKeyValue reads. SRCKey is only read, never
                // written.
                registryKey.SetValue("AccountId", AccountId);
                registryKey.SetValue("isTempAC", isTempAC);
                registryKey.Close();
            }
            catch (Exception)
            {
                return;
            }
        }

        /// <summary>
        /// Positions the help form beside the "?" button in screen coordinates. For example, a form
        /// at (589,334) and a button at (654,82) with width 28 give top 416 and left 1271.
        /// </summary>
        private void ShowHelp()
        {
            helpPage.Top = this.Top + btnHelp.Top;
            helpPage.Left = this.Left + btnHelp.Left + btnHelp.Width;
            helpPage.Show();
        }
    }
}
