/*
 * Runs an FTP server screen: the constructor builds the server with this form's progress and info
 * setters as callbacks, then starts listening on FtpPort. A one-second timer polls the host's IPv4
 * addresses and shows one in lblIP, with a spinning glyph while only loopback or link-local
 * addresses exist. The login password is the device serial number read over I2C, and the exit
 * button stops the server before closing.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using LowLevel;
using Node;
using SmartDeviceGUI.Controls;
using Evlevex;
using System.Text.RegularExpressions;


namespace SmartDeviceGUI.Tools
{
    public partial class FtpServerForm : Form
    {
        private Node.FtpServer ftp = null;
        private int FtpPort = 2121;
        private string UserName = "eltatix";
        private System.Windows.Forms.Timer tmrUpdateIP = new System.Windows.Forms.Timer();
        /// <summary>
        /// Spinner step for the IP label, cycling 0 to 3 across ticks.
        /// </summary>
        int ii = 0;

        private delegate void Int2VoidDel(int value);

        /// <summary>
        /// Server callback; when called off the UI thread it re-enters itself through Invoke so
        /// pblProgress is only touched on the UI thread. Exceptions are logged and swallowed.
        /// </summary>
        private void SetProgress(int value)
        {
            try
            {
                if (pblProgress.InvokeRequired)
                {
                    Int2VoidDel d = new Int2VoidDel(SetProgress);
                    this.Invoke(d, new object[] { value });
                }
                else
                {
                    pblProgress.Value = value;
                    pblProgress.Refresh();
                }
            }
            catch (Exception ex)
            {
                Logger.Write(this.GetType().ToString(), Logger.LogLevel.Error, "Exception at update progress", ex);
            }

        }
        delegate void String2VoidDel(string message);

        /// <summary>
        /// Same Invoke pattern as SetProgress, for the info label.
        /// </summary>
        private void SetInfo(string message)
        {
            try
            {
                if (lblInfo.InvokeRequired)
                {
                    String2VoidDel d = new String2VoidDel(SetInfo);
                    this.Invoke(d, new object[] { message });
                }
                else
                {

                    lblInfo.Text = message;
                }
            }
            catch (Exception ex)
            {
                Logger.Write(this.GetType().ToString(), Logger.LogLevel.Error, "Exception at update info", ex);
            }
        }

        public FtpServerForm(EltatixStorage.TestManager testManager, string id1, string id2, string id3, string id4)
        {
            InitializeComponent();

            tmrUpdateIP.Interval = 1000;
            tmrUpdateIP.Tick += new EventHandler(tmrUpdateIP_Tick);
            tmrUpdateIP.Enabled = true;

            lblPort.Text = FtpPort.ToString();
            // The password must be read before the server is built, since lblPwd.Text is passed in
            // as its password.
            lblPwd.Text = GetSerialNumber();
            lblUserName.Text = UserName;
            ftp = new EltatixFtpServer(testManager, new EltatixFtpServer.SetTxt(this.SetInfo), new EltatixFtpServer.SetInt(this.SetProgress), UserName, lblPwd.Text, id1, id2, id3, id4);

            // Listen comes last, so both callbacks and credentials are already set when a client
            // connects.
            ftp.Listen(FtpPort);
        }

        private void tmrUpdateIP_Tick(object sender, EventArgs e)
        {
            IPHostEntry host;
            // An empty host name resolves the local machine's own addresses.
            host = Dns.GetHostEntry("");

            foreach (IPAddress ip in host.AddressList)
            {
                if (ip.AddressFamily == AddressFamily.InterNetwork)
                {
                    // There is no break, so when several IPv4 addresses exist the label ends
                    // showing the last one visited.
                    lblIP.Text = ip.ToString();
                    // Loopback and 169.254.x.x link-local addresses are not reachable from
                    // outside, so polling continues for those.
                    if (ip.ToString() != "127.0.0.1" && !ip.ToString().StartsWith("169.254."))
                    {
                        lblIP.Text = ip.ToString();
                        tmrUpdateIP.Enabled = false;
                    }
                    else
                    {
                        // Appends one glyph per tick: ii 0 to 3 gives "-", "\", "|", "/", then
                        // wraps to 0.
                        if (ii == 0)
                        {
                            lblIP.Text += " - ";
                        }
                        else if (ii == 1)
                        {
                            lblIP.Text += " \\ ";
                        }
                        else if (ii == 2)
                        {
                            lblIP.Text += " | ";
                        }
                        else if (ii == 3)
                        {
                            lblIP.Text += " / ";
                        }
                        ii++;
                        if (ii > 3) ii = 0;
                    }
                }
            }
        }

        string GetSerialNumber()
        {
            string serialNumber = "";

            // Off Windows CE there is no I2C hardware, so a fixed password is used.
            if (Environment.OSVersion.Platform != PlatformID.WinCE)
            {
                return "SIMULATOR";
            }
            try
            {
                Native.Deploy();

                using (I2c i2c = I2c.Create(400000))
                {
                    byte[] i2cData = new byte[128];
                    // Reads 128 bytes starting at address 0; only the upper 64 bytes are parsed
                    // below.
                    i2c.WriteAndRead(0x50, new byte[] { 0x00 }, 1, i2cData, 128);

                    // Convert from ascii to string
                    string i2cDataString = Encoding.ASCII.GetString(i2cData, 64, 64);
                    // Trailing NUL and '?' padding are cut so "$" in the regex can match at the
                    // real end.
                    i2cDataString = i2cDataString.Trim(new char[] { '\0', '?' }); // Remove unused zeros

                    // Extract serial number
                    Match m = Regex.Match(i2cDataString, @"SN=(?<serNum>\w*)(;|$)");
                    if (m.Success)
                    {
                        serialNumber = m.Result("${serNum}");
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Write("FtpServerForm", "could not get serial number: " + ex.ToString());
            }

            // Empty when parsing fails or an exception occurred, so the server then gets an empty
            // password.
            return serialNumber;
        }

        private void btnExit_Click(object sender, EventArgs e)
        {
            // While the timer still runs, the UI thread sleeps in 100 ms steps for two seconds
            // before the server is closed.
            if (tmrUpdateIP.Enabled)
            {
                tmrUpdateIP.Enabled = false;
                DateTime waitStart = DateTime.Now;
                while (DateTime.Now - waitStart < new TimeSpan(0, 0, 2))
                    Thread.Sleep(100);
            }

            if (ftp != null)
                ftp.Close();

            Close();
        }

        #region Windows Form Designer generated code



        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Only releases designer components; the FTP server is closed in btnExit_Click, not
            // here.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion
    }
}
