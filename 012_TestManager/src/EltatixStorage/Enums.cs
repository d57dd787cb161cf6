namespace EltatixStorage
{
    /// <summary>
    /// Result codes for exporting a test to XML.
    /// </summary>
    public enum EXPORT_RES
    {
        OK,
        INVALID,
        FAILED,
        CANCELED
    }

    /// <summary>
    /// Result codes for importing an XML test file.
    /// </summary>
    public enum IMPORT_RES
    {
        OK,
        INVALID,
        ALLREADY_EXISTING,
        UNDELETED,
        FAILED
    }

    /// <summary>
    /// Result codes for exporting a test to a EltatixWin file.
    /// </summary>
    public enum TWINEXPORT_RES
    {
        OK,
        FAILED,
        CANCELED,
        NOTAPPLICABLE,
        // The same results under the names the callers use.
        SUCCESS = OK, ELTATIX_ERROR = FAILED, USB_ERROR = CANCELED, SUCCESS_TEST_HAS_NO_CHANNELS = NOTAPPLICABLE
    }
}
