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
        CANCELED,
        // The same results under the names the export and its callers use.
        ABORTED = CANCELED, ABORTED_XMLERROR = INVALID, ABORTED_UNKNOWN = FAILED,
        SUCCESS = OK, ELTATIX_ERROR = FAILED, READ_ERROR = INVALID, USB_ERROR = CANCELED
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
        FAILED,
        // The same results under the names the callers use.
        FAIL = FAILED, ERR_FILE_NOT_TESTCASE = INVALID, TEST_EXISTS = ALLREADY_EXISTING, TEST_RECOVERED = UNDELETED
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
