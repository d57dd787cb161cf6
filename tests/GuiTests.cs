/*
 * Checks the GUI side of the program: status message texts and their localization, number parsing,
 * the FTP server that serves stored tests, the zoom panel and the graph scaler. Each test builds
 * its own objects, and the FTP test also opens its own database in a fresh temporary folder.
 * Private members of the zoom panel and the diagram are reached through reflection, and the zoom
 * panel's timer handler is called directly instead of waiting for the timer.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using LogicPart;
using LogicPart.Model;
using SmartDeviceGUI.Tools;
using SmartDeviceGUI.Utils;
using SmartDeviceGUI.ViewModel;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Shares the "Storage" collection with the storage tests because the FTP test opens a database
    /// through DAO, whose statics must not be changed by another test running at the same time.
    /// </summary>
    [Collection("Storage")]
    public class GuiTests
    {
        [Fact]
        public void StatusTextsFollowTheMessageAndItsArguments()
        {
            // Each argument is formatted into the message's text, for example cell number 7 into
            // the stop-limit pause text.
            Assert.Equal("Cell 7 < Stop Limit", StatusMsg.Text(MsgID.PausedCellVoltage, 7));
            Assert.Equal("BVM A searching 12", StatusMsg.Text(MsgID.BvmChainSearching, "A", 12));
            Assert.Equal("Not Loaded", StatusMsg.Text(MsgID.NotLoaded));
            Assert.Equal("Ready", StatusMsg.Text(MsgID.Ready));
            // MsgID.None gives an empty string, not a placeholder text.
            Assert.Equal(string.Empty, StatusMsg.Text(MsgID.None));
        }

        [Fact]
        public void AStatusTextIsLocalizedUnderItsMessageName()
        {
            // A random folder name keeps this language file apart from any other run's files.
            string dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(dir);
            // Each entry in a .lng file is the STATMSG_ prefix plus the message name, then a tab,
            // an equals sign and a tab, then the text in braces.
            File.WriteAllText(Path.Combine(dir, "Svenska.lng"), "[STATMSG_Running]\t=\t{Testar}\r\n");
            Localization.LngLocalizer lng = new Localization.LngLocalizer(dir, dir);
            lng.Language = "Svenska";
            StatusMsg.Localize(lng);
            Assert.Equal("Testar", StatusMsg.Text(MsgID.Running));
        }

        [Fact]
        public void NumbersParseWithCommaOrDotAndOtherTextIsRefused()
        {
            double v;
            // A comma is accepted as the decimal mark even though the invariant culture uses a
            // dot, so "1,5" reads as 1.5.
            Assert.True(CommonExtensions.isNumeric("1,5", CultureInfo.InvariantCulture, out v));
            Assert.Equal(1.5, v);
            // Trailing unit text makes the whole string refused, and the out value is then NaN
            // rather than a partial number.
            Assert.False(CommonExtensions.isNumeric("1.5 V", CultureInfo.InvariantCulture, out v));
            Assert.True(double.IsNaN(v));
        }

        [Fact]
        public void FtpServerListsFetchesAndDeletesStoredTestsOnLoopback()
        {
            string dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            // The third argument to DAO.Open is the allowed number of stored tests, as the storage
            // tests show.
            TestManager.TestManager tm = new TestManager.TestManager(Storage.DAO.Open("db", dir, 5, 4));
            tm.TestSetup["Current"] = 7.0;
            // Stopping with a fixed time makes the stored file name predictable; that time appears
            // as 2020-01-02_03-04-05 in the name built below.
            tm.StatusChange(new StatusEvent(STATUS.STOPPED, REASON.USER, new DateTime(2020, 1, 2, 3, 4, 5), ""));
            tm.Reset();
            // After the reset the test list holds exactly one test, and its file is named with the
            // test name, then the stop time, then .xml.
            string file = tm.TestList.Single().Name + "2020-01-02_03-04-05.xml";

            // A random port in 20000 to 39999 lowers the chance of meeting a port left in use by
            // another run.
            int port = new Random().Next(20000, 40000);
            // The user name and password given to the server are the same ones the client sends.
            using (EltatixFtpServer ftp = new EltatixFtpServer(tm, null, null, "user", "pw", "a", "b", "c", "d"))
            {
                ftp.Listen(port);
                WebClient client = new WebClient { Credentials = new NetworkCredential("user", "pw") };
                string uri = "ftp://127.0.0.1:" + port + "/";

                FtpWebRequest list = (FtpWebRequest)WebRequest.Create(uri);
                list.Method = WebRequestMethods.Ftp.ListDirectory;
                list.Credentials = client.Credentials;
                using (StreamReader r = new StreamReader(list.GetResponse().GetResponseStream()))
                    Assert.Contains(file, r.ReadToEnd());

                string xml = client.DownloadString(uri + file);
                Assert.Contains("<Test", xml);

                FtpWebRequest delete = (FtpWebRequest)WebRequest.Create(uri + file);
                delete.Method = WebRequestMethods.Ftp.DeleteFile;
                delete.Credentials = client.Credentials;
                delete.GetResponse().Close();
                // Deleting the file over FTP also removes the test from the test manager's list.
                Assert.Empty(tm.TestList);

                // An upload that cannot be stored (its name is a folder's here) is reported failed.
                string taken = Path.GetRandomFileName() + ".xml";
                Directory.CreateDirectory(taken);
                // The finally block removes the folder even when the assertion fails.
                try { Assert.Throws<WebException>(() => client.UploadString(uri + taken, xml)); }
                finally { Directory.Delete(taken); }
            }
        }

        // The zoom panel keeps an axis's scale that its steps do not list when only the offset is
        // edited, and sends the offset typed.
        [Fact]
        public void TheZoomPanelKeepsAnUnlistedScaleWhenOnlyTheOffsetIsEdited()
        {
            // Load, the panel's fields and its timer handler are private instance members, so they
            // are reached with these flags.
            const BindingFlags member = BindingFlags.Instance | BindingFlags.NonPublic;
            Diagram.Axis q = new Diagram.Axis { Quantity = "Q", Unit = "Ah", UnitsPerDivision = 0.01 };
            // Axes is a private nested type of Diagram, so it is created through Activator and
            // filled through IList.
            IList axes = (IList)Activator.CreateInstance(typeof(Diagram).GetNestedType("Axes", BindingFlags.NonPublic));
            axes.Add(q);
            ScaleZoomUC zoom = new ScaleZoomUC();
            Diagram.Axis sent = null;
            // Keeps the axis that the panel sends, so the test can check that the panel sends the
            // same instance it was loaded with.
            zoom.SendScaleZoom += a => sent = a;
            typeof(ScaleZoomUC).GetMethod("Load", member).Invoke(zoom, new object[] { "Q", axes });
            object autoAdjust = typeof(ScaleZoomUC).GetField("aboxAutoAdjust", member).GetValue(zoom);
            // Auto-adjust is switched off before the offset is typed.
            autoAdjust.GetType().GetProperty("Activated").SetValue(autoAdjust, false);
            ((SmartDeviceGUI.Controls.SpinNumericBox)typeof(ScaleZoomUC).GetField("nboxYOffset", member).GetValue(zoom)).Value = 2;
            // Calling the timer handler directly makes the panel apply the edit at once.
            typeof(ScaleZoomUC).GetMethod("tmrUpdateGraph_Tick", member).Invoke(zoom, new object[] { null, EventArgs.Empty });
            Assert.Same(q, sent);
            Assert.Equal(0.01, q.UnitsPerDivision);
            Assert.Equal(2, q.YOffset);
        }

        // The graph starts on its left edge at the value between the samples either side of it,
        // once, and keeps its lines while the test runs on past its right edge.
        [Fact]
        public void TheGraphStartsOnItsLeftEdgeOnceAndHoldsItsLinesPastItsRightEdge()
        {
            BindingList<Sample> samples = new BindingList<Sample>();
            // Five samples, at 0, 5, 10, 15 and 20 seconds, each with a value equal to its second.
            for (int t = 0; t <= 20; t += 5)
                samples.Add(new Sample(t * 1000, t));
            GraphScaler graph = new GraphScaler(samples, "U", new GSettings(TimeSpan.FromSeconds(12), TimeSpan.FromSeconds(10), new Rectangle(0, 0, 100, 100)), 100);
            graph.TestTimeUsed(20000);
            samples.Add(new Sample(21000, 21));
            graph.TestTimeUsed(21000);
            // The first line has the same minimum and maximum, so it is a single point at the left
            // edge.
            Assert.Equal(88, graph[0].MinY);
            Assert.Equal(88, graph[0].MaxY);
            Assert.Equal(30, graph[1].X);

            samples.Add(new Sample(25000, 25));
            graph.TestTimeUsed(25000);
            // Later calls with no new samples must leave the number of lines unchanged.
            int lines = graph.Count;
            graph.TestTimeUsed(26000);
            graph.TestTimeUsed(27000);
            Assert.Equal(lines, graph.Count);
        }
    }
}
