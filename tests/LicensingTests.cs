/*
 * Tests EltatixLicense against license files written to the temporary folder. A file made here
 * fails verification. The option is read from the file's option element or, without one, derived
 * from its features. With no license file, the static properties return desktop defaults.
 */
using System.IO;
using Licensing;
using Xunit;

namespace Tests
{
    public class LicensingTests
    {
        static string LicenseFile(string features, string option)
        {
            string path = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            // The file holds only a product, an optional option element, the serial number
            // SIMULATOR and the given feature elements.
            File.WriteAllText(path, "<license><product>P</product>" + option +
                "<serialnumber>SIMULATOR</serialnumber>" + features + "</license>");
            return path;
        }

        [Fact]
        public void NoLicenceMadeHereVerifies()
        {
            string path = LicenseFile("<feature>HICURRENT</feature>", "<option>950</option>");
            Assert.Equal(EltatixLicense.LicenseStatus.VerifyFails, EltatixLicense.VerifyLicense(path));
        }

        [Fact]
        public void OptionComesFromTheFileOrElseFromItsFeatures()
        {
            Assert.Equal("950", EltatixLicense.GetLicenseOption(LicenseFile("", "<option>950</option>")));
            // With no option element, these five features give 930 with "+FTP" appended. A single
            // NONE feature gives 910.
            Assert.Equal("930+FTP", EltatixLicense.GetLicenseOption(LicenseFile(
                "<feature>HICURRENT</feature><feature>BVM</feature><feature>CHARGING</feature><feature>REPORT</feature><feature>FTP</feature>", "")));
            Assert.Equal("910", EltatixLicense.GetLicenseOption(LicenseFile("<feature>NONE</feature>", "")));
        }

        [Fact]
        public void WithoutALicenceFileTheDesktopDefaultsApply()
        {
            // No license file is loaded here, so these values come from the defaults: HIGH_CURRENT
            // as the maximum current, BVM and FTP both on, and type "ELTATIX 950+FTP".
            Assert.Equal(EltatixLicense.HIGH_CURRENT, EltatixLicense.MaxCurrent);
            Assert.True(EltatixLicense.HaveBVM && EltatixLicense.HaveFTP);
            Assert.Equal("ELTATIX 950+FTP", EltatixLicense.EltatixType);
        }
    }
}
