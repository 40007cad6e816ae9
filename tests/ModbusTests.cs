using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Net.Sockets;
using Xunit;

namespace MultiChAnemo1.Tests
{
    /// <summary>
    /// Modbus/TCP as a client on this machine sees it: MODBUS_Tcp_Class (port 502) and Tcp_Class (the PC port 9000),
    /// polled by the Tcp01 thread, hand the request to Ocn1, BaseUnit1 answers it from its registers.
    /// The PC link's frames on port 9000, and its direct mode after a 0x20 (Direct_Class relays to and from COM5).
    /// </summary>
    [Collection("Program")]
    public class ModbusTests
    {
        readonly ProgramFixture P;

        public ModbusTests(ProgramFixture Fixture)
        {
            P = Fixture;
        }

        /// <summary>
        /// Sends one request and returns the answer with its transaction id (port 9000 also sends 0x00 keep-alive bytes, which
        /// keep a read timeout from running out: the answer must come within 10 s).
        /// </summary>
        internal static byte[] Request(int Port, int Tid, int Fc, int Addr, int Qty)
        {
            // Each request carries the program's own Modbus address as its unit id, and each
            // answer is expected to start with it.
            byte Unit = (byte)BaseForm.BaseUnit1.Modbus_MyAddrGet();
            // The Tcp01 thread opens the ports once the program has started: a client tries again until then
            TcpClient Client = null;
            // Connecting is retried up to 50 times, 100 ms apart (about 5 s); the SocketException
            // of the 51st failure reaches the test.
            for (int i = 0; Client == null; i++)
            {
                try { Client = new TcpClient("127.0.0.1", Port); }
                catch (SocketException) when (i < 50) { System.Threading.Thread.Sleep(100); }
            }
            using (Client)
            {
                NetworkStream Stream = Client.GetStream();
                Stream.ReadTimeout = 10000;
                // The MBAP header holds the transaction id, protocol id 0, then length 6 (the unit
                // byte plus five PDU bytes). For example, Tid 0x1201 with Fc 3 gives 12 01 00 00
                // 00 06 Unit 03 and so on.
                byte[] Req = { (byte)(Tid >> 8), (byte)Tid, 0, 0, 0, 6, Unit, (byte)Fc, (byte)(Addr >> 8), (byte)Addr, (byte)(Qty >> 8), (byte)Qty };
                Stream.Write(Req, 0, Req.Length);

                List<byte> Got = new List<byte>();
                byte[] Buf = new byte[1024];
                // Port 9000's keep-alive bytes restart the read timeout, so it alone cannot end
                // the wait; the stopwatch check after each read bounds the whole wait to 10 s.
                for (System.Diagnostics.Stopwatch Sw = System.Diagnostics.Stopwatch.StartNew(); ; Assert.True(Sw.ElapsedMilliseconds < 10000, "no answer within 10 s"))
                {
                    int Len = Stream.Read(Buf, 0, Buf.Length);
                    Assert.True(Len > 0, "connection closed without an answer");
                    for (int i = 0; i < Len; i++) Got.Add(Buf[i]);
                    // The answer is found by its header (this Tid and protocol 0) anywhere in what
                    // came so far, so leading 0x00 bytes are passed over. A frame that is not yet
                    // complete waits for the next read.
                    for (int Top = 0; Top + 6 <= Got.Count; Top++)
                    {
                        if (Got[Top] == (byte)(Tid >> 8) && Got[Top + 1] == (byte)Tid && Got[Top + 2] == 0 && Got[Top + 3] == 0)
                        {
                            // The length counts the unit byte, so the returned bytes begin with
                            // the unit id. For three registers it is 00 09: unit, FC, byte count
                            // and six data bytes.
                            int PduLen = (Got[Top + 4] << 8) | Got[Top + 5];
                            if (Got.Count >= Top + 6 + PduLen)
                            {
                                return Got.GetRange(Top + 6, PduLen).ToArray();
                            }
                        }
                    }
                }
            }
        }

        /// <summary>The next frame AA .. AB a port sends within 10 s (A9 0n escapes a byte), past its 0x00 keep-alive bytes; without the AB.</summary>
        static List<byte> ReadFrame(NetworkStream Stream)
        {
            List<byte> Frame = null;
            // An escaped byte is 0xA9 plus the byte after A9: A9 00 gives A9, A9 01 gives AA, A9
            // 02 gives AB. The frame keeps its AA at [0], the length at [1] and the command at
            // [2].
            bool Esc = false;
            for (System.Diagnostics.Stopwatch Sw = System.Diagnostics.Stopwatch.StartNew(); ; Assert.True(Sw.ElapsedMilliseconds < 10000, "no frame within 10 s"))
            {
                int B = Stream.ReadByte();
                Assert.True(B >= 0, "connection closed");
                // AA always starts a new frame and drops a partial one; bytes before the first AA
                // are skipped.
                if (B == 0xAA) Frame = new List<byte> { 0xAA };
                else if (Frame == null) continue;
                else if (B == 0xAB) return Frame;
                else if (B == 0xA9) Esc = true;
                else { Frame.Add((byte)(Esc ? 0xA9 + B : B)); Esc = false; }
            }
        }

        /// <summary>Sends the PC's frame AA 04 Cmd Data (E0 base unit off/on, E1 screen lock) on port 9000.</summary>
        static void Send(NetworkStream Stream, byte Cmd, byte Data)
        {
            // The length byte counts the bytes after it: Cmd, Data and the two zeros make 4.
            byte[] Req = BaseForm.Ocn1.DataAddCRC_ConvAA(new byte[] { 0xAA, 4, Cmd, Data, 0, 0 });
            Stream.Write(Req, 0, Req.Length);
        }

        /// <summary>Writes hub 1 CH1 V, T, H into registers 3000.. as a 0x48 reply does.</summary>
        static void SetHub1Ch1(ushort V, ushort T, ushort H)
        {
            // The lock is held across all three writes, so a reader that takes the same lock sees
            // either all old or all new values.
            lock (BaseForm.BaseUnit1.Lock_Modbus_Register)
            {
                BaseForm.BaseUnit1.Modbus_Write_Register(CONST.MODBUS_REGISTER_ADR_3000_HEAD, V);
                BaseForm.BaseUnit1.Modbus_Write_Register(CONST.MODBUS_REGISTER_ADR_3000_HEAD + 1, T);
                BaseForm.BaseUnit1.Modbus_Write_Register(CONST.MODBUS_REGISTER_ADR_3000_HEAD + 2, H);
            }
        }

        [Fact]
        public void ReadingHoldingRegisters3000OnPort502AnswersTheMeasuredValues()
        {
            SetHub1Ch1(1234, 235, 456);

            // The start address is one below the index Modbus_Write_Register took, so the three
            // registers written at ADR_3000_HEAD come back.
            byte[] Pdu = Request(CONST.MODBUS_TCP_PORT_NO, 0x1201, 3, CONST.MODBUS_REGISTER_ADR_3000_HEAD - 1, 3);

            // There are 6 data bytes for 3 registers: 1234 = 04 D2, 235 = 00 EB, 456 = 01 C8.
            Assert.Equal(new byte[] { (byte)BaseForm.BaseUnit1.Modbus_MyAddrGet(), 3, 6, 0x04, 0xD2, 0x00, 0xEB, 0x01, 0xC8 }, Pdu);

            // The same while a PC holds port 9000 open and sends nothing
            Assert.True(P.WaitFor(() => !BaseForm.BaseUnit1.FirstScanFlg, 30));
            using (new TcpClient("127.0.0.1", 9000))
            {
                // The idle PC link stays open for 1 s before port 502 is asked, so the answer
                // comes while that link is held.
                System.Threading.Thread.Sleep(1000);
                Assert.Equal(Pdu, Request(CONST.MODBUS_TCP_PORT_NO, 0x1207, 3, CONST.MODBUS_REGISTER_ADR_3000_HEAD - 1, 3));
            }
        }

        [Fact]
        public void AWrongFunctionCodeOrAddressGetsTheExceptionAnswer()
        {
            byte Unit = (byte)BaseForm.BaseUnit1.Modbus_MyAddrGet();

            // Function 4 is refused with the function code plus 0x80 (0x84) and exception code 1.
            // Address 4999 with function 3 gives 0x83 and code 2.
            Assert.Equal(new byte[] { Unit, 0x84, 1 }, Request(CONST.MODBUS_TCP_PORT_NO, 0x1202, 4, 0, 1));
            Assert.Equal(new byte[] { Unit, 0x83, 2 }, Request(CONST.MODBUS_TCP_PORT_NO, 0x1203, 3, 4999, 1));
        }

        [Fact]
        public void WritingRegister11ShowsTheScreenLockAndWriting0ClosesIt()
        {
            byte Unit = (byte)BaseForm.BaseUnit1.Modbus_MyAddrGet();

            // Function 6 answers by echoing address and value; value 1 at address 10 shows the
            // lock screen.
            Assert.Equal(new byte[] { Unit, 6, 0, 10, 0, 1 }, Request(CONST.MODBUS_TCP_PORT_NO, 0x1204, 6, 10, 1));
            Assert.True(P.Ui(() => Application.OpenForms.OfType<ScreenLock>().Any(f => f.Visible)));

            // The user releases it with its own key (はい); the next lock shows it again
            ReleaseOnTheLockScreen();
            Assert.Equal(new byte[] { Unit, 6, 0, 10, 0, 1 }, Request(CONST.MODBUS_TCP_PORT_NO, 0x1206, 6, 10, 1));
            Assert.True(P.Ui(() => Application.OpenForms.OfType<ScreenLock>().Any(f => f.Visible)));

            Assert.Equal(new byte[] { Unit, 6, 0, 10, 0, 0 }, Request(CONST.MODBUS_TCP_PORT_NO, 0x1205, 6, 10, 0));
            // Value 0 closes the lock form itself rather than just hiding it.
            Assert.False(P.Ui(() => Application.OpenForms.OfType<ScreenLock>().Any()));
        }

        [Fact]
        public void ReadingRegisters3000OnThePcPort9000AnswersAsOnPort502()
        {
            SetHub1Ch1(2345, 246, 567);
            // The PC port answers once the unit scan has completed
            Assert.True(P.WaitFor(() => !BaseForm.BaseUnit1.FirstScanFlg, 30));
            byte[] Pdu = Request(9000, 0x1301, 3, CONST.MODBUS_REGISTER_ADR_3000_HEAD - 1, 3);

            // 2345 = 09 29, 246 = 00 F6, 567 = 02 37.
            Assert.Equal(new byte[] { (byte)BaseForm.BaseUnit1.Modbus_MyAddrGet(), 3, 6, 0x09, 0x29, 0x00, 0xF6, 0x02, 0x37 }, Pdu);
        }

        [Fact]
        public void APcLocksTheScreenOnPort9000WithE1_01AndReleasesItWithE1_00()
        {
            Assert.True(P.WaitFor(() => !BaseForm.BaseUnit1.FirstScanFlg, 30));
            using (TcpClient Client = new TcpClient("127.0.0.1", 9000))
            {
                // In this method this local Send hides the static Send(Stream, Cmd, Data); the
                // second block calls that one by its class name.
                void Send(byte OnOff)
                {
                    byte[] Req = BaseForm.Ocn1.DataAddCRC_ConvAA(new byte[] { 0xAA, 4, 0xE1, OnOff, 0, 0 });
                    Client.GetStream().Write(Req, 0, Req.Length);
                    // Each step waits until the lock screen is shown for 01 or gone for 00.
                    Assert.True(P.WaitFor(() => Application.OpenForms.OfType<ScreenLock>().Any(f => f.Visible) == (OnOff == 1), 10));
                }
                void LockReleaseLock()
                {
                    Send(1);
                    // The user releases it with its own key (はい); the next lock shows it again
                    ReleaseOnTheLockScreen();
                    Send(1);
                }
                LockReleaseLock();
                Send(0);

                // The same in the direct mode (Direct_Class), where E1 00 also ends that mode
                InDirectMode(Client.GetStream(), LockReleaseLock, () => Send(0));
            }

            // E0 00 ends the direct mode with the lock screen that E1 01 showed there
            using (TcpClient Client = new TcpClient("127.0.0.1", 9000))
            {
                NetworkStream Stream = Client.GetStream();
                InDirectMode(Stream, () =>
                {
                    ModbusTests.Send(Stream, 0xE1, 1);
                    Assert.True(P.WaitFor(() => Application.OpenForms.OfType<ScreenLock>().Any(f => f.Visible), 10));
                }, () => ModbusTests.Send(Stream, 0xE0, 0));
            }
            Assert.False(P.Ui(() => Application.OpenForms.OfType<ScreenLock>().Any(f => f.Visible)));
        }

        /// <summary>Runs Body in the direct mode that a 0x20 starts; Release ends it and puts the PC link back as it was.</summary>
        void InDirectMode(NetworkStream Stream, System.Action Body, System.Action Release)
        {
            // ReadFrame blocks in ReadByte; the 10 s timeout keeps a missing answer from hanging
            // the test.
            Stream.ReadTimeout = 10000;
            byte[] Req = BaseForm.Ocn1.DataAddCRC_ConvAA(new byte[] { 0xAA, 3, 0x20, 0, 0 });
            Stream.Write(Req, 0, Req.Length);
            // The direct mode counts as started only once the program answers the 0x20.
            Assert.Equal(0x20, ReadFrame(Stream)[2]);
            // Release also runs when Body fails, so later tests do not find the program still in
            // direct mode.
            try
            {
                Body();
            }
            catch
            {
                Release();
                throw;
            }
            Release();
            // Both E1 00 and E0 00, as Release here, end the mode with the answer E0 01.
            List<byte> Answer = ReadFrame(Stream);
            Assert.Equal(new byte[] { 0xE0, 1 }, new[] { Answer[2], Answer[3] });
            Assert.True(P.WaitFor(() => !BaseForm.BaseUnit1.BaseUnitInfoSendFlag, 30));
            // 2 s after its answer the handheld closes the link (SendDisableOcnBaseUnit); the next PC's link must not meet that
            while (Stream.ReadByte() >= 0) { }
        }

        void ReleaseOnTheLockScreen()
        {
            // Key 1 of the FormMbox2 that the lock screen's button1 opens releases it. The form
            // then closes instead of only hiding.
            P.ClickAnswering(P.Ui(() => Application.OpenForms.OfType<ScreenLock>().First(f => f.Visible)).Controls["button1"], 1);
            Assert.False(P.Ui(() => Application.OpenForms.OfType<ScreenLock>().Any()));
        }

        [Fact]
        public void APcAsksPort9000ForTheUnitsAndGetsTheScannedOnesTheLastFlagged()
        {
            Assert.True(P.WaitFor(() => !BaseForm.BaseUnit1.FirstScanFlg, 30));
            TcpClient Client = new TcpClient("127.0.0.1", 9000);
            using (Client)
            {
                NetworkStream Stream = Client.GetStream();
                // ReadFrame blocks in ReadByte; 10 s bounds each wait.
                Stream.ReadTimeout = 10000;
                // A short noisy frame (AA 00 AB) before the request is dropped
                Stream.Write(new byte[] { 0xAA, 0, 0xAB }, 0, 3);
                // The pause lets the noise frame arrive on its own, ahead of the request.
                System.Threading.Thread.Sleep(500);
                byte[] Req = BaseForm.Ocn1.DataAddCRC_ConvAA(new byte[] { 0xAA, 5, 0x40, 0, 0, 0, 0 });
                Stream.Write(Req, 0, Req.Length);

                List<List<byte>> Frames = Enumerable.Range(0, 3).Select(i => ReadFrame(Stream)).ToList();
                Assert.All(Frames, f => Assert.Equal(0x40, f[2]));
                // The low 7 bits of [3] are the unit number and bit 7 marks the last one: 0x83 is
                // unit 3, last.
                Assert.Equal(new[] { 1, 2, 3 }, Frames.Select(f => f[3] & 0x7F));
                Assert.Equal(new[] { false, false, true }, Frames.Select(f => (f[3] & 0x80) != 0));

                // After E0 01 (the PC drives the units) it asks again as soon as the first unit comes: both get all units
                Send(Stream, 0xE0, 1);
                Assert.Equal(new byte[] { 0xE0, 1 }, ReadFrame(Stream).Skip(2).Take(2));
                Stream.Write(Req, 0, Req.Length);
                Frames = new List<List<byte>> { ReadFrame(Stream) };
                // The second request goes out after the first answer has begun. The order
                // 1,2,3,1,2,3 shows the first answer finishing before the second starts.
                Stream.Write(Req, 0, Req.Length);
                Frames.AddRange(Enumerable.Range(0, 5).Select(i => ReadFrame(Stream)));
                Assert.All(Frames, f => Assert.Equal(0x40, f[2]));
                Assert.Equal(new[] { 1, 2, 3, 1, 2, 3 }, Frames.Select(f => f[3] & 0x7F));

                // E0 00 gives the units back; 2 s after its answer the handheld closes the link
                Send(Stream, 0xE0, 0);
                Assert.Equal(new byte[] { 0xE0, 1 }, ReadFrame(Stream).Skip(2).Take(2));
                // The flag must clear before the link is read to its close.
                Assert.True(P.WaitFor(() => !BaseForm.BaseUnit1.DisableOcnBaseUnitFlag, 30));
                while (Stream.ReadByte() >= 0) { }
            }
        }

        [Fact]
        public void AfterA0x20OnPort9000APcs0x48GoesThroughToTheBaseUnitAndItsAnswerComesBack()
        {
            Assert.True(P.WaitFor(() => !BaseForm.BaseUnit1.FirstScanFlg, 30));
            using (TcpClient Client = new TcpClient("127.0.0.1", 9000))
            {
                NetworkStream Stream = Client.GetStream();
                InDirectMode(Stream, () =>
                {
                    // A frame of only its start and end codes is dropped (the direct mode reads it alone within 1 s)
                    Stream.Write(new byte[] { 0xAA, 0xAB }, 0, 2);
                    // 1.5 s outlasts the 1 s in which the direct mode reads the AA AB alone, so it
                    // does not merge with the request.
                    System.Threading.Thread.Sleep(1500);
                    // What the device sent before this request (the answers to data requests still queued from an
                    // earlier measurement, which the PC now gets) is not the answer to it
                    while (Stream.DataAvailable) Stream.ReadByte();
                    // Hub 1, sample number 0x4321: the device's answer with the values it logged
                    byte[] Req = BaseForm.Ocn1.DataAddCRC_ConvAA(new byte[] { 0xAA, 7, 0x48, 1, 0, 0x43, 0x21, 0, 0 });
                    // Length 7 counts 0x48, hub 1, 0, 43 21 and the two zeros. 0x4321 is num=17185
                    // in the device log.
                    Stream.Write(Req, 0, Req.Length);
                    List<byte> Answer = ReadFrame(Stream);
                    // The answer holds the sample number back at [88] and [89].
                    Assert.Equal(new byte[] { 0x48, 1, 0x43, 0x21 }, new[] { Answer[2], Answer[3], Answer[88], Answer[89] });
                    // V is bytes [5] and [6] in hundredths: 04 D2 gives "12.34". The invariant
                    // culture gives the log's decimal point.
                    string V = ((Answer[5] << 8 | Answer[6]) / 100.0).ToString("F2", CultureInfo.InvariantCulture);
                    Assert.Contains(File.ReadAllLines(P.DeviceLog), l => l.Contains("TX 0x48 hub1 num=17185 ch1 V=" + V + " "));
                }, () => Send(Stream, 0xE0, 0));
            }
        }
    }
}
