/*
 * Holds the device license as one shared static record and answers feature and limit questions
 * from it. The static constructor builds a platform-dependent file path. It then either loads that
 * file and checks it against the serial from GetUISerial, or, when no file exists, builds a
 * default in-memory license that differs by platform. RestoreLicense and UpdateLicense swap the
 * file on disk with a ".backup" copy and reload the shared record. VerifyLicense and
 * GetLicenseOption only inspect a given file. The limit and feature properties and EltatixType all
 * read the shared record.
 */
using System;
using System.Linq;
using System.Text;
using LowLevel;
using System.Text.RegularExpressions;
using System.IO;
using System.Reflection;

namespace Licensing
{
    public class EltatixLicense
    {
        /// <summary>
        /// The upper-case names are aliases with the same values, so VERIFY_FAILED == VerifyFails;
        /// numerically OK is 0, SerialNumberMissmatch 1 and VerifyFails 2.
        /// </summary>
        public enum LicenseStatus { OK, SerialNumberMissmatch, VerifyFails, DIFFERENT_SERIALNUMBER = SerialNumberMissmatch, VERIFY_FAILED = VerifyFails };
        private const string HICURRENT = "HICURRENT";
        private const string HIPOWER = "HIPOWER";
        private const string HIVOLTAGE = "HIVOLTAGE";
        private const string BVM = "BVM";
        private const string REPORT = "REPORT";
        private const string FTP = "FTP";
        private const string CHARGING = "CHARGING";
        private const string NONE = "NONE";
        private const string FILEPATH_WINCE = @"SDMemory\LicenseFile.xml";
        private const string FILEPATH_WIN="LicenseFile.xml";
        /// <summary>
        /// These limits are public and writable, so MaxCurrent and MaxPower return whatever they
        /// hold at the time of the call.
        /// </summary>
        public static double HIGH_CURRENT = 220.0;
        public static double LOW_CURRENT = 110.0;
        public static double HIGH_POWER = 20000;
        public static double NORM_POWER = 15000;
        /// <summary>
        /// Replaced by the static constructor, RestoreLicense and UpdateLicense; every property
        /// below reads it without a null check.
        /// </summary>
        private static license License;

        static EltatixLicense()
        {
            string licensePath;
            if (Environment.OSVersion.Platform == PlatformID.WinCE)
            {
                licensePath = FILEPATH_WINCE;
            }
            else
            {
                licensePath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().GetName().CodeBase) + "\\" + FILEPATH_WIN;
                licensePath = licensePath.Replace("file:\\", "");
            }

            // A missing file is not an error: a default license is built and never passes through
            // Verify or the serial check.
            if (!File.Exists(licensePath))
            {
                License = new license();
                License.product = "ELTATIX";
                License.model = "ELTATIX 900";
                License.serialnumber = GetUISerial();
                if (Environment.OSVersion.Platform == PlatformID.WinCE)
                {
                    License.option = "910";
                    License.feature = new string[] { "" };
                }
                else
                {
                    License.option = "950+FTP";
                    // The desktop default is a single array element with slash-joined names, and
                    // HICURRENT appears twice in it.
                    License.feature = new string[] {   "HICURRENT/" +
                                            "HICURRENT/" +
                                            "HIPOWER/" +
                                            "HIVOLTAGE/" +
                                            "REPORT/" +
                                            "BVM/" +
                                            "CHARGING/" +
                                            "FTP"};
                }
            }
            else
            {
                // Any exception thrown here escapes the static constructor as a
                // TypeInitializationException, and the class stays unusable for the rest of the
                // process.
                License = license.Load(licensePath);
                if (!License.Verify())
                    throw new Exception("License does not verify");
                if (License.serialnumber != GetUISerial())
                    throw new Exception("License serial number does is not the same as this machines serial number");
            }

        }

        /// <summary>
        /// Restore backup of license file, settings can be affect
        /// </summary>
        /// <returns></returns>
        public static bool RestoreLicense()
        {
            string path;
            if (Environment.OSVersion.Platform == PlatformID.WinCE)
            {
                path = FILEPATH_WINCE;
            }
            else
            {
                path = Path.GetDirectoryName(Assembly.GetExecutingAssembly().GetName().CodeBase) + "\\" + FILEPATH_WIN;
                path = path.Replace("file:\\", "");
            }
            // Without a backup the method returns false and leaves both the file and the shared
            // record unchanged.
            if(File.Exists(path+".backup"))
            {
                // File.Move fails when the destination exists, so the current file is deleted
                // first; the backup is consumed by the move.
                if (File.Exists(path))
                    File.Delete(path);
                File.Move(path + ".backup", path);
                // By the time Verify or the serial check throws, the file is already replaced and
                // License already holds the rejected record.
                License = license.Load(path);
                if (!License.Verify())
                    throw new Exception("License does not verify");
                if (License.serialnumber != GetUISerial())
                    throw new Exception("License serial number does is not the same as thish machines serial number");
                return true;
            }
            return false;
        }

        /// <summary>
        /// Update license file, settings can be affect
        /// </summary>
        /// <param name="newPath"></param>
        /// <returns></returns>
        public static bool UpdateLicense(string newPath)
        {
            string path;
            if (Environment.OSVersion.Platform == PlatformID.WinCE)
            {
                path = FILEPATH_WINCE;
            }
            else
            {
                path = Path.GetDirectoryName(Assembly.GetExecutingAssembly().GetName().CodeBase) + "\\" + FILEPATH_WIN;
                path = path.Replace("file:\\", "");
            }
            // Keeps exactly one previous copy: an older backup is dropped and the current file
            // becomes the new backup. File.Copy below would fail if the target still existed.
            if (File.Exists(path))
            {
                if (File.Exists(path + ".backup"))
                    File.Delete(path + ".backup");
                File.Move(path, path + ".backup");
            }
            File.Copy(newPath, path);
            // If verification throws, the new file stays in place, and RestoreLicense can bring
            // back the previous copy from the backup.
            License = license.Load(path);
            if (!License.Verify())
                throw new Exception("License does not verify");
            if (License.serialnumber != EltatixLicense.GetUISerial())
                throw new Exception("License serial number does is not the same as thish machines serial number");
            // Never returns false; every failure surfaces as an exception.
            return true;
        }
        /// <summary>
        /// Verify license
        /// </summary>
        /// <param name="filePath"></param>
        /// <returns>0 if verify ok, 1 if serialnumber fail, 2 if verify fail</returns>
        public static LicenseStatus VerifyLicense(string filePath)
        {
            // Reads the given file only; neither the shared License nor any file on disk is
            // changed.
            license tempLicense = license.Load(filePath);
            if (!tempLicense.Verify())
                return LicenseStatus.VerifyFails;
            if (tempLicense.serialnumber != GetUISerial())
                return LicenseStatus.SerialNumberMissmatch;
            return LicenseStatus.OK;
        }

        /// <summary>
        /// Return license option. Some old licenses does not have option string set
        /// this function tries to compleate option string. (950+FTP)
        /// </summary>
        /// <param name="filePath"></param>
        /// <returns></returns>
        public static string GetLicenseOption(string filePath)
        {
            license tempLicense = license.Load(filePath);
            // Licenses without an option string get one derived from their feature list.
            if (tempLicense.option != null)
                return tempLicense.option;
            else
                return Features2Option(tempLicense); ;
        }

        public static double MaxCurrent
        {
            get
            {
                // Picks one of the two public current limits depending on whether the feature is
                // present.
                if (License.FeatureCollection.Contains(HICURRENT))
                    return HIGH_CURRENT;
                else
                    return LOW_CURRENT;
            }
        }

        public static double MaxPower
        {
            get
            {
                if (License.FeatureCollection.Contains(HIPOWER))
                    return HIGH_POWER;
                else
                    return NORM_POWER;
            }
        }

        public static double MaxVoltage
        {
            get
            {
                // Unlike current and power, these voltage limits are fixed values, not public
                // fields.
                if (License.FeatureCollection.Contains(HIVOLTAGE))
                    return 500.0;
                else
                    return 300.0;
            }
        }

        public static bool HaveBVM
        {
            get
            { return License.FeatureCollection.Contains(BVM); }
        }
        public static bool HaveReporting
        {
            get
            { return License.FeatureCollection.Contains(REPORT); }
        }
        public static bool HaveFTP
        {
            get
            { return License.FeatureCollection.Contains(FTP); }
        }

        public static bool HaveMeassureDuringCharging
        {
            get
            {
                return License.FeatureCollection.Contains(CHARGING);
            }
        }

        /// <summary>
        /// Preleminary code to find option string depending on features in license
        /// Some old license doesn't have option set
        /// </summary>
        /// <param name="l"></param>
        /// <returns></returns>
        private static string Features2Option(license l)
        {
            // Array Contains matches whole elements. Example: features {HICURRENT, BVM, CHARGING,
            // REPORT, FTP} lack HIVOLTAGE, so they give "930", then "930+FTP". A list matching no
            // branch and lacking NONE stays "9x0".
            string option = "9x0";
            if (l.feature.Contains(HICURRENT) && l.feature.Contains(BVM) && l.feature.Contains(CHARGING) &&
                l.feature.Contains(REPORT) && l.feature.Contains(HIVOLTAGE))
                option = "950";
            else if (l.feature.Contains(HICURRENT) && l.feature.Contains(BVM) && l.feature.Contains(CHARGING) && l.feature.Contains(REPORT))
                option = "930";
            else if (l.feature.Contains(NONE))
                option = "910";

            // The FTP suffix is added to whatever base was chosen, including "9x0".
            if (l.feature.Contains(FTP))
                option += "+FTP";
            return option;
        }
        public static string EltatixType
        {
            get
            {
                string ret= string.Empty; 
                // Any exception is logged and the partly built string is returned. For example,
                // "ELTATIX " is returned if Features2Option throws on a null feature list.
                try
                {
                    ret += License.product != null ? License.product.ToUpper() : "ELTATIX";
                    ret += " ";
                    if (License.option != null)
                        ret += License.option;
                    else
                        ret += Features2Option(License);
                }
                catch (Exception e)
                {
                    Evlevex.Logger.Write("License", Evlevex.Logger.LogLevel.Warning, "Failed reading EltatixType or option", e);
                }
                return ret;
            }
        }

        public static string GetUISerial()
        {
            // Deploy runs on every call, before the platform check, so the simulator path also
            // depends on it.
            LowLevel.Native.Deploy();
            string sn = string.Empty;
            if (Environment.OSVersion.Platform == PlatformID.WinCE)
            {
                using (LowLevel.I2c i = LowLevel.I2c.Create(400000))
                {
                    byte[] buf = new byte[128];
                    // Writes one zero byte to device 0x50 and then reads 128 bytes back into buf.
                    i.WriteAndRead(0x50, new byte[1], 1, buf, 128);
                    // Only bytes 64 to 127 are decoded. ASCII decoding turns any byte above 127
                    // into '?', so '?' is trimmed along with NUL padding.
                    string messageString = System.Text.UTF8Encoding.ASCII.GetString(buf,64,64);
                    messageString = messageString.Trim('\0', '?');
                    // For "MODEL=X;SN=AB12;REV=2" the group yields "AB12". Without an "SN=" match
                    // the serial stays empty, and since \w* may match nothing, "SN=;" also gives
                    // an empty serial.
                    Match m = Regex.Match(messageString, "SN=(?<serNum>\\w*)(;|$)");
                    if (m.Success)
                        sn = m.Result("${serNum}");
                }
            }
            else
            {
                // Off the device the serial is always "SIMULATOR", so a license file used there
                // must carry that serial to pass the checks above.
                sn = "SIMULATOR";
            }
            return sn;
        }
    }
}
