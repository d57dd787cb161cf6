/*
 * Turns an unhandled exception into fatal-error dialogs through MsgBox.ShowFatalError.
 * UnhandledException first walks the exception and each InnerException. It shows a
 * database-specific message for every level whose message contains one of two known database error
 * texts. A general internal-error message follows in every case. Each message is passed to
 * ShowFatalError twice in a row.
 */
using System;
using SmartDeviceGUI.Tools;

namespace SmartDeviceGUI
{
    /// <summary>
    /// Makes a decision based on the unhandled exception and shows
    /// a fatal message before the application is closed down.
    /// </summary>
    public class FatalErrorMsg
    {
        #region public
        public static void UnhandledException(Exception e)
        {
            checkIfdbError(e);
            // Runs after the database check whatever its outcome, so the general message always
            // follows any database message.
            checkUnhandledError(e);
        }
        #endregion
        #region private

        private static void checkIfdbError(Exception e)
        {
            Exception currentEx = e;
            // Every level of the chain is checked, so a database error wrapped in other exceptions
            // is still found. Each level is tested against both texts separately, so a single
            // level can trigger both messages.
            while (currentEx != null)
            {
                // A substring match, so the known text still counts when other text surrounds it.
                if (currentEx.Message.Contains("The database file may be corrupted. Run the repair utility to check the database file."))
                {
                    string msg = "Execution can't continue" + Environment.NewLine +
                    "The test database is corrupt and will be deleted. " + Environment.NewLine +
                    "A new empty database will be created at restart.";
                    MsgBox.ShowFatalError(msg, "Fatal Error");
                    MsgBox.ShowFatalError(msg, "Fatal Error");
                }
                if (currentEx.Message.Contains("The database file is larger than the configured maximum database size. " +
                      "This setting takes effect on the first concurrent database connection only."))
                {
                    string msg = "Execution can't continue" + Environment.NewLine +
                    "The database file is too big. " + Environment.NewLine +
                    "The storage space has intentionally been reduced" + Environment.NewLine +
                    "during development" + Environment.NewLine + Environment.NewLine +
                    "If you manually delete (or rename) the database" + Environment.NewLine +
                    "a new smaller db will be created at restart.";
                    MsgBox.ShowFatalError(msg, "Fatal Error");
                    MsgBox.ShowFatalError(msg, "Fatal Error");
                }
                currentEx = currentEx.InnerException;
            }
        }

        private static void checkUnhandledError(Exception e)
        {
            string msg = "Execution can't continue" + Environment.NewLine +
           "An internal error has put the machine in an unknown state." + Environment.NewLine +
           "Try to restart Eltatix." + Environment.NewLine +
           "If the problem persist contact your service center for" + Environment.NewLine +
           "information about possible upgrades or other solutions.";
            MsgBox.ShowFatalError(msg, "Fatal Error");
            MsgBox.ShowFatalError(msg, "Fatal Error");
        }

        #endregion

    }
}
