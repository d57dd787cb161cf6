/*
 * Lists the files in a folder whose extension matches the one taken from a file-dialog style
 * filter. GetFiles with no arguments uses the Path and Filter properties. Errors from the file
 * system or from a malformed filter are not caught here.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;

namespace TestManager
{
    public sealed class HardDrive : IDrive
    {
        private string path;
        private string driveName;
        private List<FileInfo> fileList;
        private string filter;

        public HardDrive()
        {
            fileList = new List<FileInfo>();
        }

        public List<FileInfo> FileList
        {
            get { return fileList; }
            private set { fileList = value; }
        }

        public string Filter
        {
            get { return filter; }
            set { filter = value; }
        }


        #region IDrive Members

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

        public List<FileInfo> GetFiles()
        {
            return GetFiles(Path, Filter);
        }
        public List<FileInfo> GetFiles(string dirPath, string filter)
        {

            List<FileInfo> fileList = null;

            // A null folder returns null rather than an empty list.
            if (dirPath != null)
            {
                 fileList = new List<FileInfo>();
                string filterExtension = GetFilterExtension(filter);
               
                DirectoryInfo dirInfo = new DirectoryInfo(dirPath);
                 // Equals compares ordinally, so ".xml" does not match a file whose extension is
                 // ".XML".
                 fileList = dirInfo.GetFiles("*.*").Where(s => s.Extension.Equals(filterExtension)).ToList();
            }
                
            return fileList;
        }

        private string GetFilterExtension(string filterString)
        {
           
            // Takes the second '|' segment and strips '*', so "XML files|*.xml" gives ".xml". A
            // filter without '|' throws IndexOutOfRangeException.
            return filterString.Split('|')[1].Replace("*", "");
            
        }

        #endregion
    }
}
