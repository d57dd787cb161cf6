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
    [Collection("Storage")]
    public class StartTests
    {
        // Runs Program.Main with the selection dialog's marker file in place, answers the dialog
        // with "Simulator" as a user would, and closes the main window once it is shown.
        [Fact]
        public void TheProgramStartsOnTheSimulatorAndOpensTheMainWindow()
        {
            Directory.CreateDirectory("/SDMemory");
            File.WriteAllText("/SDMemory/ShowSimSelDlg", "");
            MethodInfo main = Type.GetType("Start_SmartDevice.Program, StartSmartDevice")
                .GetMethod("Main", BindingFlags.Static | BindingFlags.NonPublic);
            Exception failure = null;
            Thread program = new Thread(() =>
            {
                try { main.Invoke(null, new object[] { new string[0] }); }
                catch (Exception e) { failure = e; }
            });
            program.Start();

            string seen = null;
            FormBatteryView mainWindow = null;
            for (int i = 0; i < 600 && mainWindow == null && program.IsAlive; i++)
            {
                Thread.Sleep(250);
                Form[] forms = Application.OpenForms.Cast<Form>().ToArray();
                foreach (Form f in forms)
                {
                    if (f is TForm_Generic<AppModeSelector>)
                        f.Invoke(new Action(() => typeof(AppModeSelector).GetMethod("btnSimulator_Click", BindingFlags.Instance | BindingFlags.NonPublic)
                            .Invoke(((TForm_Generic<AppModeSelector>)f).Child, new object[] { null, EventArgs.Empty })));
                    else if (f is MsgBoxForm)
                        seen = f.Invoke(new Func<string>(() => string.Join(" ", f.Controls.Cast<Control>().Select(c => c.Text)))) as string;
                    else if (f is FormBatteryView && f.Visible)
                        mainWindow = (FormBatteryView)f;
                }
                Assert.True(seen == null, seen);
            }
            Assert.NotNull(mainWindow);
            Assert.False(File.Exists("/SDMemory/ShowSimSelDlg"));
            Assert.NotNull(mainWindow.statusDisplayCtrl.ContextMenu);
            mainWindow.Invoke(new Action(mainWindow.Close));
            Assert.True(program.Join(30000));
            Assert.Null(failure);
        }
    }
}
