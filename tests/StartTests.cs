/*
 * Starts the whole program on a background thread and drives its windows from the test thread.
 * Every 250 ms it takes a snapshot of the open forms: it answers the mode selector and fails on
 * any message box until the main window is visible. It then turns on the monkey test from the
 * window's context menu, accepts the interval dialog, and closes the window. The program must end
 * within 30 s without an exception.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using SmartDeviceGUI;
using SmartDeviceGUI.Tools;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Sharing the "Storage" collection with TestManagerTests makes the two classes run one after
    /// the other, not in parallel.
    /// </summary>
    [Collection("Storage")]
    public class StartTests
    {
        // Runs Program.Main with the selection dialog's marker file in place, answers the dialog
        // with "Simulator" as a user would, runs the simulator menu's monkey test for a few
        // seconds, and closes the main window.
        [Fact]
        public void TheProgramStartsOnTheSimulatorOpensTheMainWindowAndRunsTheMonkeyTest()
        {
            // These are absolute paths from the file system root.
            Directory.CreateDirectory("/SDMemory");
            // The marker's presence makes the selection dialog show. After the dialog is answered,
            // the test expects the marker to be gone.
            File.WriteAllText("/SDMemory/ShowSimSelDlg", "");
            // The program's first start: a database left by another build may hold names this one lacks.
            File.Delete("/SDMemory/Storage/EltatixStorage/db1.sdf");
            File.WriteAllText("/SDMemory/Settings.xml", "<Settings><Params><Param key=\"SIM_DebugMode\" value=\"true\"/></Params></Settings>");
            // The type is found by its assembly-qualified name in StartSmartDevice, and Main is
            // taken as a static non-public method.
            MethodInfo main = Type.GetType("Start_SmartDevice.Program, StartSmartDevice")
                .GetMethod("Main", BindingFlags.Static | BindingFlags.NonPublic);
            Exception failure = null;
            Thread program = new Thread(() =>
            {
                // Any exception is kept in failure and checked at the end. Because of Invoke, it
                // arrives wrapped in a TargetInvocationException.
                try { main.Invoke(null, new object[] { new string[0] }); }
                catch (Exception e) { failure = e; }
            });
            program.IsBackground = true; // this thread keeps no runner alive (threads the program starts may: build-and-test.sh times the run out)
            program.Start();

            string seen = null;
            FormBatteryView mainWindow = null;
            // At most 600 polls of 250 ms, or 150 s. The loop stops as soon as the main window is
            // visible or the program thread has ended.
            for (int i = 0; i < 600 && mainWindow == null && program.IsAlive; i++)
            {
                Thread.Sleep(250);
                // The open forms are copied to an array, because forms open and close while the
                // loop runs.
                Form[] forms = Application.OpenForms.Cast<Form>().ToArray();
                foreach (Form f in forms)
                {
                    // Control.Invoke runs the private click handler on the dialog's UI thread,
                    // just as a click on its Simulator button would.
                    if (f is TForm_Generic<AppModeSelector>)
                        f.Invoke(new Action(() => typeof(AppModeSelector).GetMethod("btnSimulator_Click", BindingFlags.Instance | BindingFlags.NonPublic)
                            .Invoke(((TForm_Generic<AppModeSelector>)f).Child, new object[] { null, EventArgs.Empty })));
                    else if (f is MsgBoxForm)
                        seen = f.Invoke(new Func<string>(() => string.Join(" ", f.Controls.Cast<Control>().Select(c => c.Text)))) as string;
                    else if (f is FormBatteryView && f.Visible)
                        mainWindow = (FormBatteryView)f;
                }
                // seen holds the text of a message box's controls. Any box fails the test and
                // shows that text as the message.
                Assert.True(seen == null, seen);
            }
            Assert.NotNull(mainWindow);
            Assert.False(File.Exists("/SDMemory/ShowSimSelDlg"));
            // Single fails the test if the context menu has no item, or more than one, with this
            // text.
            MenuItem monkey = mainWindow.statusDisplayCtrl.ContextMenu.MenuItems.Cast<MenuItem>().Single(m => m.Text == "Monkey TEST");
            // BeginInvoke does not wait, so the test thread stays free to answer the dialog the
            // click opens.
            mainWindow.BeginInvoke(new Action(monkey.PerformClick));
            // Twenty polls of 250 ms run the monkey test for about 5 s. Each visible
            // GetIntervalAndTime dialog is accepted through its private OK handler.
            for (int i = 0; i < 20; i++)
            {
                Thread.Sleep(250);
                foreach (Form f in Application.OpenForms.Cast<Form>().ToArray())
                    if (f.GetType().Name == "GetIntervalAndTime" && f.Visible)
                        f.Invoke(new Action(() => f.GetType().GetMethod("_btnOk_Click", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(f, new object[] { null, EventArgs.Empty })));
                    else
                        Assert.False(f is MsgBoxForm, "an error box while the monkey test runs");
            }
            // A checked item shows the monkey test is still on after these seconds.
            Assert.True(monkey.Checked);
            mainWindow.Invoke(new Action(mainWindow.Close));
            Assert.True(program.Join(30000));
            Assert.Null(failure);
        }
    }
}
