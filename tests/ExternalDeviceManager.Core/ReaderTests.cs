/*
 * Tests the reader base classes through two small subclasses rather than devices. TextComReader
 * pushes a byte frame straight into the base class's data handler and parses it as ';'-separated
 * ASCII ids. PolledReader hands the base class queued reads through Recived and lets a test set
 * State directly. The tests check three things: each id of a frame is raised once, polled reads
 * are raised only while monitoring runs, and StateChanged is raised only for a differing state.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading;
using ExternalDeviceManager.Core;
using ExternalDeviceManager.Core.Com;
using Xunit;

namespace SignIn.Tests.ExternalDeviceManagerCore
{
    public class ReaderTests
    {
        // A serial reader whose frames are "id;id;..." in ASCII.
        private class TextComReader : AbstrctComReader
        {
            /// <summary>
            /// Frames arrive through Receive below, so the test needs no data on the named port.
            /// </summary>
            public TextComReader() : base(new ComCommunicator("COM9"), 100) { }
            public override string DeviceName => "TextComReader";
            public override DeviceType DeviceType => DeviceType.CardReader;
            /// <summary>
            /// Returns null because this reader's data arrive only as frames through Receive.
            /// </summary>
            protected override object Recived() => null;
            /// <summary>
            /// A frame "a;b;A;" splits into four records, including an empty last one, so the base
            /// class must drop that blank and the case-only repeat.
            /// </summary>
            protected override IList<RecordData> ParseRecivedComData(byte[] data) =>
                Encoding.ASCII.GetString(data).Split(';').Select(t => new RecordData { RecordId = t }).ToList();
            /// <summary>
            /// Calls the protected base handler as if the communicator had raised DataReceived,
            /// with this reader as the sender.
            /// </summary>
            public void Receive(byte[] frame) => Communicator_DataReceived(this, new RecivedExternalDataEventArgs(frame));
        }

        // A polled reader that hands out queued reads, then nothing.
        private class PolledReader : AbstrctExternalReader
        {
            /// <summary>
            /// A concurrent queue lets the test thread enqueue while monitoring dequeues.
            /// </summary>
            public readonly ConcurrentQueue<object> Reads = new ConcurrentQueue<object>();
            public PolledReader() : base(20) { }
            public override string DeviceName => "PolledReader";
            public override DeviceType DeviceType => DeviceType.Rfid;
            public void SetState(ExternalDeviceState state) => State = state;
            /// <summary>
            /// Yields the next queued read, or null once the queue is empty.
            /// </summary>
            protected override object Recived() => Reads.TryDequeue(out var r) ? r : null;
        }

        [Fact]
        public void ComReaderRaisesEachNewIdOfAFrameOnce()
        {
            // A GUID in "N" form is lowercase hex, so a.ToUpper() differs from a only in case.
            var a = Guid.NewGuid().ToString("N");
            var b = Guid.NewGuid().ToString("N");
            var raised = new List<string>();
            using (var reader = new TextComReader())
            {
                // The list is read after the using block with no waiting, so the events must be
                // raised within Receive.
                reader.DataRecived += (s, e) => raised.Add(e.RecivedDataString);
                reader.Receive(Encoding.ASCII.GetBytes(a + ";" + b + ";" + a.ToUpper() + ";"));
            }
            // From "a;b;A;" only a and b come out: the uppercase copy counts as a repeat and the
            // empty token is dropped.
            Assert.Equal(new[] { a, b }, raised);
        }

        [Fact]
        public void PolledReaderRaisesReadsWhileStartedAndSkipsRepeatsAndBlanks()
        {
            var id = Guid.NewGuid().ToString("N");
            // Events arrive from monitoring, so TryTake waits up to a timeout for each one.
            var raised = new BlockingCollection<object>();
            using (var reader = new PolledReader())
            {
                reader.DataRecived += (s, e) => raised.Add(e.RecivedData);
                reader.Reads.Enqueue("");
                reader.Reads.Enqueue(id);
                reader.Reads.Enqueue(id);
                // Not a string: Assert.Same below requires this object to be raised as it is.
                var card = new DirectionRecordData { RecordId = "x", Direction = Directions.In };
                reader.Reads.Enqueue(card);
                reader.StartMonitor();
                // Queued "", id, id, card: the blank and the second id must be skipped, so the
                // next raised read is the card.
                Assert.True(raised.TryTake(out var first, 3000));
                Assert.Equal(id, first);
                Assert.True(raised.TryTake(out var second, 3000));
                Assert.Same(card, second);
                reader.StopMonitor();
                Assert.False(reader.Started);
                // A read queued after StopMonitor must not be raised within 300 ms.
                reader.Reads.Enqueue(Guid.NewGuid().ToString("N"));
                Assert.False(raised.TryTake(out _, 300));
            }
        }

        [Fact]
        public void StateChangeIsRaisedOnlyWhenTheStateDiffers()
        {
            var changes = new List<ExternalStateChangedEventArgs>();
            using (var reader = new PolledReader())
            {
                reader.StateChanged += (s, e) => changes.Add(e);
                // Ready raises nothing, and the first event's old state is Disconnected; Stop must
                // be reported as a new state of Disconnected.
                reader.SetState(ExternalDeviceState.Ready);
                reader.SetState(ExternalDeviceState.Connected);
                reader.SetState(ExternalDeviceState.Stop);
            }
            Assert.Equal(2, changes.Count);
            Assert.Equal(ExternalDeviceState.Disconnected, changes[0].OldState);
            Assert.Equal(ExternalDeviceState.Connected, changes[0].NewState);
            Assert.Equal(ExternalDeviceState.Disconnected, changes[1].NewState);
        }
    }
}
