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
        FailedAndReset
    }
}
