/*
 * Wraps one disc node (0x41) and one fan node, either the VAM at 0x74 or the PFV at 0x52, behind
 * properties that read and write CANopen SDO registers. It also reaches an I2C output port for the
 * buzzer and red ring and an I2C memory that holds revision text. Start sets the shared flags dis,
 * fan, fanId and vamId, and almost every member checks them first, so without a detected node it
 * returns a default instead of touching the bus. The constructor runs Start, optionally Post, then
 * registers Heartbeat with HeartbeatSender; HeartbeatTimeout and ManualFanControl rewire heartbeat
 * and PDO routing between the nodes.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.IO;
using System.Text;
using System.Threading;

using LowLevel;
using Evlevex;


namespace HardwareAbstractionLayer
{
	public class EltatixHal : IEltatixHal, IDisposable
	{

		#region CONSTS

		/// <summary>
		/// Bits of the disc status word read in Status; each bit maps to one EltatixStatus flag.
		/// </summary>
		private const int DISC_STATUS_CON = 0x1;
		private const int DISC_STATUS_RDY = 0x2;

		private const int DISC_STATUS_USES_EXTVOLT = 0x80;
		private const int DISC_STATUS_LOST_CLAMP = 0x2000;
		private const int DISC_STATUS_OVERPOWER = 0x04000;
		private const int DISC_STATUS_OVERDUTY = 0x8000;
		private const int DISC_STATUS_LOST_EXTVOLT = 0x010000;
		private const int DISC_STATUS_CALC_ERROR = 0x20000;
		private const int DISC_STATUS_WD_TIMEOUT = 0x40000;
		private const int DISC_STATUS_WRONG_POLARITY = 0x100000;
		private const int DISC_STATUS_VCM_VINT_DIFF = 0x200000;
		private const int DISC_STATUS_T2M_TOO_HIGH = 0x400000;
		private const int DISC_STATUS_HEAT_PROTECT = 0x800000;
		private const int DISC_STATUS_EXT_WRONG_POL = 0x01000000;
		//exto only. Not documented
		private const int DISC_STATUS_OVER_VOLTAGE = 0x04000000;

		/// <summary>
		/// Bits of the fan status word; Looptest_Any (0x0030) is the OR of the fail and
		/// not-performed bits, so either one raises the single loop-test flag.
		/// </summary>
		private const int Fan_Status_Over_Temp = 0x0001;
		private const int Fan_Status_Emergency_Stop_Occur = 0x0002;
		private const int Fan_Stauts_F1_Opened = 0x04;
		private const int Fan_Status_Temp_Switch_Open = 0x0008;
		private const int Fan_Status_Looptest_Fail = 0x0010;
		private const int Fan_Status_Looptest_Not_Performaned = 0x0020;
		private const int Fan_Status_Looptest_Any = 0x0030;
		private const int Fan_Status_Fan_Drain = 0x0100;
		private const int Fan_Status_Not_Calibrated = 0x0200;
		private const int Fan_Status_Fan_Recalib = 0x0400;

		/// <summary>
		/// FAN_TEMP subindex 0 holds the number of sensors, and subindexes 1..n hold one reading
		/// each.
		/// </summary>
		private const int FAN_SPEED = 0x3101;
		private const int FAN_TEMP = 0x3103;


		/// <summary>
		/// Masks within the single port byte cached in ioBuf.
		/// </summary>
		private const int BUZZER_MASK = 0x01;
		private const int RED_RING_MASK = 0x20; //(1<<5);

		/// <summary>
		/// Base COB-IDs that get a node id OR'd in, e.g. TPDO2 | 0x74 = 0x2F4.
		/// </summary>
		private const int TPDO1 = 0x180;
		private const int TPDO2 = 0x280;
		private const int TPDO3 = 0x380;

		/// <summary>
		/// Bit 31, OR'd into PDO COB-ID writes; unchecked because 0x80000000 exceeds int.MaxValue,
		/// so it is negative as an int.
		/// </summary>
		private const int VALID = unchecked((int)0x80000000);

		#endregion

		public readonly CANopen CANopen;
		private readonly I2c i2c;

		#region private vars
		/// <summary>
		/// dis and fan are true only after Start finds the node running the expected application;
		/// fanId is 0x74 or 0x52, and vamId is nonzero only for 0x74, which gates Shunt, Alarm, Txl
		/// and the VAM PDO writes.
		/// </summary>
		private bool dis;
		private bool fan;
		private int fanId;
		private int vamId;

		/// <summary>The Alert event.</summary>
		private EventHandler alertHandler;

		//state cache
		private int oldPFVStatus;
		/// <summary>
		/// The last words read by Status, used to log only on change and as a fallback after a
		/// timeout.
		/// </summary>
		private int oldDiscStatus;
		private int oldDiscExtra;

		/// <summary>
		/// Readings start at index 1, so index 0 is never filled by T; the length stays 1 until
		/// Start resizes the array.
		/// </summary>
		private double[] t;

		/// <summary>
		/// ioSync guards ioBuf, a byte read once from the port and then kept as the local copy.
		/// </summary>
		private object ioSync;
		private byte[] ioBuf;

		/// <summary>
		/// Holds the last value assigned to HeartbeatTimeout, whether or not the node writes
		/// succeeded.
		/// </summary>
		private double consumerTime;
		#endregion

		public EltatixHal(bool start) : this(start, true)
		{ }
		public EltatixHal(bool start, bool post)
		{
			// CAN runs at 1,000,000 bit/s and I2C at 400,000 Hz.
			CANopen = new CANopen(1000 * 1000);
			i2c = I2c.Create(400 * 1000);
			t = new double[1];
			ioSync = new object();

			Logg(Logger.LogLevel.debug,"Ctor(" + start + ", " + post + ")");

			if (start)
			{
				Start();
			}

			// Building Revisions performs I2C reads, plus SDO reads for any node found by Start.
			Logg(Logger.LogLevel.debug,"Revisions: " + this.Revisions);
			if (post)
			{
				// With post set, the constructor blocks for about 9 s in total.
				Thread.Sleep(2000);	// wait 2 sec before posting
				Post();
				Thread.Sleep(7000);	// wait 7 sec until ready
			}

			// HeartbeatSender now calls Heartbeat to emit this host's heartbeat frames.
			HeartbeatSender.Instance.SetHeartbeatFunction(Heartbeat);

		}

		#region Public functions
		/// <summary>
		/// Does nothing without a fan; the write goes to whichever node fanId selected.
		/// </summary>
		public void Post()
		{
			if (fan)
			{
				//POST = Post On Start-up Test
				CANopen.SdoDownload(fanId, 0x320D, 0, 0x01);

			}

		}

		/// <summary>
		/// Starts the disc and fan nodes if they are not already running.
		/// </summary>
		/// <returns>True if both the disc and the fan are running.</returns>
		public bool Start()
		{

			// If the application is already running, no start request is sent; otherwise a start
			// request goes to node 0x01, followed by a 2 s wait, and then 0x41 is polled again.
			dis = IsRunning(0x41, 0x04) || (Start(0x01) && IsRunning(0x41, 0x04));

			// The VAM is tried first and the PFV only if it fails, so vamId stays 0 with a PFV; t
			// is then sized to the fan's sensor count plus one, or 7 without a fan.
			if ((fan = IsRunning(0x74, 0x07) || (Start(0x04) && IsRunning(0x74, 0x07))))
				fanId = vamId = 0x74; // VAM node id
			else
				if ((fan = IsRunning(0x52, 0x05) || (Start(0x02) && IsRunning(0x52, 0x05))))
					fanId = 0x52; // PFV node id

			//get temperature. allocate array and get length.
			t = new double[(fan ? CANopen.SdoUpload(fanId, FAN_TEMP, 0) : 6) + 1];

			string msg="";
			if (!dis)
			{
				msg="Cannot connect to Disc";
				Evlevex.Logger.Write("HAL", Logger.LogLevel.debug, msg);
			}
			if (!fan)
			{
				msg="Cannot connect to PFV";
				Evlevex.Logger.Write("HAL", Logger.LogLevel.debug, msg);
			}

			return dis && fan;
		}
		/// <summary>
		/// Any exception returns false at once, skipping the 2 s wait that otherwise gives the node
		/// time before IsRunning polls it.
		/// </summary>
		private bool Start(int nodeId)
		{
			try
			{
				CANopen.SdoDownload(nodeId, 0x6301, 0, 0);
			}
			catch (Exception)
			{
				return false;	// return before waiting
			}
			Thread.Sleep(2000); // wait 2 s
			return true;
		}
		/// <summary>
		/// Register 0x100C must equal the expected application code; any exception counts as not
		/// running, so an absent node lets Start fall through to the next option.
		/// </summary>
		private bool IsRunning(int nodeId, int app)
		{
			//check that right app is running on node
			try
			{
				return CANopen.SdoUpload(nodeId, 0x100C, 0) == app;
			}
			catch (Exception)
			{
				return false;	// not responding
			}
		}

		#endregion

		#region public events
		/// <summary>Alert here.</summary>
		public event EventHandler Alert
		{
			// Synchronized locks the instance, so adding and removing handlers are serialized.
			[MethodImpl(MethodImplOptions.Synchronized)]
			add {
				alertHandler += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove {
				alertHandler -= value;
			}
		}

		/// <summary>Raise/Call/Invoke this when an event occurs.</summary>
		protected virtual void OnAlert(EventArgs e)
		{
			if (alertHandler != null)
				alertHandler(this, e);
		}

		#endregion


		#region EltatixStatus
		public EltatixStatus Status
		{
			get
			{
				// Absent nodes leave their word at 0, so all of their flags read false.
				int ds = 0, ps = 0, dx = 0;
				// dx is read in its own try so a failure there keeps dx 0 without losing ds and
				// ps; only TimeoutException falls back to the cache, and other exceptions
				// propagate.
				try
				{
					//NODE 65 _ DISC
					ds = dis ? CANopen.SdoUpload(0x41, 0x1002, 0) : 0;
					//node 116 OR 82 See fanId _ PFV OR VAM
					ps = fan ? CANopen.SdoUpload(fanId, 0x1002, 0) : 0;
					//node 65 _ DISC
					try { dx = dis ? CANopen.SdoUpload(0x41, 0x304D, 0) : 0; }
					catch (Exception) { }
				}
				catch (TimeoutException e)
				{
					Logger.Write("HAL", Logger.LogLevel.debug, "Exception in Status", e);
					//can't do much more here. just return the previous state
					ds = oldDiscStatus;
					ps = oldPFVStatus;
					dx = oldDiscExtra;
				}

				// Logs only when a word changes, then updates the cache.
				if (oldDiscStatus != ds || oldPFVStatus != ps || oldDiscExtra != dx)
				{
					Logger.Write("HAL", Logger.LogLevel.debug, "Disc: " + (dis ? ds.ToString("X8") : "no Disc") + " PFV: " + (fan ? ps.ToString("X8") : "no PFV") + " Extra: " + (dis ? dx.ToString("X8") : "no Disc"));
					oldDiscStatus = ds;
					oldPFVStatus = ps;
					oldDiscExtra = dx;
				}

				// The connection-fault flag (!dis || !fan) is set when either node is missing.
				return new EltatixStatus(
					(ds & DISC_STATUS_CON) != 0,
					(ds & DISC_STATUS_RDY) != 0,
					(ds & DISC_STATUS_USES_EXTVOLT) != 0,
					(ps & Fan_Status_Emergency_Stop_Occur) != 0,
					(ps & Fan_Stauts_F1_Opened) != 0,
					(ps & Fan_Status_Temp_Switch_Open) != 0,
					(ps & Fan_Status_Over_Temp) != 0,
					(ps & Fan_Status_Looptest_Any) != 0,
					(ds & DISC_STATUS_LOST_CLAMP) != 0,
					(ds & DISC_STATUS_OVERPOWER) != 0,
					(ds & DISC_STATUS_OVERDUTY) != 0,
					(ds & DISC_STATUS_LOST_EXTVOLT) != 0,
					(!dis || !fan),
					(ds & DISC_STATUS_CALC_ERROR) != 0,
					(ds & DISC_STATUS_WD_TIMEOUT) != 0,
					(ds & DISC_STATUS_WRONG_POLARITY) != 0,
					(ds & DISC_STATUS_VCM_VINT_DIFF) != 0,
					(ds & DISC_STATUS_T2M_TOO_HIGH) != 0,
					(ds & DISC_STATUS_HEAT_PROTECT) != 0,
					(ds & DISC_STATUS_EXT_WRONG_POL) != 0,
					(ps & Fan_Status_Fan_Recalib) != 0,
					(ps & Fan_Status_Fan_Drain) != 0,
					(ds & DISC_STATUS_OVER_VOLTAGE) != 0
					);
			}
		}

		/// <summary>
		/// Writes 0 to the fan status word; CANopenException is swallowed, and the call does
		/// nothing without a fan.
		/// </summary>
		public void ResetFanStatus()
		{
			try
			{
				//reset FAN
				if (fan)
					CANopen.SdoDownload(fanId, 0x1002, 0, 0);
			}
			catch (CANopenException)
			{ }
		}

		/// <summary>Output voltage</summary>
		public double U
		{
			// Disc registers hold thousandths: raw 12345 reads as 12.345; without a disc, 0 is
			// returned with no bus access, and I, R, D, P and VCM follow the same pattern.
			get { return dis ? CANopen.SdoUpload(0x41, 0x301D, 0) / 1000.0 : 0; }
		}

		/// <summary>Output current</summary>
		public double I
		{
			get { return dis ? CANopen.SdoUpload(0x41, 0x301E, 0) / 1000.0 : 0; }
		}

		/// <summary>Calculated motor resistance (if running and measured range)</summary>
		public double R
		{
			get { return dis ? CANopen.SdoUpload(0x41, 0x3042, 0) / 1000.0 : 0; }
		}

		/// <summary>Output angle [degrees]</summary>
		public double Q
		{
			// Returned unscaled, unlike the neighbouring properties.
			get { return dis ? CANopen.SdoUpload(0x41, 0x301C, 0) : 0; }
		}

		/// <summary>Calculated motor efficiency (if running and measured range)</summary>
		public double D
		{
			get { return dis ? CANopen.SdoUpload(0x41, 0x3016, 0) / 1000.0 : 0; }
		}

		/// <summary>Calculated power (VCM * I)</summary>
		public double P
		{
			get { return dis ? CANopen.SdoUpload(0x41, 0x3041, 0) / 1000.0 : 0; }
		}

		/// <summary>Motor temperature. −273 = not applicable</summary>
		public double T2M
		{
			// Same thousandths scaling: raw 25000 gives 25.0.
			get { return dis ? (double)CANopen.SdoUpload(0x41, 0x303F, 0) * 1 / 1000 : 0; }
		}

		/// <summary>Measured control motor voltage</summary>
		public double VCM
		{
			get { return dis ? CANopen.SdoUpload(0x41, 0x303D, 0) / 1000.0 : 0; }
		}

		/// <summary>The set value for torque Mode D. Mode D is a debugging mode not suitable for normal high power operation. </summary>
		public double SetD
		{
			get { return dis ? CANopen.SdoUpload(0x41, 0x3011, 0) / 1000.0 : 0; }
			// Value × 1000 is rounded by Convert.ToInt32 (ties go to even), e.g. 2.5 → 2500, and
			// it throws OverflowException beyond the int range; the other Set* setters behave the
			// same.
			set { if (dis) CANopen.SdoDownload(0x41, 0x3011, 0, Convert.ToInt32(1000.0 * value)); }
		}
		/// <summary>The set value for Resistance Mode R</summary>
		public double SetR
		{
			get { return dis ? CANopen.SdoUpload(0x41, 0x3010, 0) / 1000.0 : 0; }
			set { if (dis) CANopen.SdoDownload(0x41, 0x3010, 0, Convert.ToInt32(1000.0 * value)); }
		}
		/// <summary>The set value for Current Mode I</summary>
		public double SetI
		{
			get { return dis ? CANopen.SdoUpload(0x41, 0x300D, 0) / 1000.0 : 0; }
			set { if (dis) CANopen.SdoDownload(0x41, 0x300D, 0, Convert.ToInt32(1000.0 * value)); }
		}
		/// <summary>The setpoint for modes P and F</summary>
		public double SetP
		{
			get { return dis ? CANopen.SdoUpload(0x41, 0x300E, 0) / 1000.0 : 0; }
			set { if (dis) CANopen.SdoDownload(0x41, 0x300E, 0, Convert.ToInt32(1000.0 * value)); }
		}

		public EltatixMode Mode
		{
			get
			{
				// Stays 1, meaning Off, when there is no disc and the loop never reads.
				int v = 1; // Off when there is no disc
				try
				{
					// Polls every 20 ms while the disc answers 0, with no limit on how long.
					while (dis && (v = CANopen.SdoUpload(0x41, 0x300C, 0)) == 0)
						Thread.Sleep(20);
				}
				catch (CANopenException cano)
				{
					throw cano;
				}
				catch (CANException can)
				{
					throw can;
				}
				// Codes 1 and 8 both map to Off; any other code throws.
				switch (v)
				{
					case 0x1:
						return EltatixMode.Off;
					case 0x2:
						return EltatixMode.P;
					case 0x3:
						return EltatixMode.I;
					case 0x5:
						return EltatixMode.D;
					case 0x6:
						return EltatixMode.R;
					case 0x8:
						return EltatixMode.Off;
					default:
						throw new ArgumentOutOfRangeException("Mode", "Got mode = " + v.ToString() + " from disc");
				}
			}
			set
			{
				try
				{
					// Without a disc, every value, including unsupported ones, is ignored without
					// throwing.
					if (dis)
						switch (value)
						{
							case EltatixMode.Off:
								CANopen.SdoDownload(0x41, 0x300C, 0, 0x01);
								break;
							case EltatixMode.P:
								CANopen.SdoDownload(0x41, 0x300C, 0, 0x02);
								break;
							case EltatixMode.I:
								CANopen.SdoDownload(0x41, 0x300C, 0, 0x03);
								break;
							case EltatixMode.D:
								CANopen.SdoDownload(0x41, 0x300C, 0, 0x05);
								break;
							case EltatixMode.R:
								CANopen.SdoDownload(0x41, 0x300C, 0, 0x06);
								break;
							default:
								throw new ArgumentOutOfRangeException("Mode", "Cannot set mode = " + value.ToString());
						}
				}
				catch (CANopenException cano)
				{
					throw cano;
				}
				catch (CANException can)
				{
					throw can;
				}
			}
		}
		/// <summary>Used to control the fan in P or I mode for air brakes</summary>
		public double PowerHint
		{
			// Returned raw; the setter ignores its value.
			get { return fan ? CANopen.SdoUpload(fanId, 0x310B, 0) : 0; }
			set { }
		}

		/// <summary>An integer p B where p = 0,1,2,3 indicates the temperature sensor number and B  indicates the temperature in °C</summary>
		public double[] T
		{
			get
			{
				// Refreshes subindexes 1..Length-1 and returns the same array each time, so a
				// caller's array is overwritten by later reads; without a fan, the last or zero
				// values come back.
				if (fan)
				{
					//update
					for (int i = 1; i < t.Length; i++)
						t[i] = (double)CANopen.SdoUpload(fanId, FAN_TEMP, i);
				}

				return t;
			}
		}

		/// <summary>Fan speed: 1.0 = max</summary>
		public double Fan
		{
			// Reports 1.0 (full speed) without a fan; the value is in thousandths, so 0.5 → 500.
			get { return fan ? CANopen.SdoUpload(fanId, FAN_SPEED, 0) / 1000.0 : 1.0; }
			set
			{
				if (fan)
					CANopen.SdoDownload(fanId, FAN_SPEED, 0, Convert.ToInt32(1000.0 * value));
			}
		}

		/// <summary>Shunt resistance value</summary>
		public double Shunt
		{
			// Millionths: 0.001 ↔ 1000.
			get { return vamId == 0 ? 0 : CANopen.SdoUpload(vamId, 0x3219, 0) / 1000000.0; }
			set { if (vamId != 0) CANopen.SdoDownload(vamId, 0x3219, 0, Convert.ToInt32(1000000.0 * value)); }
		}

		/// <summary>Current source: internal or external voltage</summary>
		public EltatixSource ISource
		{
			get
			{
				// Without a disc, s is 0, so Internal is returned; unknown codes throw.
				int s = dis ? CANopen.SdoUpload(0x41, 0x3020, 0) : 0;
				switch (s)
				{
					case 0:
						return EltatixSource.Internal;
					case 1:
						return EltatixSource.External;
					case 2:
						return EltatixSource.Auto;
					default:
						throw new ArgumentOutOfRangeException("ISource", s.ToString());
				}
			}

			set
			{
				// External writes mode 1 and gives disc RPDO 0x1401 and VAM TPDO 0x1801 the same
				// COB-ID, e.g. vamId 0x74 → 0x800002F4; Internal writes 0 to all three entries;
				// Auto throws.
				switch (value)
				{
					case EltatixSource.Internal:
						if (dis)
							CANopen.SdoDownload(0x41, 0x3020, 0, 0);
						if (dis)
							CANopen.SdoDownload(0x41, 0x1401, 1, 0);

						if (vamId != 0)
							CANopen.SdoDownload(vamId, 0x1801, 1, 0);
						break;
					case EltatixSource.External:
						if (dis)
							CANopen.SdoDownload(0x41, 0x3020, 0, 1);
						if (dis)
							CANopen.SdoDownload(0x41, 0x1401, 1, VALID | TPDO2 | vamId);

						if (vamId != 0)
							CANopen.SdoDownload(vamId, 0x1801, 1, VALID | TPDO2 | vamId);
						break;
					default:
						throw new ArgumentOutOfRangeException("ISource", "ISource cannot be set to " + value.ToString());
				}
			}
		}

		/// <summary>Voltage source: internal or external current</summary>
		public EltatixSource USource
		{
			get
			{
				int s = dis ? CANopen.SdoUpload(0x41, 0x3021, 0) : 0;
				switch (s)
				{
					case 0:
						return EltatixSource.Internal;
					case 1:
						return EltatixSource.External;
					case 2:
						return EltatixSource.Auto;
					default:
						throw new ArgumentOutOfRangeException("USource", s.ToString());
				}
			}

			set
			{
				// Mirrors ISource with 0x1402/0x1802 and TPDO3, but Auto is accepted (mode code 2)
				// and other values are ignored.
				switch (value)
				{
					case EltatixSource.Internal:
						if (dis)
							CANopen.SdoDownload(0x41, 0x3021, 0, 0);
						if (dis)
							CANopen.SdoDownload(0x41, 0x1402, 1, 0);

						if (vamId != 0)
							CANopen.SdoDownload(vamId, 0x1802, 1, 0);
						break;
					case EltatixSource.External:
					case EltatixSource.Auto:
						if (dis)
							CANopen.SdoDownload(0x41, 0x3021, 0, value == EltatixSource.External ? 1 : 2);
						if (dis)
							CANopen.SdoDownload(0x41, 0x1402, 1, VALID | TPDO3 | vamId);

						if (vamId != 0)
							CANopen.SdoDownload(vamId, 0x1802, 1, VALID | TPDO3 | vamId);
						break;
					default:
						break;
				}

			}
		}

		/// <summary>Alarm LED onboard hal</summary>
		public bool Alarm
		{
			// Only a VAM answers; a value other than 1 reads false.
			get { return vamId == 0 ? false : CANopen.SdoUpload(vamId, 0x3110, 0) == 1; }
			set { if (vamId != 0) CANopen.SdoDownload(vamId, 0x3110, 0, value ? 1 : 0); }
		}

		/// <summary>Pulsed tx strength!</summary>
		public bool Txl
		{
			// Reads only; the setter ignores its value.
			get { return vamId == 0 ? false : CANopen.SdoUpload(vamId, 0x3209, 0) == 1; }
			set {}
		}

		/// <summary>
		/// The first call reads register 0x02 of I2C device 0x22 into ioBuf, and later reads come
		/// from the cache. A null value only queries, and a write is sent only when the byte
		/// changes. The lock keeps Buzzer and RedRing from losing each other's bit.
		/// </summary>
		private bool ioPortBit(byte bitMask, bool? value)
		{
			lock (ioSync)
			{
				if (ioBuf == null)
				{
					ioBuf = new byte[1];
					i2c.WriteAndRead(0x22, new byte[] { 0x02 }, 1, ioBuf, 1);
				}

				if (value != null)
				{
					// E.g. 0x01 with RedRing set becomes 0x21; clearing the buzzer then gives
					// 0x20.
					byte n = value == true ? (byte)(ioBuf[0] | bitMask) : (byte)(ioBuf[0] & ~bitMask);
					if (n != ioBuf[0])
					{
						ioBuf[0] = n;
						i2c.Write(0x22, new byte[] { 0x02, ioBuf[0] }, 2);
					}
				}

				return ((ioBuf[0] & bitMask) != 0x00);
			}
		}

		public bool Buzzer
		{
			get { return ioPortBit(BUZZER_MASK, null); }
			set { ioPortBit(BUZZER_MASK, value); }
		}

		public bool RedRing
		{
			get { return ioPortBit(RED_RING_MASK, null); }
			set { ioPortBit(RED_RING_MASK, value); }
		}


		/// <summary>
		/// The bytes of the 32-bit value are reversed and decoded as ASCII, where bytes above 0x7F
		/// become '?'; on a little-endian host 0x41424300 gives "ABC\0", trimmed to "ABC".
		/// </summary>
		public String S4(int nodeId, int index, int subindex)
		{
			int tmp = CANopen.SdoUpload(nodeId, index, subindex);
			byte[] bytes = BitConverter.GetBytes(tmp);
			Array.Reverse(bytes);
			string t = new string(Encoding.ASCII.GetChars(bytes));
			return t.Trim('?', '\0');
		}

		/// <summary>
		/// Subindex 0 gives the chunk count, and each subindex 1..n adds four characters reversed
		/// after decoding; only the ends of the joined string are trimmed, so inner NULs remain.
		/// </summary>
		public String Sn(int nodeId, int index)
		{
			StringBuilder str = new StringBuilder();
			int subindexlen = CANopen.SdoUpload(nodeId, index, 0);

			for (int subx = 0; subx < subindexlen; subx++)
			{

				char[] chars = Encoding.ASCII.GetChars(BitConverter.GetBytes(CANopen.SdoUpload(nodeId, index, (subx + 1))));
				Array.Reverse(chars);
				str.Append(chars);
			}
			string t = str.ToString();
			return t.Trim('?', '\0');
		}

		public string Revisions
		{
			get
			{
				using (StringWriter sw = new StringWriter())
				{
					var b = new byte[128];
					// Reads 128 bytes from device 0x50: bytes 64–127 feed the SYS line and 0–63
					// the UIB line; exceptions propagate.
					i2c.WriteAndRead(0x50, new byte[] { 0 }, 1, b, b.Length);

					// Os.Revision, icp.c
					sw.WriteLine("SYS:{0}", Encoding.ASCII.GetString(b, 64, 64).Trim('?', '\0'));

					// Ui.Revision, HardwareTest.cs
					sw.WriteLine("UIB:{0}", Encoding.ASCII.GetString(b, 0, 64).Trim('?', '\0'));

					// NK (not kernel!)
					sw.WriteLine("CPU:NK={0};", LowLevel.SystemParameters.ImageTimestamp);

					// Disc.Sn.Serial, Disc.Revision
					if (dis)
					{
						// Node lines appear only for nodes found by Start.
						sw.WriteLine("DIL:{0}FW={1}.{2};", Sn(0x41, 0x3027), S4(0x41, 0x100A, 0), S4(0x41, 0x100B, 0));
					}

					// Disc.Sn.Cu
					if (dis)
					{
						sw.WriteLine("DIM:{0}", Sn(0x41, 0x3028));
					}

					// PFV.Sn.Serial, PFV.Revision
					if (vamId != 0)
					{
						sw.WriteLine("PFV:{0}FW={1}.{2};", Sn(vamId, 0x3204), S4(vamId, 0x100A, 0), S4(vamId, 0x100B, 0));
					}

					return sw.ToString();
				}
			}
		}



		public string SystemRevision
		{
			get
			{
				// Returns the four characters after "RE=" in the upper 64 bytes, e.g. "RE=1234;" →
				// "1234"; it returns "" when the marker is absent or on any exception, including
				// fewer than four trailing characters, which is logged.
				string revision = "";
				{
					try
					{
						string revisions;
						var b = new byte[64*2];
						i2c.WriteAndRead(0x50, new byte[] { 0 }, 1, b, b.Length);

						revisions = Encoding.ASCII.GetString(b, 64, 64).Trim('?', '\0');
						if (revisions.Contains("RE="))
						{
							revision = revisions.Substring(revisions.IndexOf("RE=")+3,4);
						}
					}
					catch (Exception ex)
					{
						Evlevex.Logger.Write("HAL", ex.ToString());
					}
				}
				return revision;
			}
		}

		/// <summary>
		/// ManualFanControl false means auto fan control
		/// </summary>
		public bool ManualFanControl
		{
			// True only with a fan whose register 0x3107 reads 1.
			get { return fan && CANopen.SdoUpload(fanId, 0x3107, 0) == 1; }
			set
			{
				// Manual writes 1 and clears the PDO COB-IDs; automatic writes 2 and links fan
				// TPDO1 into disc RPDO 0x1400 and disc TPDO2 into VAM RPDO 0x1401, e.g. 0x800001F4
				// and 0x800002C1; the whole setter does nothing without a fan.
				if (fan)
				{
					if (fan)
						CANopen.SdoDownload(fanId, 0x3107, 0, value ? 1 : 0x02);
					if (fan)
						CANopen.SdoDownload(fanId, 0x1800, 1, value ? 0 : VALID | TPDO1 | fanId);
					if (dis)
						CANopen.SdoDownload(0x41, 0x1400, 1, value ? 0 : VALID | TPDO1 | fanId);
					if (dis)
						CANopen.SdoDownload(0x41, 0x1801, 1, value ? 0 : VALID | TPDO2 | 0x41);

					if (vamId != 0)
						CANopen.SdoDownload(vamId, 0x1401, 1, value ? 0 : VALID | TPDO2 | 0x41);
				}
			}
		}


		/// <summary>Get/set the heartbeat timeout in seconds.</summary>
		public double HeartbeatTimeout
		{
			get { return consumerTime; }
			set
			{
				try
				{
					// Per CANopen 0x1016 sub 1, producer node 0x63 goes in bits 16–23 and
					// milliseconds in the low 16 bits: 0.5 s gives the disc 520 ms (0x00630208)
					// and the fan 570 ms (0x0063023A); 0 disables it.
					HeartbeatSender.Instance.HeartbeatTimeout = value;


					//Disc
					if (dis)
						CANopen.SdoDownload(0x41, 0x1016, 1, value == 0 ? 0 : (0x63 << 16) | Convert.ToInt32(1000.0 * value + 20.0));//add grace of 20 ms
					//PFV
					if (fan)
						CANopen.SdoDownload(fanId, 0x1016, 1, value == 0 ? 0 : (0x63 << 16) | Convert.ToInt32(1000.0 * value + 70.0));//add grace of 70 ms

				}
				catch (CANopenException) { }
				consumerTime = value;
			}
		}

		public void Heartbeat()
		{
			try
			{
				// COB-ID 0x763 with state 0x05 (operational), per CANopen; send errors are
				// swallowed so they never reach HeartbeatSender.
				CANopen.Tx(0x700 + 0x63, new byte[] { 0x05 });
			}
			catch (Exception) { }
		}
		/// <summary>
		/// Scale 1010: raw 10100 reads as 10.0, a CANopenException gives -1, and no disc gives 0;
		/// the setter truncates, so 2.5 → 2525.
		/// </summary>
		public double MaxAllowedCurrent
		{
			get
			{
				try
				{
					int v = dis ? CANopen.SdoUpload(0x41, 0x3007, 0) : 0;
					return (double)v / 1010.0;
				}
				catch (CANopenException)
				{
					return -1;
				}
			}
			set
			{
				try
				{
					int ival = (int)(value * 1010.0);
					if (dis)
						CANopen.SdoDownload(0x41, 0x3007, 0, ival);
				}
				catch (CANopenException)
				{
					//dont care...
				}
			}
		}
		/// <summary>
		/// Scale 1100: raw 11000 reads as 10.0, and 2.5 writes 2750.
		/// </summary>
		public double MaxAllowedPower
		{
			get
			{
				try
				{
					int v = dis ? CANopen.SdoUpload(0x41, 0x3046, 0) : 0;
					return (double)v / 1100.0;
				}
				catch (CANopenException)
				{
					return -1;
				}
			}
			set
			{
				try
				{
					int ival = (int)(value * 1100.0);
					if (dis)
						CANopen.SdoDownload(0x41, 0x3046, 0, ival);
				}
				catch (CANopenException)
				{
					//dont care...
				}
			}
		}
		/// <summary>
		/// Scale 1125: raw 22500 reads as 20.0, and 2.5 writes 2812.
		/// </summary>
		public double MaxAllowedVoltage
		{
			get
			{
				try
				{
					int v = dis ? CANopen.SdoUpload(0x41, 0x3048, 0) : 0;
					return (double)v / 1125.0;
				}
				catch (CANopenException)
				{
					return -1;
				}
			}
			set
			{
				try
				{
					int ival = (int)(value * 1125.0);
					if (dis)
						CANopen.SdoDownload(0x41, 0x3048, 0, ival);
				}
				catch (CANopenException)
				{
					//dont care...
				}
			}
		}
		#endregion

		#region IDisposable Members

		/// <summary>
		/// Close and IDisposable.Dispose both come here with disposing true, which closes the
		/// CANopen connection.
		/// </summary>
		protected virtual void Dispose(bool disposing)
		{
			if (disposing)
				CANopen.Close();
		}
		void IDisposable.Dispose()
		{
			Dispose(true);
		}

		/// <summary>Close this object and free resources.</summary>
		public void Close()
		{
			Dispose(true);
		}

		#endregion
		private void Logg(Logger.LogLevel lev, String msg)
		{
			Evlevex.Logger.Write("HAL", lev, msg);
		}
		/// <summary>
		/// These six counters return -1 without a fan or on CANopenException, which can't be told
		/// apart from a register holding -1; their setters ignore errors and a missing fan.
		/// </summary>
		public int Fan50Warn
		{
			get
			{
				try { return fan ? CANopen.SdoUpload(fanId, 0x3115, 0) : -1; }
				catch (CANopenException) { return -1; }
			}
			set
			{
				try { if (fan) CANopen.SdoDownload(fanId, 0x3115, 0, value); }
				catch (CANopenException) { }
			}
		}

		public int Fan50Err
		{
			get
			{
				try { return fan ? CANopen.SdoUpload(fanId, 0x3112, 0) : -1; }
				catch (CANopenException) { return -1; }
			}
			set
			{
				try
				{
					if (fan) CANopen.SdoDownload(fanId, 0x3112, 0, value);
				}
				catch (CANopenException) { }
			}
		}

		public int Fan100Warn
		{
			get
			{
				try { return fan ? CANopen.SdoUpload(fanId, 0x3116, 0) : -1; }
				catch (CANopenException) { return -1; }
			}
			set
			{
				try { if (fan) CANopen.SdoDownload(fanId, 0x3116, 0, value); }
				catch (CANopenException) { }
			}
		}

		public int Fan100Err
		{
			get
			{
				try { return fan ? CANopen.SdoUpload(fanId, 0x3113, 0) : -1; }
				catch (CANopenException) { return -1; }
			}
			set
			{
				try
				{
					if (fan) CANopen.SdoDownload(fanId, 0x3113, 0, value);
				}
				catch (CANopenException) { }
			}
		}

		public int FanWarnCount
		{
			get
			{
				try { return fan ? CANopen.SdoUpload(fanId, 0x3117, 0) : -1; }
				catch (CANopenException) { return -1; }
			}
			set
			{
				try { if (fan) CANopen.SdoDownload(fanId, 0x3117, 0, value); }
				catch (CANopenException) { }
			}
		}

		public int FanErrCount
		{
			get
			{
				try { return fan ? CANopen.SdoUpload(fanId, 0x3114, 0) : -1; }
				catch (CANopenException) { return -1; }
			}
			set
			{
				try
				{
					if (fan) CANopen.SdoDownload(fanId, 0x3114, 0, value);
				}
				catch (CANopenException) { }
			}
		}

		/// <summary>
		/// The work item is queued before the write and restores the saved flag after 15 s;
		/// meanwhile fan is false, so fan members return defaults. If the write throws, the flag is
		/// restored at once, but the queued item still runs.
		/// </summary>
		public void RunFanCalib()
		{
			bool fanState = fan;

			try
			{
				// Signal fan busy for 15 sec during fan recalibration
				ThreadPool.QueueUserWorkItem(WaitForFanRecalib, fanState);

				if (fan)
					CANopen.SdoDownload(fanId, 0x3111, 0, 0x01);

				fan = false;
			}
			catch (Exception)
			{
				//rollback
				fan = fanState;
			}
		}

		/// <summary>
		/// Runs on a thread-pool thread; state is the boxed fan flag saved before calibration.
		/// </summary>
		private void WaitForFanRecalib(object state)
		{
			Thread.Sleep(15 * 1000);
			fan = (bool)state;
		}



	}
}
