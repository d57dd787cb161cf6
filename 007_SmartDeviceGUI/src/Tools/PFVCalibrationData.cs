/*
 * Parses a device calibration block, delivered as a flat array of 32-bit words, into two groups
 * and range-checks the result. Group 0 holds voltage and current gain/offset pairs for three gain
 * stages, temperature correction, calibration time, serial number, variant and signature. Group 1
 * holds per-fan limits at 50% and 100%. Each group is followed by a checksum word. Validate
 * reports out-of-range values as text, and ToString gives a short summary.
 */
using System;
using System.Text;

namespace SmartDeviceGUI.Tools
{
    public class PFVCalibrationData
    {
        public const int PFV_CALIB_NR_OF_STRUCTS = 2;
        public const int PFV_CALIB_SAN_CHK_OFFSET_GRP_0 = 0;
        public const int PFV_CALIB_SAN_CHK_OFFSET_GRP_1 = 116;
        public const int PFV_SYS_SERIALNR_SIZE = 8;
        public const int PFV_SYS_SIGNATURE_SIZE = 32;
        public const int PFV_NUMBEROFFANS = 8;

        public _pfv_calib_rev_0 grp_0;
        public UInt16 checksum_grp_0;
        public _pfv_calib_rev_1 grp_1;
        public UInt16 checksum_grp_1;

        /// <summary>
        /// Words are consumed strictly in field order, so the array must hold at least 75 entries:
        /// 57 for group 0, its checksum at index 57, 16 fan words from index 58 and the last
        /// checksum at index 74. A shorter array throws IndexOutOfRangeException.
        /// </summary>
        public PFVCalibrationData(int[] calibData)
        {
            grp_0 = new _pfv_calib_rev_0();
            grp_1 = new _pfv_calib_rev_1();
            int idx = 0;
            // Gains arrive as the raw bit pattern of a float and are reinterpreted, not converted
            // numerically.
            grp_0.vm_g1 = Data32toFloat(calibData[idx++]);
            grp_0.vm_g1_offset = (Int32)calibData[idx++];
            grp_0.vm_g10 = Data32toFloat(calibData[idx++]);
            grp_0.vm_g10_offset = (Int32)calibData[idx++];
            grp_0.vm_g100 = Data32toFloat(calibData[idx++]);
            grp_0.vm_g100_offset = (Int32)calibData[idx++];

            grp_0.am_g1 = Data32toFloat(calibData[idx++]);
            grp_0.am_g1_offset = (Int32)calibData[idx++];
            grp_0.am_g10 = Data32toFloat(calibData[idx++]);
            grp_0.am_g10_offset = (Int32)calibData[idx++];
            grp_0.am_g100 = Data32toFloat(calibData[idx++]);
            grp_0.am_g100_offset = (Int32)calibData[idx++];
            grp_0.temp_gain = Data32toFloat(calibData[idx++]);
            grp_0.temp_offset = (Int32)calibData[idx++];

            grp_0.calDateTime[0] = (UInt32)calibData[idx++];
            grp_0.calDateTime[1] = (UInt32)calibData[idx++];

            for (int i = 0; i < PFV_SYS_SERIALNR_SIZE; i++)
                grp_0.sysSerialNr[i] = (UInt32)calibData[idx++];
            grp_0.sysVariant = (Int32)calibData[idx++];
            for (int i = 0; i < PFV_SYS_SIGNATURE_SIZE; i++)
                grp_0.sysSignature[i] = (UInt32)calibData[idx++];

            // The cast keeps only the low 16 bits of the word.
            checksum_grp_0 = (UInt16)calibData[idx++];

            for (int i = 0; i < PFV_NUMBEROFFANS; i++)
                grp_1.FAN_DRAIN_LIMITS_50[i] = (UInt32)calibData[idx++];
            for (int i = 0; i < PFV_NUMBEROFFANS; i++)
                grp_1.FAN_DRAIN_LIMITS_100[i] = (UInt32)calibData[idx++];

            checksum_grp_1 = (UInt16)calibData[idx++];
        }

        public override string ToString()
        {
            string r = string.Empty;
            r += "grp_0.am_g1   = " + grp_0.am_g1.ToString("G") + "\r\n";
            r += "grp_0.am_g10  = " + grp_0.am_g10.ToString("G") + "\r\n";
            r += "grp_0.am_g100 = " + grp_0.am_g100.ToString("G") + "\r\n";
            r += "grp_0.vm_g1   = " + grp_0.vm_g1.ToString("G") + "\r\n";
            r += "grp_0.vm_g10  = " + grp_0.vm_g10.ToString("G") + "\r\n";
            r += "grp_0.vm_g100 = " + grp_0.vm_g100.ToString("G") + "\r\n";

            r += "Calibrated Fan Tachos\r\n";
            for (int i = 0; i < PFV_NUMBEROFFANS; i++)
                r += grp_1.FAN_DRAIN_LIMITS_50[i] + "; ";
            r += "\r\n";
            for (int i = 0; i < PFV_NUMBEROFFANS; i++)
                r += grp_1.FAN_DRAIN_LIMITS_100[i] + "; ";
            return r;
        }

        /// <summary>
        /// Every check runs, even after a failure, and each failing value appends one line to
        /// retStr. The caller therefore gets the full list, and allOk is false if any line was
        /// added. Checksums, offsets and temperature values are not checked.
        /// </summary>
        public bool Validate(ref string retStr)
        {
            bool allOk = true;

            // A calibration time whose two words are both zero counts as never set.
            if (grp_0.calDateTime[0] == 0 && grp_0.calDateTime[1] == 0)
            {
                allOk = false;
                retStr += "Calibration date not set\r\n";

            }

            // Each higher current stage's allowed band is ten times smaller than the one before:
            // 0.00005 to 0.0002 for g1, 0.000005 to 0.00002 for g10 and 0.0000005 to 0.000002 for
            // g100. The bounds themselves pass.
            if ((grp_0.am_g1 > 0.0002) || (grp_0.am_g1 < 0.00005))
            {
                allOk = false;
                retStr += "grp_0.am_g1 = " + grp_0.am_g1 + "\r\n";
            }
            if ((grp_0.am_g10 > 0.00002) || (grp_0.am_g10 < 0.000005))
            {
                allOk = false;
                retStr += "grp_0.am_g10 = " + grp_0.am_g10 + "\r\n";
            }
            if ((grp_0.am_g100 > 0.000002) || (grp_0.am_g100 < 0.0000005))
            {
                allOk = false;
                retStr += "grp_0.am_g100 = " + grp_0.am_g100 + "\r\n";
            }
            // Voltage gains follow the same tenfold pattern, from 0.05 to 0.15 for g1 down to
            // 0.0005 to 0.0015 for g100.
            if ((grp_0.vm_g1 > 0.15) || (grp_0.vm_g1 < 0.05))
            {
                allOk = false;
                retStr += "grp_0.vm_g1 = " + grp_0.vm_g1 + "\r\n";
            }
            if ((grp_0.vm_g10 > 0.015) || (grp_0.vm_g10 < 0.005))
            {
                allOk = false;
                retStr += "grp_0.vm_g10 = " + grp_0.vm_g10 + "\r\n";
            }
            if ((grp_0.vm_g100 > 0.0015) || (grp_0.vm_g100 < 0.0005))
            {
                allOk = false;
                retStr += "grp_0.vm_g100 = " + grp_0.vm_g100 + "\r\n";
            }

            for (int i = 0; i < PFV_NUMBEROFFANS; i++)
            {
                // The limits for all eight fans are checked, 85 to 115 at 50% and 145 to 185 at
                // 100%. The line for a failing fan shows its value but not its index.
                if ((grp_1.FAN_DRAIN_LIMITS_50[i] > 115) || (grp_1.FAN_DRAIN_LIMITS_50[i] < 85))
                {
                    allOk = false;
                    retStr += "Fan 50% calib = " + grp_1.FAN_DRAIN_LIMITS_50[i] + "\r\n";
                }
                if ((grp_1.FAN_DRAIN_LIMITS_100[i] > 185) || (grp_1.FAN_DRAIN_LIMITS_100[i] < 145))
                {
                    allOk = false;
                    retStr += "Fan 100% calib = " + grp_1.FAN_DRAIN_LIMITS_100[i] + "\r\n";
                }
            }

            return allOk;
        }

        private static float Data32toFloat(Int32 data32)
        {
            // GetBytes and ToSingle use the same machine byte order, so the 32 bits are kept
            // unchanged. For example, 0x3F800000 becomes 1.0f.
            return (float)BitConverter.ToSingle(BitConverter.GetBytes(data32), 0);
        }

        public class _pfv_calib_rev_0
        {
            public float vm_g1;
            public Int32 vm_g1_offset;
            public float vm_g10;
            public Int32 vm_g10_offset;
            public float vm_g100;
            public Int32 vm_g100_offset;

            public float am_g1;
            public Int32 am_g1_offset;
            public float am_g10;
            public Int32 am_g10_offset;
            public float am_g100;
            public Int32 am_g100_offset;
            public float temp_gain;
            public Int32 temp_offset;

            public UInt32[] calDateTime;
            public UInt32[] sysSerialNr;
            public Int32 sysVariant;
            public UInt32[] sysSignature;

            /// <summary>
            /// Array sizes must match the loop counts in the outer constructor, which fill them by
            /// index.
            /// </summary>
            public _pfv_calib_rev_0()
            {
                calDateTime = new UInt32[2];
                sysSerialNr = new UInt32[PFV_SYS_SERIALNR_SIZE];
                sysSignature = new UInt32[PFV_SYS_SIGNATURE_SIZE];
            }
        }

        public class _pfv_calib_rev_1
        {
            public UInt32[] FAN_DRAIN_LIMITS_50;
            public UInt32[] FAN_DRAIN_LIMITS_100;

            /// <summary>
            /// Both arrays hold one slot per fan and are filled in index order by the outer
            /// constructor.
            /// </summary>
            public _pfv_calib_rev_1()
            {
                FAN_DRAIN_LIMITS_50 = new UInt32[PFV_NUMBEROFFANS];
                FAN_DRAIN_LIMITS_100 = new UInt32[PFV_NUMBEROFFANS];
            }
        }
    }
}
