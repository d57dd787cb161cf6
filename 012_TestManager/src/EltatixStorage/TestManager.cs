using System;
using System.Collections.Generic;


namespace EltatixStorage {
    /// <summary>
    /// The overall data test handler
    /// </summary>
    public interface TestManager 
    {
        #region Failures

        /// <summary>
        /// Checks if the storage said anything about exceding number of tests
        /// </summary>
        /// <param name="exceededTests"></param>
        /// <param name="tolerans"></param>
        /// <returns></returns>
        bool MaxStoredTestsReached(ref int exceededTests, int tolerans);

        #endregion

        #region Accessors for opening, editing and deleting tests

        /// <summary>
        /// Opens a test
        /// </summary>
        /// <param name="t">The test to open</param>
        /// <returns></returns>
        bool Open(Test t);

        
        /// <summary>
        /// Deletes a test
        /// </summary>
        /// <param name="t">The test to delete</param>
        /// <returns></returns>
        DELETE_RES Delete(Test t);
        
        /// <summary>
        /// Undeletes all tests that where temporarily deleted
        /// </summary>
        void Undelete();

        /// <summary>
        /// Empty the trash can
        /// </summary>
        DELETE_RES EmptyTrash();
        #endregion

        #region Access Tests Info

        /// <summary>
        /// A list of currently stored tests
        /// </summary>
        List<Test> TestList { get; }

        /// <summary>
        /// The extension of the test files
        /// </summary>
        String TFileExtension { get; }

        /// <summary>
        /// Number of stored tests
        /// </summary>
        int TestsStored { get; }

        /// <summary>
        /// Maximal number of allowed stored tests in DB
        /// </summary>
        int MaxDBTests { get; }
        #endregion

        #region XML Export

        /// <summary>
        /// Event to notify progress
        /// </summary>
        event Action<int, string> ExportNotifyProgress;

        /// <summary>
        /// Cancel XML export
        /// </summary>
        /// <param name="cancel"></param>
        void CancelXMLExport(bool cancel);

        /// <summary>
        /// Exports a testresult to xml
        /// </summary>
        /// <param name="t"></param>
        /// <param name="outputFileName"></param>
        /// <returns></returns>
        EXPORT_RES ExportXml(Test t, string outputFileName);

        /// <summary>
        /// Validates the input xmlfile
        /// </summary>
        /// <param name="inputUri"></param>
        void ValidateXml(string inputUri);

        /// <summary>
        /// Imports a xml file
        /// </summary>
        /// <param name="inputUri"></param>
        /// <returns></returns>
        IMPORT_RES ImportXml(string inputUri);

        #endregion

        #region TWIN export
        
        /// <summary>
        /// Cancel the TWIN export
        /// </summary>
        /// <param name="cancel"></param>
        void CancelTWinExport(bool cancel);

        /// <summary>
        /// Exports a test to a TWin telfile
        /// </summary>
        /// <param name="t"></param>
        /// <param name="fileName"></param>
        /// <param name="resolution"></param>
        /// <returns></returns>
        TWINEXPORT_RES ExportToEltatixWin(Test t,string fileName,TimeSpan resolution);
        #endregion
    }
}
