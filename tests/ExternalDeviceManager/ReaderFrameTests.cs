/*
 * Checks two device readers against hand-built frames. The roller-gate tests run
 * RollerGateTcpReader against a loopback TcpListener that plays the gate. The reader connects and
 * sends its first command, then the test writes packages built by Package and CardData and reads
 * back both the DataRecived events and what the reader writes to the socket. The carpet test skips
 * the serial port and pushes one byte run through the reader's receive handler, collecting the
 * detector ids it raises. Both frame formats end in an XOR check, and each test sends one frame
 * that fails it.
 */
using System;
using System.Collections.Concurrent;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using ExternalDeviceManager.Core;
using ExternalDeviceManager.Core.Com;
using ExternalDeviceManager.Readers;
using ExternalDeviceManager.Readers.RollerGate;
using Xunit;

namespace SignIn.Tests.ExternalDeviceManagerApp
{
    public class ReaderFrameTests
    {
        // A roller-gate package: header (02, rand, cmd, addr, door, length high, low), data, XOR, 03.
        private static byte[] Package(byte cmd, byte door, byte[] data, bool badSum = false)
        {
            // The header is seven bytes, with the data length split big-endian over two of them;
            // for the 43-byte card data that is 0x00, 0x2B, and the check byte plus 0x03 make a
            // 52-byte package.
            var head = new byte[] { 0x02, 0x00, cmd, 0xFF, door, (byte)(data.Length >> 8), (byte)data.Length }.Concat(data).ToArray();
            // The check byte is the XOR of every header and data byte, the 0x02 start included.
            var sum = head.Aggregate((byte)0, (s, b) => (byte)(s ^ b));
            // XOR with 0x55 always changes the byte, so a badSum package fails the check whatever
            // its content.
            return head.Concat(new[] { (byte)(badSum ? sum ^ 0x55 : sum), (byte)0x03 }).ToArray();
        }

        private static byte[] CardData(uint card, byte reader)
        {
            // Only two fields are filled: the reader number at offset 16 and the card number in
            // bytes 39 to 42, in BitConverter's machine byte order; every other byte stays zero.
            var data = new byte[43];
            data[16] = reader;
            BitConverter.GetBytes(card).CopyTo(data, 39);
            return data;
        }

        [Fact]
        public void RollerGateCardPackageIsRaisedAndTheDoorOpened()
        {
            // Port 0 lets the system pick a free port; the reader is given that endpoint and
            // connects to it as the gate's client.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            var reads = new BlockingCollection<RecivedTcpMessageData>();
            var reader = new RollerGateTcpReader(new TcpClient(), new RollerGateConfig { ServerEndPoint = (IPEndPoint)listener.LocalEndpoint });
            // The handler may run on the reader's own thread, so events are handed over through a
            // BlockingCollection that the test thread waits on with timeouts.
            reader.DataRecived += (s, e) =>
            {
                var data = (RecivedTcpMessageData)e.RecivedData;
                data.AllowOpenDoor = true; // as FrmMain does after a successful sign-in
                reads.Add(data);
            };
            try
            {
                reader.StartMonitor();
                using (var gate = listener.AcceptTcpClient())
                {
                    var stream = gate.GetStream();
                    stream.ReadTimeout = 5000;
                    var buffer = new byte[4096];
                    Assert.True(stream.Read(buffer, 0, buffer.Length) > 0); // the reader sets the clock first
                    Assert.Equal(0x07, buffer[2]);

                    // Card 11111111 with a broken check byte; the 700 ms wait below is the window
                    // in which a raised event would be caught.
                    var bad = Package(0x53, 1, CardData(11111111, 1), badSum: true);
                    stream.Write(bad, 0, bad.Length);
                    RecivedTcpMessageData read;
                    Assert.False(reads.TryTake(out read, 700)); // a package failing its check is dropped

                    var good = Package(0x53, 1, CardData(12345678, 1));
                    stream.Write(good, 0, good.Length);
                    Assert.True(reads.TryTake(out read, 5000));
                    Assert.Equal("12345678", read.CardNoString);
                    Assert.Equal("Out", read.Direction);
                    Assert.Equal(1, read.Door);

                    // The gate gets the card answer, then the open-door command for that door.
                    var commands = new System.Collections.Generic.List<byte>();
                    var until = DateTime.Now.AddSeconds(5);
                    // Reads continue until the open-door command is seen or five seconds pass; a
                    // read that outlasts ReadTimeout throws and fails the test.
                    while (!commands.Contains(0x2c) && DateTime.Now < until)
                    {
                        var n = stream.Read(buffer, 0, buffer.Length);
                        // Each command from the reader is taken as a 512-byte block, so the
                        // command byte is read at offset 2 of every 512-byte slot; the i + 7 <= n
                        // test skips a trailing slot shorter than a header.
                        for (var i = 0; i + 7 <= n; i += 512)
                            commands.Add(buffer[i + 2]);
                    }
                    // Exactly two commands, in this order; any further command the reader wrote
                    // would appear in the list and fail the assert.
                    Assert.Equal(new byte[] { 0x53, 0x2c }, commands.ToArray());
                }
            }
            finally
            {
                // In finally, so the reader and the listener stop even when an assertion fails.
                reader.StopMonitor();
                listener.Stop();
            }
        }

        [Fact]
        public void RollerGatePackagesSharingOneReadOrSplitOverTwoAreAllRaised()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            var reads = new BlockingCollection<RecivedTcpMessageData>();
            var reader = new RollerGateTcpReader(new TcpClient(), new RollerGateConfig { ServerEndPoint = (IPEndPoint)listener.LocalEndpoint });
            reader.DataRecived += (s, e) => reads.Add((RecivedTcpMessageData)e.RecivedData);
            try
            {
                reader.StartMonitor();
                using (var gate = listener.AcceptTcpClient())
                {
                    var stream = gate.GetStream();
                    stream.ReadTimeout = 5000;
                    Assert.True(stream.Read(new byte[4096], 0, 4096) > 0); // the clock is set first

                    // Two whole packages in one write, so the reader has to cut a single read into
                    // two frames.
                    var two = Package(0x53, 1, CardData(1001, 1)).Concat(Package(0x53, 1, CardData(1002, 1))).ToArray();
                    stream.Write(two, 0, two.Length);
                    Thread.Sleep(500);
                    var split = Package(0x53, 1, CardData(1003, 1));
                    // The third package goes out as 20 bytes, a pause, then the rest, so the
                    // reader has to keep the first part until the remainder arrives.
                    stream.Write(split, 0, 20);
                    Thread.Sleep(500);
                    stream.Write(split, 20, split.Length - 20);

                    var cards = new System.Collections.Generic.List<string>();
                    RecivedTcpMessageData read;
                    while (cards.Count < 3 && reads.TryTake(out read, 2000))
                        cards.Add(read.CardNoString);
                    Assert.Equal(new[] { "1001", "1002", "1003" }, cards);
                }
            }
            finally
            {
                reader.StopMonitor();
                listener.Stop();
            }
        }

        private class Carpet : BeeDancingCarpetReader
        {
            /// <summary>
            /// The ComCommunicator is only handed to the base; Receive feeds bytes straight into
            /// the protected receive handler, so no serial traffic is needed.
            /// </summary>
            public Carpet() : base(new ComCommunicator("COM9")) { }
            public void Receive(byte[] data) => Communicator_DataReceived(this, new RecivedExternalDataEventArgs(data));
        }

        private static byte[] CarpetFrame(byte[] detector, bool badSum = false)
        {
            // A 20-byte frame: FF 0D 0F start, six detector bytes at offsets 5 to 10, the check
            // byte at 17 and FF 0A at the end; bytes 3, 4 and 11 to 16 stay zero.
            var frame = new byte[20];
            frame[0] = 0xFF; frame[1] = 0x0D; frame[2] = 0x0F;
            detector.CopyTo(frame, 5);
            frame[18] = 0xFF; frame[19] = 0x0A;
            // The check is the XOR of bytes 2 through 16, so the first two start bytes are left
            // out of it.
            byte sum = frame[2];
            for (var i = 3; i <= 16; i++) sum ^= frame[i];
            frame[17] = (byte)(badSum ? sum ^ 1 : sum);
            return frame;
        }

        [Fact]
        public void CarpetFramesAmidNoiseGiveTheDetectorIds()
        {
            var ids = new System.Collections.Generic.List<string>();
            var carpet = new Carpet();
            carpet.DataRecived += (s, e) => ids.Add(e.RecivedDataString);
            // Two noise bytes, a good frame, a frame with a broken check and a second good frame,
            // all in one call, so the reader must skip the noise and drop the bad frame.
            var data = new byte[] { 0x00, 0x13 }
                .Concat(CarpetFrame(new byte[] { 0xA1, 0xB2, 0xC3, 0x14, 0x25, 0x08 }))
                .Concat(CarpetFrame(new byte[] { 0xA1, 0xB2, 0xC3, 0x99, 0x99, 0x99 }, badSum: true))
                .Concat(CarpetFrame(new byte[] { 0xD4, 0xE5, 0xF6, 0x14, 0x25, 0x08 }))
                .ToArray();

            carpet.Receive(data);

            // Each id is the six detector bytes as uppercase hex, in frame order.
            Assert.Equal(new[] { "A1B2C3142508", "D4E5F6142508" }, ids);
        }
    }
}
