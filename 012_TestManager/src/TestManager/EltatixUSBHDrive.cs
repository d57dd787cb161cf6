/*
 * Finds a folder by name under the file system root and lists the XML files in it.
 * HardDriveWasLocated drives the flow: GetUsbPaths picks candidate folders, the first one becomes
 * Path, and GetFiles refills EltatixFileList. That list is a BindingList, so views bound to it see
 * each clear and add. Errors are caught and logged under the "USB" category through Logg, so
 * callers only see a true or false result.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.ComponentModel;

namespace TestManager
{
    public class EltatixUSBHDrive
    {
        private int numberOfConnectedDevices;
        private string path;
        /// <summary>
        /// GetUsbPaths looks for this substring in folder paths outside desktop Windows, so setting
        /// DriveName changes which folder the next search finds.
        /// </summary>
        private string driveName = "Hard Disk";
        private BindingList<EltatixFileInfo> fileList = new BindingList<EltatixFileInfo>();

        public EltatixUSBHDrive()
        {
        }

        public string Path
        {
            get { return path; }
            set { path = value; }
        }

        public string DriveName
        {
            get { return driveName; }
            set { driveName = value; }
        }

        public BindingList<EltatixFileInfo> EltatixFileList
        {
            get { return fileList; }
            set { fileList = value; }
        }

        public bool HardDriveWasLocated()
        {
            bool isLocated = false;

            try
            {
                // With several matches the first folder from Directory.GetDirectories is taken. An
                // empty list leaves Path null, GetFiles then does nothing, and the result is
                // false.
                List<string> paths = GetUsbPaths();
                numberOfConnectedDevices = paths.Count;
                Path = paths.FirstOrDefault();
                // GetFiles catches and logs its own errors, so a failed listing still returns true
                // when a folder was found.
                GetFiles(Path);
                isLocated = (Path!=null) ? true : false;
            }
            catch (Exception ex)
            {
                Logg(Evlevex.Logger.LogLevel.ERROR, "HardDriveWasLocated", ex);
            }

            return isLocated;
        }

        private void GetFiles(string dirPath)
        {
	   

            try
            {
                if (dirPath != null)
                {
                    // Clearing first means a repeated search replaces the list instead of
                    // appending duplicates.
                    EltatixFileList.Clear();
                    DirectoryInfo dirInfo = new DirectoryInfo(dirPath);
                    //gets all T900 XML files located on the USB drive
                    List<FileInfo> fileList = dirInfo.GetFiles("*.XML").ToList();

                    foreach (var file in fileList)
                    {
                        EltatixFileList.Add(new EltatixFileInfo(EltatixFileType.T900XML) { FileInfo = file });
                    }
                }
            }
            catch (Exception ex)
            {
                Logg(Evlevex.Logger.LogLevel.ERROR, "GetFiles(" + dirPath + ")", ex);
            }
        }

        private List<string> GetUsbPaths()
        {
            // On desktop Windows folders under C:\ are searched. Elsewhere (Windows CE, and a
            // system with a single root) the drives appear as folders under the root.
            string path = (Environment.OSVersion.Platform == PlatformID.Win32NT) ? @"C:\" : System.IO.Path.DirectorySeparatorChar.ToString();
            List<string> allDrives = (path != null) ? Directory.GetDirectories(path).ToList() :  new List<string>{"","","",""};
            if (Environment.OSVersion.Platform != PlatformID.Win32NT)
            {
                // Contains matches anywhere in the full path, so with driveName "Hard Disk" a
                // folder named "Hard Disk2" also qualifies.
                return allDrives.Where(x => x.Contains(driveName)).ToList();
            }

            //used for debugging
            return allDrives.Where(x => x.Contains(@"C:\Temp")).ToList();
        }

        public void Logg(Evlevex.Logger.LogLevel lev, string msg)
        {
            Logg(lev, msg, null);
        }
        public void Logg(Evlevex.Logger.LogLevel lev, string msg, Exception e)
        {
            string logKater = "USB";

            // The two-argument overload passes null and so takes the write without an exception.
            if (e != null)
                Evlevex.Logger.Write(logKater, lev, msg, e);
            else
                Evlevex.Logger.Write(logKater, lev, msg);

        }


    }
}
