using System;
using System.IO;

namespace TestManager
{
    /// <summary>
    /// Pairs a file with its format. SampleTimeResolution starts at zero until a caller sets it.
    /// </summary>
    public class EltatixFileInfo
    {
        private EltatixFileType eltatixFileType;
        private TimeSpan sampleTimeResolution = TimeSpan.Zero;

        public EltatixFileInfo(EltatixFileType eltatixFType)
        {
            this.eltatixFileType = eltatixFType;
        }
        public EltatixFileType EltatixFileType
        {
            get { return eltatixFileType; }
            set { eltatixFileType = value; }
        }

        public FileInfo FileInfo { get; set; }


        public TimeSpan SampleTimeResolution
        {
            get { return sampleTimeResolution; }
            set { sampleTimeResolution = value; }
        }
    }

    /// <summary>
    /// EltatixWin marks EltatixWin files, and T900XML marks the XML files found on the drive.
    /// </summary>
    public enum EltatixFileType
    {
        EltatixWin,
        T900XML,
        // The same kinds under the names the views use.
        TestCaseFile = T900XML, Eltatix900Xml = T900XML, EltatixWinMain = EltatixWin, EltatixDataFile = EltatixWin, ScreenConfigFile = EltatixWin

    }
}
