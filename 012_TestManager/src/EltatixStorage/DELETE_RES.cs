namespace EltatixStorage
{
    /// <summary>
    /// Possible results of deleting a test
    /// </summary>
    public enum DELETE_RES
    {
        /// <summary>
        /// Nothing wrong, nothing to do
        /// </summary>
        Ok,

        /// <summary>
        /// Reouble, the current test was not selected, and was deleted
        /// </summary>
        Simple,

        /// <summary>
        /// Reouble, the current test was selected, the entire view must be reset
        /// </summary>
        Reset,

        /// <summary>
        /// Something failed when deleting
        /// </summary>
        Failed,

        /// <summary>
        /// Something failed when deleting, and the current test was selected, the entire view must be reset
        /// </summary>
        FailedAndReset,

        // The same results under the names the callers use.
        UNKNOWN_ERROR = Failed, DB_CORRUPT = FailedAndReset, Workspace = Reset, TrashEmpty_And_WorkspaceDeleted = FailedAndReset,
        GALVANOSTATIC_RESET_TEST_CREATED = Reset, POTENTIOSTATIC_RESET_TEST_CREATED = FailedAndReset
    }
}
