using System;
using System.Drawing;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows.Forms;
using LiveHelp;
using Microsoft.Win32;
using Xunit;

// The LiveHelp tests set the process-wide proxy, so no test runs beside them.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    /// <summary>
    /// A scratch registry and trust store, and the account service stand-in reached as through
    /// http_proxy; it answers over TLS alone.
    /// </summary>
    public class LiveHelpFixture : IDisposable
    {
        /// <summary>
        /// This is the proxy listener that Start returns. Stopping it makes its accept loop end
        /// with a SocketException.
        /// </summary>
        private readonly TcpListener service;
        /// <summary>
        /// This is read before the constructor replaces the default proxy, so Dispose can restore
        /// the process-wide setting.
        /// </summary>
        private readonly IWebProxy proxy = WebRequest.DefaultWebProxy;

        public LiveHelpFixture()
        {
            // Each variable gets a new GUID-named temp directory, so registry writes and the
            // certificate that Trust adds through cert-sync land in scratch places. Both must be
            // set before LHService.Start runs.
            Environment.SetEnvironmentVariable("MONO_REGISTRY_PATH", Path.Combine(Path.GetTempPath(), "LiveHelpTests-" + Guid.NewGuid()));
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Path.Combine(Path.GetTempPath(), "LiveHelpTests-" + Guid.NewGuid()));
            int port = WebSyncCoreTests.FreePort();
            service = LHService.LHService.Start(port);
            WebRequest.DefaultWebProxy = new WebProxy("http://127.0.0.1:" + port);
        }

        public void Dispose()
        {
            WebRequest.DefaultWebProxy = proxy;
            service.Stop();
        }
    }

    public class LiveHelpTests : IClassFixture<LiveHelpFixture>
    {
        /// <summary>
        /// Account reads AccountId and isTempAC from this key under HKLM, and the account test
        /// deletes the whole tree.
        /// </summary>
        private const string KeyPath = @"SOFTWARE\selriTec\pelroTra";

        /// <summary>
        /// Starts LiveHelp's window on a thread of its own and runs the test body on it; then ends that
        /// start as its process would end, releasing the single-instance mutex.
        /// </summary>
        private static void Start(Action<frmMain> body)
        {
            // Carries an exception from the form's thread to the test thread, where it is rethrown
            // after Join.
            Exception error = null;
            Thread thread = new Thread(() =>
            {
                // The form is created inside the thread, so its window and controls belong to this
                // STA thread, and only this thread may touch them.
                frmMain form = new frmMain();
                try
                {
                    form.Show();
                    // Lets the messages from Show be handled before the body checks layout and
                    // visibility.
                    Application.DoEvents();
                    body(form);
                }
                catch (Exception e)
                {
                    error = e;
                }
                finally
                {
                    // This runs even when the body throws. ReleaseMutex succeeds only on the
                    // thread that owns the mutex, so it happens here and not after Join.
                    Mutex mutex = Get<Mutex>(form, "mutex");
                    mutex.ReleaseMutex();
                    mutex.Dispose();
                    form.Dispose();
                }
            }) { IsBackground = true };
            // WinForms and the WebBrowser control need an STA thread, and the apartment must be
            // set before the thread starts.
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            // The two-minute limit bounds a body blocked by a modal box. IsBackground keeps such a
            // stuck thread from holding the process open.
            Assert.True(thread.Join(TimeSpan.FromMinutes(2)), "LiveHelp did not finish: a message box may be open");
            if (error != null)
            {
                // Rethrows the form thread's failure with its first stack trace, so the report
                // points at the failing assert.
                ExceptionDispatchInfo.Capture(error).Throw();
            }
        }

        private static T Get<T>(frmMain form, string field)
        {
            // A misspelt field name makes GetField return null, and this line then throws
            // NullReferenceException.
            return (T)typeof(frmMain).GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
        }

        /// <summary>
        /// Raises a control's event as a user's click or mouse move would, through its On* method.
        /// </summary>
        private static void Raise(Control control, string method, EventArgs args)
        {
            // The overload is picked by the runtime type of args. A WebBrowserNavigatedEventArgs
            // finds OnNavigated, and EventArgs.Empty finds OnClick or OnMouseEnter.
            control.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance, null, new[] { args.GetType() }, null).Invoke(control, new object[] { args });
        }

        private static string[] Account()
        {
            // OpenSubKey returns null for a missing key, so this is only called after a Start has
            // written it.
            using (RegistryKey key = Registry.LocalMachine.OpenSubKey(KeyPath))
            {
                return new[] { (string)key.GetValue("AccountId"), (string)key.GetValue("isTempAC") };
            }
        }

        [Fact]
        public void StartShowsTheCentredWindowWithTheConnectPanel()
        {
            Start(form =>
            {
                Size screen = SystemInformation.PrimaryMonitorSize;
                Assert.Equal(FormBorderStyle.None, form.FormBorderStyle);
                // The 741 by 412 window is centred on the primary screen. On a 1920 by 1080 screen
                // that gives (589, 334).
                Assert.Equal(new Point((screen.Width - 741) / 2, (screen.Height - 412) / 2), form.Location);
                Assert.Equal(new Size(734, 405), form.ClientSize);
                Assert.NotNull(Get<PictureBox>(form, "RightWorkarea").BackgroundImage);
                Assert.NotNull(form.Icon);
                ComboBox issues = Get<ComboBox>(form, "drpIssues");
                Assert.Equal(11, issues.Items.Count);
                Assert.Equal(0, issues.SelectedIndex);
                Assert.Equal("--Select--", issues.Text);
                Assert.True(issues.Visible);
                // JOINFLAG's text marks the visible panel: 2 for connect and 1 for join.
                Assert.Equal("2", Get<Label>(form, "JOINFLAG").Text);
                Assert.Equal(new Point(604, 154), Get<PictureBox>(form, "btnConnect").Location);
                Assert.False(Get<TextBox>(form, "txtSessionKey").Visible);
            });
        }

        [Fact]
        public void FirstStartCreatesATemporaryAccountAndALaterStartMakesItPermanent()
        {
            // The false argument means there is no error if the key is absent. The next Start then
            // acts as a first start.
            Registry.LocalMachine.DeleteSubKeyTree(KeyPath, false);
            Start(form => { });
            string[] temporary = Account();
            Assert.False(string.IsNullOrEmpty(temporary[0]));
            Assert.Equal("YES", temporary[1]);

            Start(form => { });
            string[] permanent = Account();
            Assert.NotEqual(temporary[0], permanent[0]);
            Assert.True(permanent[0].Length >= 8);
            Assert.Equal("NO", permanent[1]);

            // A third start must load the stored permanent id into its AccountId field.
            Start(form => Assert.Equal(permanent[0], Get<string>(form, "AccountId")));
        }

        [Fact]
        public void ConnectAndJoinOpenTheirAddresses()
        {
            Start(form =>
            {
                WebBrowser browser = Get<WebBrowser>(form, "WB");
                // An issue is chosen before the click. Connect then records "Connect" and moves
                // the browser to (200, 100).
                Get<ComboBox>(form, "drpIssues").SelectedItem = "Blank Desktop";
                Raise(Get<PictureBox>(form, "btnConnect"), "OnClick", EventArgs.Empty);
                Assert.Equal("Connect", form.Connect);
                Assert.Equal(new Point(200, 100), browser.Location);

                // Resetting the location shows that the Join click, not the earlier Connect, moves
                // the browser back.
                browser.Location = Point.Empty;
                Raise(Get<PictureBox>(form, "btnJoinRemote"), "OnClick", EventArgs.Empty);
                PictureBox join = Get<PictureBox>(form, "btnJoin");
                Get<TextBox>(form, "txtSessionKey").Text = "123456";
                Raise(join, "OnClick", EventArgs.Empty);
                Assert.Equal("Join", form.Connect);
                Assert.False(join.Enabled);
                Assert.Equal(new Point(200, 100), browser.Location);

                // A navigation to the redirector page leaves Join disabled. Any other address
                // enables it again and hides the browser.
                Raise(browser, "OnNavigated", new WebBrowserNavigatedEventArgs(new Uri("http://services.example/remotetoolredirector/index.aspx")));
                Assert.False(join.Enabled);
                browser.Visible = true;
                Raise(browser, "OnNavigated", new WebBrowserNavigatedEventArgs(new Uri("http://services.example/")));
                Assert.True(join.Enabled);
                Assert.False(browser.Visible);
            });
        }

        [Fact]
        public void PanelButtonsSwitchPanelsAndHoverImages()
        {
            Start(form =>
            {
                Label flag = Get<Label>(form, "JOINFLAG");
                PictureBox joinRemote = Get<PictureBox>(form, "btnJoinRemote");
                // Images are compared by reference, so any swap on hover counts.
                Image before = joinRemote.BackgroundImage;
                Raise(joinRemote, "OnMouseEnter", EventArgs.Empty);
                Assert.NotSame(before, joinRemote.BackgroundImage);
                Raise(joinRemote, "OnClick", EventArgs.Empty);
                Assert.Equal("1", flag.Text);
                Assert.True(Get<TextBox>(form, "txtSessionKey").Visible);
                Assert.False(Get<ComboBox>(form, "drpIssues").Visible);
                Assert.Equal(new Point(604, 154), Get<PictureBox>(form, "btnJoin").Location);
                // btnJoin takes btnConnect's place, and btnConnect moves to x 805, past the
                // 734-pixel-wide client area.
                Assert.Equal(new Point(805, 5), Get<PictureBox>(form, "btnConnect").Location);

                Raise(Get<PictureBox>(form, "btnConnectRemote"), "OnClick", EventArgs.Empty);
                Assert.Equal("2", flag.Text);
                Assert.True(Get<ComboBox>(form, "drpIssues").Visible);
                Assert.Equal(new Point(604, 154), Get<PictureBox>(form, "btnConnect").Location);

                PictureBox close = Get<PictureBox>(form, "btnClose");
                before = close.BackgroundImage;
                Raise(close, "OnMouseEnter", EventArgs.Empty);
                Assert.NotSame(before, close.BackgroundImage);
                Assert.Equal(Cursors.Hand, close.Cursor);
            });
        }

        [Fact]
        public void HoveringShowsTheHelpPopupsBesideTheirControls()
        {
            Start(form =>
            {
                Button help = Get<Button>(form, "btnHelp");
                Form popup = Get<Form>(form, "helpPage");
                Raise(help, "OnMouseHover", EventArgs.Empty);
                Assert.True(popup.Visible);
                // The popup sits at the button's top-right corner in screen terms: the form's
                // origin plus the button's left and width, at the button's top.
                Assert.Equal(new Point(form.Left + help.Left + help.Width, form.Top + help.Top), popup.Location);
                Raise(help, "OnMouseLeave", EventArgs.Empty);
                Assert.False(popup.Visible);

                PictureBox instructions = Get<PictureBox>(form, "btnInstructions");
                // The instructions popup follows the same hover pattern, but its position is not
                // checked.
                popup = Get<Form>(form, "clickHere");
                Raise(instructions, "OnMouseHover", EventArgs.Empty);
                Assert.True(popup.Visible);
                Raise(instructions, "OnMouseLeave", EventArgs.Empty);
                Assert.False(popup.Visible);
            });
        }

        [Fact]
        public void CloseButtonClosesTheWindow()
        {
            Start(form =>
            {
                Raise(Get<PictureBox>(form, "btnClose"), "OnClick", EventArgs.Empty);
                // Start's finally block still releases the mutex and disposes the closed form.
                Assert.False(form.Visible);
            });
        }
    }
}
