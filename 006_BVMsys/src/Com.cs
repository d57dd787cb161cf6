/*
 * Drives a chain of measurement units over a serial port. Each request is framed as STX, a command
 * letter, an optional two-digit hex unit id and ETX, and each reply is read back as a fixed-length
 * string that starts with SOH. Init must succeed before any command is sent, because every send
 * and read goes through the port field it creates. Query methods go through SendAndRead, which
 * retries, checks the sender id and optionally a checksum, and drains stale bytes between
 * attempts; when its retries run out it throws ReplyTimeoutException or BadReplyException.
 * Status-style calls return an ExecStatus or an ACK flag instead, and failures are logged with the
 * port name.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using Evlevex;

namespace BVMsys
{
    /// <summary>
    /// Abstract base, so callers can catch timeout, bad-reply and NAK failures with one handler.
    /// </summary>
    public abstract class BVMException : Exception
    {
        protected BVMException() { }
        protected BVMException(String t) : base(t) { }
    }
    public class ReplyTimeoutException : BVMException
    {
        public ReplyTimeoutException() { }
        public ReplyTimeoutException(String t) : base(t) { }
    }
    public class BadReplyException : BVMException
    {
        public BadReplyException() { }
        public BadReplyException(String t) : base(t) { }
    }
    public class NakException : BVMException
    {
        public NakException() { }
        public NakException(String t) : base(t) { }
    }
    //  Com
    //      Owns and manages the FtdiPort.
    //      Either fails silently or throws ReplyTimeoutException, BadReplyException
    public class Com
    {
        /// <summary>
        /// Result of the non-throwing calls. TIMEOUT means the reply did not arrive in full, and
        /// BAD_REPLY means it arrived but did not match.
        /// </summary>
        public enum ExecStatus
        {
            OK,
            TIMEOUT,
            BAD_REPLY,
        }
        public enum Gain { G1, G4 } // g4 and g1
        
        /// <summary>
        /// Null until Init succeeds, and null again after Close or a failed Init. Every command
        /// method reads it directly.
        /// </summary>
        public LowLevel.BvmPort port;
        private String portName;

        protected const String GLOBAL_RESET = "n";
        protected const String AUTO_DISCOVER = "p";
        private const int MAX_RETRIES = 3;
        private const char SOH = '\x01';
        private const char EOT = '\x04';
        /// <summary>
        /// Shared across TurboScan calls, so a retry sequence counts up here; an ACK sets it back
        /// to zero.
        /// </summary>
        private int TurboScanResendCount = 0;
        //
        public Com(String name)
        {
            portName = name;
        }
        public virtual bool Open
        {
            get { return port != null && port.IsOpen;  }
        }
        public String PortName
        {
            get { return portName; }
        }
        /// <summary>
        /// Overridable so a subclass can supply a different BvmPort. Init calls it only when port
        /// is null.
        /// </summary>
        protected virtual LowLevel.BvmPort PortFactory()
        {
            return new LowLevel.BvmPort();
        }
        // sets the port instance
        public bool Init()
        {
            // An existing port is closed and reopened, so a second Init reuses the same instance
            // with the current portName. Any exception is logged and traced, port drops to null,
            // and false is returned.
            try
            {
                if (port == null)
                    port = PortFactory();

                port.PortName = portName;
                if (port.IsOpen)
                    port.Close();
                port.Open();
                return port.IsOpen;
            }
            catch (IOException e)
            {
                String msg = e.Message;
                Logg( Logger.LogLevel.BVMFailureDetails, "Init", e);
                port = null;
                Trace.WriteLine(new KeyValuePair<Exception, String>(e, "PortOpen"), "Warning");
                Trace.WriteLine(new KeyValuePair<Com, String>(this, "PortOpen"), "Error");
            }
            catch (Exception e)
            {
                String msg = e.Message;
                Logg( Logger.LogLevel.BVMFailureDetails, "Init", e);
                port = null;
                Trace.WriteLine(new KeyValuePair<Exception, String>(e, "PortOpen"), "Warning");
                Trace.WriteLine(new KeyValuePair<Com, String>(this, "PortOpen"), "Error");
            }
            return false;
        }
        // closes the port object.
        public virtual void Close()
        {
            if (Open && port != null)
                port.Close();
            // Clearing the field makes the next Init build a fresh port through PortFactory.
            port = null;
        }
        protected virtual void ClearBuffer()
        {
            char[] buf = new char[10];
            try
            {
                // Reads in 10-char chunks until a port read times out. The timeout is the only
                // exit, so this keeps reading for as long as bytes keep arriving.
                while (true)
                    port.Read(buf, 0, 10);
            }
            catch (TimeoutException)
            {
                // expected and indication that all the garbarge is read
            }
        }
        // Clears buffer of all garbage bytes, then sends the global reset.
        public virtual void GlobalReset()
        {
            // Waits one second, drains leftover bytes, sends the reset command and waits another
            // second. No reply is read.
            System.Threading.Thread.Sleep(1000);
            ClearBuffer();
            
            SendCommand(GLOBAL_RESET);
            System.Threading.Thread.Sleep(1000);
        }
        public virtual bool AutoDiscover()
        {
            // Success means the next single char read is ACK; any other char, or a timeout, gives
            // false.
            SendCommand(AUTO_DISCOVER);
            return GetAck();
        }
        // ID Assignment mode toggle
        public virtual ExecStatus WriteID(short id)
        {
            SendCommand('q', id);
            // The unit must echo its id exactly: for id 5 the expected 4-char reply is SOH, "05",
            // EOT, and anything else is BAD_REPLY.
            return ReadExpectedReply(4, "WriteID", Logger.LogLevel.R_Error, String.Format("{0}{1:X2}{2}", SOH, id, EOT));
        }
        // PollForPresence (for recovering tab0/2)
        public virtual ExecStatus PollForPresence(short id)
        {
            SendCommand('r', id);
            return ReadExpectedReply(4, "PollForPresence", Logger.LogLevel.BVMFailureDetails, String.Format("{0}{1:X2}{2}", SOH, id, EOT));
        }
        public virtual String ReadSerialNumber(short id)
        {
            // The 12-char reply is not checksum-checked. The 8 chars after SOH and the two id
            // digits are returned as the serial number.
            return SendAndRead(id, 'b', 12, "Failed to read serial number.", false).Substring(3,8);
        }
        public virtual short ReadOffset(short id, Gain g)
        {
            // G4 uses command 'h' and G1 uses 'd'. The 4 hex digits are parsed as a signed 16-bit
            // value, so "FFFF" gives -1.
            return SendAndReadShortInt(id, (g == Gain.G4 ? 'h': 'd'), 10, "Failed to read offset.");
        }
        public virtual ushort ReadScaling(short id, Gain g)
        {
            // Same reply layout as ReadOffset but parsed unsigned, so "FFFF" gives 65535.
            return SendAndReadShortUInt(id, (g==Gain.G4? 'k':'f' ), 10, "Failed to read scaling.");
        }
        public virtual short ReadResistorFactor(short id)
        {
            return SendAndReadShortInt(id, 't', 10, "Failed to read resistor factor.");
        }
        public virtual bool TurboScan(short id, Gain g)
        {
            char cmd = (g == Gain.G4 ? 'z' : 'y');
            SendCommand(cmd, id);
            if (GetAck())
            {
                TurboScanResendCount = 0; // reset for next clamp.
                return true;
            }
            // Without an ACK, the command is resent recursively while the shared counter is below
            // MAX_RETRIES, which allows up to four sends in a row.
            if (TurboScanResendCount < MAX_RETRIES)
            {
                TurboScanResendCount++;
                Logg(Logger.LogLevel.R_Error, "No Ack in TurboScan  (id " + id + ") . retry " + TurboScanResendCount);
                return TurboScan(id, g);
            }
            return false; // went thru all retries. clamp is deaf.
        }
        public virtual void ReadADC(short id, ref int reading1, ref int reading2, ref int reading3)
        {
            String s = "";
            // The 18-char reply holds SOH, two id digits, three 4-hex-digit readings at offsets 3,
            // 7 and 11, a checksum at 15 and a trailing char. For example, "0ABC" parses to 2748.
            s = SendAndRead(id, 'o', 18, "Failed to read ADC.", true);
            reading1 = Convert.ToInt32(s.Substring(3, 4), 16);
            reading2 = Convert.ToInt32(s.Substring(7, 4), 16);
            reading3 = Convert.ToInt32(s.Substring(11,4),16);

        }
        //LowLevel private funcs
        protected virtual bool GetAck()
        {
            int c = -1;
            try
            {
                c = port.ReadChar();
                // 6 is the ASCII ACK code. Any other char also counts as no ACK and is consumed
                // from the port.
                if (c == 6)//ack
                        return true;
            }
            catch (TimeoutException)
            {
            }
            return false;
        }
        // returns true if replyID part of reply is equal to id.
        protected virtual bool ReplyFromExpectedUnit(String reply, int id)
        {
            // Compares the first three chars with SOH followed by the two-digit hex id.
            return reply.Substring(0, 3).Equals(String.Format("{0}{1:X2}",SOH , id));
        }

        protected virtual ExecStatus ReadExpectedReply(int length, String errMsg, Logger.LogLevel lev, String expectedReply)
        {

            char[] buffer = new char[length];
            int index = 0;
            // Read can return fewer chars than asked for, so the loop keeps filling from index
            // until length chars arrive or a read times out.
            while (index < length)
            {
                try
                {
                    index += port.Read(buffer, index, (length - index));
                }
                catch (TimeoutException)
                {
                    Logg(lev, errMsg + ": Timeout in ReadString (" + index + " of " + length + " read.)");
                    return ExecStatus.TIMEOUT;
                }
            }
            String s = new String(buffer, 0, index);
            ExecStatus ret = s.Equals(expectedReply) ? ExecStatus.OK : ExecStatus.BAD_REPLY;
            if (ret == ExecStatus.BAD_REPLY)
                LoggBadReply(errMsg, s, expectedReply);
            return ret;
        }
        protected virtual void SendCommand(String cmd)
        {
            // Frames every command between STX and ETX. For example, SendCommand('q', 5) writes
            // STX "q05" ETX.
            port.Write("\u0002" + cmd + "\u0003");
        }
        protected virtual void SendCommand(char cmd, short id)
        {
            // {0:X2} pads to at least two uppercase hex digits, so id 10 becomes "0A"; an id above
            // 255 yields three digits and a longer command.
            SendCommand(cmd+String.Format("{0:X2}",id));
        }
        // msg must be of format <SOH>nnnn<EOT>
        protected virtual bool MessageFromExpectedSender(string msg, short expectedSender)
        {
            // Checks only chars 1-2, the hex id after SOH. It is only reached after a full read of
            // at least three chars.
            return msg.Substring(1, 2).Equals(String.Format("{0:X2}", expectedSender));
        }
        //LOGGING FUNCTIONS
        private void Logg(Logger.LogLevel lev, String msg)
        {
            Logg(lev, msg, null);
        }
        private void Logg(Logger.LogLevel lev, String msg, Exception e)
        {
            Logger.Write("BvmCOM", portName, lev, msg, e);
        }
        private void LoggBadReply(string source, string reply, string expectedReply)
        {
            String replyHex = "";
            // Each char becomes an unpadded hex byte value, so SOH,'0','5',EOT is logged as
            // <1,30,35,4>.
            for (int i = 0; i < reply.Length; i++)
                replyHex += (i > 0 ? "," : "") + String.Format("{0:X}", (byte)reply[i]);
            Logg(Logger.LogLevel.R_Error, "Bad Reply " + source + ": <" + replyHex + "> expected reply: " + expectedReply);
        }
        //generic query function. Only repeated code is here,
        //specific parsing done in each public function.
        private string SendAndRead(short id, char cmd, int repLen, string errMsg, bool verifyChecksum)
        {
            ExecStatus ret = ExecStatus.TIMEOUT;
            
            string s = "";
            // Each attempt resends the command. After a timeout, wrong sender id or failed
            // checksum the port is drained before the next try, so late bytes from one attempt are
            // not read as the next reply.
            for (int tries = 0; tries < MAX_RETRIES; tries++)
            {
                SendCommand(cmd, id);
                ret = ReadString(id, repLen, ref s, errMsg, Logger.LogLevel.R_Error);
                // The checksum covers the chars between the id and the last three. For repLen 10
                // the data is chars 3-6 and the checksum is chars 7-8.
                if (ret == ExecStatus.OK && verifyChecksum)
                    if (!ChecksumOk(s.Substring(3, repLen - 6), s.Substring(repLen - 3, 2)))
                        ret = ExecStatus.BAD_REPLY;
                if (ret == ExecStatus.OK)
                    return s;
                ClearBuffer();
            }
            Logg(Logger.LogLevel.R_Error, "SendAndRead (id " + id + ") failed: " + ret);

            // Only the status of the last attempt decides which exception type is thrown.
            if (ret == ExecStatus.TIMEOUT)
                throw new ReplyTimeoutException(errMsg);
            //if we get here it must be bad reply
            throw new BadReplyException(errMsg);
        }
        //sendAndread when expecting 4 hex bytes in reply. Shouldve just made one...
        private short SendAndReadShortInt(short id, char cmd, int repLen, string errMsg)
        {
            string rep = SendAndRead(id, cmd, repLen, errMsg, true);
            try
            {
                // A parse failure is logged and reported as BadReplyException, so callers see the
                // same exception types as from SendAndRead.
                short ret = Convert.ToInt16(rep.Substring(3, 4), 16);
                return ret;
            }
            catch (Exception e)
            {
                Logg(Logger.LogLevel.R_Error, "SendAndReadShortInt (id " + id + ") failed: " + e.Message);
                throw new BadReplyException(errMsg);
            }

        }
        //sendAndread when expecting 4 hex bytes in reply. Shouldve just made one...
        private ushort SendAndReadShortUInt(short id, char cmd, int repLen, string errMsg)
        {
            string rep = SendAndRead(id, cmd, repLen, errMsg, true);
            try
            {
                ushort ret = Convert.ToUInt16(rep.Substring(3, 4), 16);
                return ret;
            }
            catch (Exception e)
            {
                Logg(Logger.LogLevel.R_Error, "SendAndReadShortUInt (id " + id + ") failed: " + e.Message);
                throw new BadReplyException(errMsg);
            }
        }
        protected virtual bool ChecksumOk(String data, String checksum)
        {
            // The checksum is the sum of char codes modulo 256, as two uppercase hex digits. Data
            // "00FF" sums to 48+48+70+70=236, so "EC" is expected; "FFFF" sums to 280, which gives
            // 24 and "18".
            int csum = 0;
            for (int i = 0; i < data.Length; i++)
                csum += data[i];
            if (csum >= 256)
                csum %= 256;
            return checksum.Equals(String.Format("{0:X2}", csum));
        }
        //takes a short id and returns a hex string representation (2 bytes)
        private string HexId(short id)
        {
            return String.Format("{0:X2}", id);
        }
        private ExecStatus ReadString(int length, ref String target, String errMsg, Logger.LogLevel lev)
        {
            char[] buffer = new char[length];
            int index = 0;
            while (index < length)
            {
                try
                {
                    index += port.Read(buffer, index, (length - index));
                }
                catch (TimeoutException)
                {
                    Logg(lev, errMsg + ": Timeout in ReadString (" + index + " of " + length + " read.)");
                    return ExecStatus.TIMEOUT;
                }
                catch (Exception e)
                {
                    throw e;
                }
            }
            target = new String(buffer, 0, index);
            return ExecStatus.OK;
        }
        private ExecStatus ReadString(short id, int length, ref String s, String errMsg, Logger.LogLevel lev)
        {
            ExecStatus ret = ReadString(length, ref s, errMsg, lev);
            // Adds the sender id check on top of the plain read. Any failure is logged together
            // with the partial or mismatched text.
            if (ret == ExecStatus.OK && !MessageFromExpectedSender(s, id))
                ret = ExecStatus.BAD_REPLY;
            if (ret != ExecStatus.OK)
                Logg(lev, "ReadString (id " + id + ") failed: " + ret + " s=\"" + s + "\"");
            return ret;
        }
    }

 

}
