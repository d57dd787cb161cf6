using System;
using System.Text;

namespace SmartDeviceGUI.Tools
{
	/// <summary>
	/// Decodes the discharger's calibration record, a flat array of 32-bit words, into two groups,
	/// each followed by its own checksum word.
	/// </summary>
	public class DischargerCalibrationData
	{
		public const int DISCH_SYS_SERIALNR_SIZE = 8;
		public const int DISCH_SYS_SIGNATURE_SIZE = 32;

		public _disch_calib_rev_0 grp_0;
		public UInt16 checksum_grp_0;
		public _disch_calib_rev_1 grp_1;
		public UInt16 checksum_grp_1;

		/// <summary>
		/// Needs at least 91 words: 79 for group 0 (indices 0-78) and 12 for group 1 (79-90). A
		/// shorter array throws IndexOutOfRangeException, and extra words are ignored. The read
		/// order below is the record layout, so fields must not be reordered.
		/// </summary>
		public DischargerCalibrationData(int[] calibData)
		{
			grp_0 = new _disch_calib_rev_0();
			grp_1 = new _disch_calib_rev_1();

			int index = 0;
			// Float fields are stored as raw IEEE-754 bit patterns in the int words and are
			// reinterpreted, not converted numerically.
			grp_0.v_int_g1_gain = Data32toFloat(calibData[index++]);             //!< Gain value for integrator 1
			grp_0.v_int_g10_gain = Data32toFloat(calibData[index++]);            //!< Gain value for integrator 10
			grp_0.v_int_g100_gain = Data32toFloat(calibData[index++]);           //!< Gain value for integrator 100
			grp_0.v_int_g1000_gain = Data32toFloat(calibData[index++]);          //!< Gain value for integrator 1000
			grp_0.i_lem_gain = Data32toFloat(calibData[index++]);                //!< Gain value for current measurement
			grp_0.i_lem_offset = Data32toFloat(calibData[index++]);              //!< Offset value for current measurement
			grp_0.vcm_gain = Data32toFloat(calibData[index++]);                  //!< Gain value for voltage measurement of storage capacitor
			grp_0.vcm_offset = Data32toFloat(calibData[index++]);                //!< Offset value for voltage measurement of storage capacitor
			grp_0.vcs_gain = Data32toFloat(calibData[index++]);                  //!< Gain value for voltage measurement of supply capacitor
			grp_0.vcs_offset = Data32toFloat(calibData[index++]);                //!< Offset value for voltage measurement of supply capacitor
			grp_0.t2m_gain = Data32toFloat(calibData[index++]);                  //!< Gain value for temperature 2 measurement (M2)
			grp_0.t2m_offset = Data32toFloat(calibData[index++]);                //!< Offset value for temperature 2 measurement (M2)
			grp_0.t2s_gain = Data32toFloat(calibData[index++]);                  //!< Gain value for temperature 2 measurement (S2)
			grp_0.t2s_offset = Data32toFloat(calibData[index++]);                //!< Offset value for temperature 2 measurement (S2)

			// PID coefficients are plain integers, so they are copied without reinterpretation.
			// The index is advanced once per block of five.
			grp_0.currentPID_P = (calibData[index]);                //!< PID coefficent for current loop
			grp_0.currentPID_I = (calibData[index + 1]);                //!< PID coefficent for current loop
			grp_0.currentPID_D = (calibData[index + 2]);                //!< PID coefficent for current loop
			grp_0.currentPID_Postscale = (calibData[index + 3]);                //!< PID coefficent for current loop
			grp_0.currentPID_Prescale = (calibData[index + 4]);                //!< PID coefficent for current loop
			index += 5;

			grp_0.powerPID_P = (calibData[index]);                    //!< PID coefficent for power loop
			grp_0.powerPID_I = (calibData[index + 1]);                //!< PID coefficent for power loop
			grp_0.powerPID_D = (calibData[index + 2]);                //!< PID coefficent for power loop
			grp_0.powerPID_Postscale = (calibData[index + 3]);                //!< PID coefficent for power loop
			grp_0.powerPID_Prescale = (calibData[index + 4]);                    //!< PID coefficent for power loop
			index += 5;

			grp_0.resistancePID_P = (calibData[index]);               //!< PID coefficent for resistance loop
			grp_0.resistancePID_I = (calibData[index + 1]);               //!< PID coefficent for resistance loop
			grp_0.resistancePID_D = (calibData[index + 2]);               //!< PID coefficent for resistance loop
			grp_0.resistancePID_Postscale = (calibData[index + 3]);               //!< PID coefficent for resistance loop
			grp_0.resistancePID_Prescale = (calibData[index + 4]);               //!< PID coefficent for resistance loop
			index += 5;
			grp_0.temp_gain = Data32toFloat(calibData[index++]);              //!< Gain value for temperature measurement
			// Unlike temp_gain, the offset stays a raw integer and is not reinterpreted as a
			// float.
			grp_0.temp_offset = (calibData[index++]);             //!< Offset value for temperature measurement
			// The round trip through bytes keeps the bit pattern unchanged, so negative ints
			// become large unsigned values (for example, -1 becomes 0xFFFFFFFF).
			grp_0.calDateTime[0] = BitConverter.ToUInt32(BitConverter.GetBytes(calibData[index++]), 0);             //!< BCD-coded time from RTC when calibration was set
			grp_0.calDateTime[1] = BitConverter.ToUInt32(BitConverter.GetBytes(calibData[index++]), 0);             //!< BCD-coded date-time from RTC when calibration was set

			// The loop count must match the array size allocated in _disch_calib_rev_0, or the
			// assignment overruns the array.
			for (int i = 0; i < DISCH_SYS_SERIALNR_SIZE; i++)
			{
				grp_0.sysSerialNr[i] = (BitConverter.ToUInt32(BitConverter.GetBytes(calibData[index++]), 0));               //!< System serial number
			}
			grp_0.sysVariant = (int)(calibData[index++]);                  //!< System variant (if the base system can be extended with different gates)
			for (int i = 0; i < DISCH_SYS_SIGNATURE_SIZE; i++)
			{
				grp_0.sysSignature[i] = (BitConverter.ToUInt32(BitConverter.GetBytes(calibData[index++]), 0));               //!< Reserved space used for checksum and signature check
			}

			grp_0.scale_R_disp_1 = Data32toFloat(calibData[index++]);              //!< Gain value for resistance display scale 1
			grp_0.scale_R_disp_2 = Data32toFloat(calibData[index++]);              //!< Gain value for resistance display scale 2
			grp_0.scale_R_disp_4 = Data32toFloat(calibData[index++]);              //!< Gain value for resistance display scale 4
			grp_0.scale_R_disp_8 = Data32toFloat(calibData[index++]);              //!< Gain value for resistance display scale 8
			// Only the low 16 bits of the word are kept (for example, 0x0001ABCD becomes 0xABCD).
			// The checksum is stored but not compared here.
			checksum_grp_0 = (UInt16)calibData[index++];                          //!< CRC-16 checksum of all values above, calculated in calibration software

			// Group 1 starts directly after the group 0 checksum, at index 79.
			grp_1.MaxPower = calibData[index++];             //!< Max power for halfH gate
			grp_1.MaxVoltOverRes = calibData[index++];       //!< Max voltage over resistor halfH gate
			grp_1.MaxVoltTotal = calibData[index++];         //!< Max total voltage for resistor halfH gate
			grp_1.DropOverHi = calibData[index++];           //!< Drop over Hi for halfH gate
			grp_1.DropOverLo = calibData[index++];           //!< Drop over Lo for halfH gate
			grp_1.DropOverDiode = calibData[index++];        //!< Drop over Diodes for halfH gate
			grp_1.MaxTransCurrent = calibData[index++];       //!< Max transient current halfH gate
			grp_1.MaxTransMeanCurrent = calibData[index++];   //!< Max transient mean current halfH gate
			grp_1.MaxDiffMeasCurrent = calibData[index++];    //!< Max difference between two current measurements in direction A and B
			grp_1.WarnCurVal = calibData[index++];           //!< Warning value for current in discharger
			grp_1.StopCurVal = calibData[index++];          //!< Stop value for current in discharger
			// This is the last word read, at index 90.
			checksum_grp_1 = (UInt16)calibData[index++];                          //!< CRC-16 checksum of all values above, calculated in calibration software
		}

		/// <summary>
		/// Reinterprets the bits. For example, 0x3F800000 becomes 1.0f. Both conversions use the
		/// machine's byte order, so the bit pattern is preserved.
		/// </summary>
		private static float Data32toFloat(int data32)
		{
			return BitConverter.ToSingle(BitConverter.GetBytes(data32), 0);
		}

		/// <summary>
		/// Lists only the first eight group 0 values, one per line.
		/// </summary>
		public override string ToString()
		{
			string res = string.Empty;
			res += "grp_0.v_int_g1_gain    = " + grp_0.v_int_g1_gain.ToString("G") + "\r\n";
			res += "grp_0.v_int_g10_gain   = " + grp_0.v_int_g10_gain.ToString("G") + "\r\n";
			res += "grp_0.v_int_g100_gain  = " + grp_0.v_int_g100_gain.ToString("G") + "\r\n";
			res += "grp_0.v_int_g1000_gain = " + grp_0.v_int_g1000_gain.ToString("G") + "\r\n";
			res += "grp_0.i_lem_gain       = " + grp_0.i_lem_gain.ToString("G") + "\r\n";
			res += "grp_0.i_lem_offset     = " + grp_0.i_lem_offset.ToString("G") + "\r\n";
			res += "grp_0.vcm_gain         = " + grp_0.vcm_gain.ToString("G") + "\r\n";
			res += "grp_0.vcm_offset       = " + grp_0.vcm_offset.ToString("G") + "\r\n";
			return res;
		}

		/// <summary>
		/// Runs every check rather than stopping at the first failure, so retStr collects all
		/// problems. Text is appended, never cleared, and the caller owns the initial contents.
		/// Returns false if any check fails.
		/// </summary>
		public bool Validate(ref string retStr)
		{
			bool result = true;
			// A calibration date counts as unset only when both BCD words are zero.
			if (grp_0.calDateTime[0] == 0 && grp_0.calDateTime[1] == 0)
			{
				result = false;
				retStr += "Calibration date not set\r\n";
			}
			if (grp_0.i_lem_gain > 0.2 || grp_0.i_lem_gain < 0.01)
			{
				result = false;
				retStr += "i_lem_gain = " + grp_0.i_lem_gain + "\r\n";
			}
			if (grp_0.v_int_g1_gain > 1.2 || grp_0.v_int_g1_gain < 0.8)
			{
				result = false;
				retStr += "v_int_g1_gain = " + grp_0.v_int_g1_gain + "\r\n";
			}
			if (grp_0.v_int_g10_gain > 12 || grp_0.v_int_g10_gain < 8)
			{
				result = false;
				retStr += "v_int_g10_gain = " + grp_0.v_int_g10_gain + "\r\n";
			}
			if (grp_0.v_int_g100_gain > 120 || grp_0.v_int_g100_gain < 80)
			{
				result = false;
				retStr += "v_int_g100_gain = " + grp_0.v_int_g100_gain + "\r\n";
			}
			// Adjacent integrator ranges must scale by 10. For example, g1 = 1.0 with g10 = 10.05
			// passes, but g10 = 10.2 fails. Tolerances grow with the range: 0.1, then 1.0, then
			// 10.0.
			if (Math.Abs(grp_0.v_int_g1_gain * 10 - grp_0.v_int_g10_gain) > 0.1)
			{
				result = false;
				retStr += "v_int_g1_gain*10 != v_int_g10_gain\r\n";
			}
			if (Math.Abs(grp_0.v_int_g10_gain * 10 - grp_0.v_int_g100_gain) > 1.0)
			{
				result = false;
				retStr += "v_int_g10_gain*10 != v_int_g100_gain\r\n";
			}
			if (Math.Abs(grp_0.v_int_g1_gain * 100 - grp_0.v_int_g100_gain) > 10.0)
			{
				result = false;
				retStr += "v_int_g1_gain*100 != v_int_g100_gain\r\n";
			}
			if (grp_0.vcm_gain > 160 || grp_0.vcm_gain < 50)
			{
				result = false;
				retStr += "vcm_gain = " + grp_0.vcm_gain + "\r\n";
			}
			if (grp_0.vcm_offset > 200 || grp_0.vcm_offset < 40)
			{
				result = false;
				retStr += "vcm_offset = " + grp_0.vcm_offset + "\r\n";
			}

			return result;
		}

		/// <summary>
		/// This is a class, so its arrays are allocated per instance. Its constructor must run
		/// before DischargerCalibrationData fills the arrays.
		/// </summary>
		public class _disch_calib_rev_0
		{
			#region USED_FOR_CONFIGURATION
			public float v_int_g1_gain;             //!< Gain value for integrator 1
			public float v_int_g10_gain;            //!< Gain value for integrator 10
			public float v_int_g100_gain;           //!< Gain value for integrator 100
			public float v_int_g1000_gain;          //!< Gain value for integrator 1000
			public float i_lem_gain;                //!< Gain value for current measurement
			public float i_lem_offset;              //!< Offset value for current measurement
			public float vcm_gain;                  //!< Gain value for voltage measurement of storage capacitor
			public float vcm_offset;                //!< Offset value for voltage measurement of storage capacitor
			public float vcs_gain;                  //!< Gain value for voltage measurement of supply capacitor
			public float vcs_offset;                //!< Offset value for voltage measurement of supply capacitor
			public float t2m_gain;                  //!< Gain value for temperature 2 measurement (M2)
			public float t2m_offset;                //!< Offset value for temperature 2 measurement (M2)
			public float t2s_gain;                  //!< Gain value for temperature 2 measurement (S2)
			public float t2s_offset;                //!< Offset value for temperature 2 measurement (S2)

			public int currentPID_P;                //!< PID coefficent for current loop
			public int currentPID_I;                //!< PID coefficent for current loop
			public int currentPID_D;                //!< PID coefficent for current loop
			public int currentPID_Postscale;        //!< PID coefficent for current loop
			public int currentPID_Prescale;         //!< PID coefficent for current loop

			public int powerPID_P;                  //!< PID coefficent for power loop
			public int powerPID_I;                  //!< PID coefficent for power loop
			public int powerPID_D;                  //!< PID coefficent for power loop
			public int powerPID_Postscale;          //!< PID coefficent for power loop
			public int powerPID_Prescale;           //!< PID coefficent for power loop

			public int resistancePID_P;             //!< PID coefficent for resistance loop
			public int resistancePID_I;             //!< PID coefficent for resistance loop
			public int resistancePID_D;             //!< PID coefficent for resistance loop
			public int resistancePID_Postscale;             //!< PID coefficent for resistance loop
			public int resistancePID_Prescale;             //!< PID coefficent for resistance loop
			#endregion

			#region TEMPERATURE_MEASUREMENT
			public float temp_gain;                 //!< Gain value for temperature measurement
			public int temp_offset;                //!< Offset value for temperature measurement

			#endregion

			#region AUTO_FILL // The values in these fields are not transfered from PC to uC
			/// <summary>
			/// Element 0 holds the time and element 1 holds the date-time, in the order they are
			/// read from the record.
			/// </summary>
			public UInt32[] calDateTime;                  //!< BCD-coded time from RTC when calibration was set
			#endregion

			#region FOR_IDENTIFICATION
			public UInt32[] sysSerialNr;             //!< System serial number
			public int sysVariant;                  //!< System variant (if the base system can be extended with different gates)
			public UInt32[] sysSignature;            //!< Reserved space used for checksum and signature check
			#endregion

			#region FOR_DISPLAY_SCALING

			public float scale_R_disp_1; //! gain for display resistance scale = 1 mO;
			public float scale_R_disp_2; //! gain for display resistance scale = 2 mO;
			public float scale_R_disp_4; //! gain for display resistance scale = 4 mO;
			public float scale_R_disp_8; //! gain for display resistance scale = 8 mO;

			#endregion

			/// <summary>
			/// The array lengths fixed here are the counts that the parsing loops depend on.
			/// </summary>
			public _disch_calib_rev_0()
			{
				calDateTime = new UInt32[2];
				sysSerialNr = new UInt32[DISCH_SYS_SERIALNR_SIZE];
				sysSignature = new UInt32[DISCH_SYS_SIGNATURE_SIZE];
			}
		};

		/// <summary>
		/// This is a value type, so copying grp_1 copies all fields; changes made to a copy do not
		/// reach this object.
		/// </summary>
		public struct _disch_calib_rev_1
		{
			public int MaxPower;             //!< Max power for halfH gate
			public int MaxVoltOverRes;       //!< Max voltage over resistor halfH gate
			public int MaxVoltTotal;         //!< Max total voltage for resistor halfH gate
			public int DropOverHi;           //!< Drop over Hi for halfH gate
			public int DropOverLo;           //!< Drop over Lo for halfH gate
			public int DropOverDiode;        //!< Drop over Diodes for halfH gate
			public int MaxTransCurrent;       //!< Max transient current halfH gate
			public int MaxTransMeanCurrent;   //!< Max transient mean current halfH gate
			public int MaxDiffMeasCurrent;    //!< Max difference between two current measurements in direction A and B
			public int WarnCurVal;           //!< Warning value for current in discharger
			public int StopCurVal;          //!< Stop value for current in discharger
		};
	}
}
