/*
 * Contract for a folder source: its path, display name, filter and filtered file listing.
 */
using System.Collections.Generic;
using System.IO;

namespace TestManager
{
    public interface IDrive
    {
        string Path { get; set; }
        string DriveName { get; set; }
        string Filter { get; set; }

        List<FileInfo> GetFiles(string dirPath, string filter);

    }
}
