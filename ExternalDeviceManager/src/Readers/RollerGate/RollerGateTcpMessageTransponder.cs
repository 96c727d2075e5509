/*
 * Speaks the roller gate's framed TCP protocol over the owning reader's TcpClient. DoWork takes
 * the client's stream, sends a set-time command and starts an asynchronous read loop. Each read is
 * joined to the leftover bytes, cut into frames that start with 0x02 and carry a two-byte length
 * at offsets 5 and 6, checked by an XOR sum, and dispatched on the command byte at offset 2. Card
 * reads are acknowledged, raised through RecivedTcpMessageData and may trigger an open-door
 * command, while status frames get a heartbeat reply. Outgoing packages get length, OEM code, XOR
 * sum and a 0x03 end byte before an asynchronous write, and a failed send starts a reconnect
 * attempt.
 */
using System;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using SignIn.Entity;

namespace ExternalDeviceManager.Readers.RollerGate
{
    /// <summary>
    /// 滚轴闸机通讯规约解析器
    /// </summary>
    public class RollerGateTcpMessageTransponder
    {
        /// <summary>
        /// Supplies the TcpClient, the Started flag that keeps the read loop alive, and the
        /// configured server endpoint used for reconnecting.
        /// </summary>
        private readonly RollerGateTcpReader _ownerRollerGateTcpReader;

        /// <summary>
        /// Set to the current time each time a complete frame reaches OnRecivedMessage.
        /// </summary>
        private DateTime _lastRecivedMessageTime;

        private readonly RollerGateConfig2TcpMessageParser _messageParser;

        /// <summary>
        /// Command byte (offset 2) of the most recent package prepared by DoCheckSum.
        /// </summary>
        private byte _lastCmd;

        /// <summary>
        /// Bytes left after the last complete frame, so that a frame split across two reads is
        /// joined with the next read; starts empty.
        /// </summary>
        private byte[] _unconsumed = new byte[0];

        /// <summary>
        /// 构造
        /// </summary>
        /// <param name="reader"></param>
        public RollerGateTcpMessageTransponder(RollerGateTcpReader reader)
        {
            // Every member dereferences the owner, so a null reader is rejected at construction.
            if (reader == null)
            {
                throw new ArgumentNullException("reader");
            }
            _ownerRollerGateTcpReader = reader;
            _messageParser = new RollerGateConfig2TcpMessageParser();
        }

        /// <summary>
        /// GetStream must run first because both the send and the receive loop use _stream;
        /// TcpClient.GetStream throws if the client is not yet connected.
        /// </summary>
        public void DoWork()
        {
            GetStream();
            var message = _messageParser.BuildSetTimeMessagePackage(DateTime.Now);
            BeginSendMessage(message.ToBytes());
            BeginRecive();
        }

        private NetworkStream _stream;
        private void GetStream()
        {
            _stream = _ownerRollerGateTcpReader.TcpClient.GetStream();
            _stream.ReadTimeout = 1000;
        }

        /// <summary>
        /// Only connects when the client reports it is disconnected; the endpoint comes from the
        /// owner's config, and EndConnect replaces _stream once the connection completes.
        /// </summary>
        private void BeginConnected()
        {
            if (!_ownerRollerGateTcpReader.TcpClient.Connected)
            {
                _ownerRollerGateTcpReader.TcpClient.BeginConnect(_ownerRollerGateTcpReader.RollerGateConfig.ServerEndPoint.Address, _ownerRollerGateTcpReader.RollerGateConfig.ServerEndPoint.Port, EndConnect, _ownerRollerGateTcpReader.TcpClient);
            }
        }
        /// <summary>
        /// Connection failures are only written to the console, so _stream keeps its old value when
        /// EndConnect throws.
        /// </summary>
        private void EndConnect(IAsyncResult ar)
        {
            try
            {
                ((TcpClient)ar.AsyncState).EndConnect(ar);
                GetStream();
            }
            catch (Exception e)
            {
                Console.WriteLine(e);
            }
        }

        /// <summary>
        /// 收到一条报文
        /// </summary>
        public event EventHandler<RecivedTcpMessageDataEventArgs> RecivedTcpMessageData;
        protected virtual void OnRecivedTcpMessageData(RecivedTcpMessageDataEventArgs args)
        {
            // Copying the delegate to a local keeps an unsubscribe between the null check and the
            // call from causing a null reference.
            var handler = RecivedTcpMessageData;
            if (handler != null) handler(this, args);
        }

        /// <summary>
        /// 开始接收指令
        /// </summary>
        private void BeginRecive()
        {
            // Once the owner is no longer Started, no further read is queued and the loop ends
            // after the current callback.
            if (_ownerRollerGateTcpReader.Started)
            {
                var state = new AsyncReadDataState()
                {
                    ReadBuffer = new byte[1024],
                    ReadBufferLenght = 1024,
                    Stream = _stream,
                };
                _stream.BeginRead(state.ReadBuffer, 0, state.ReadBufferLenght, EndRecive, state);
            }
        }

        /// <summary>
        /// Carries the buffer and stream into EndRecive so the callback reads from the same objects
        /// the read was started with.
        /// </summary>
        private class AsyncReadDataState
        {
            public NetworkStream Stream { get; set; }

            public byte[] ReadBuffer { get; set; }

            public int ReadBufferLenght { get; set; }
        }

        /// <summary>
        /// 请求读取数据完成
        /// </summary>
        /// <param name="ar"></param>
        private void EndRecive(IAsyncResult ar)
        {
            // Serialises frame handling and the update of _unconsumed when read callbacks overlap.
            lock (_stream)
            {

                try
                {
                    var state = (AsyncReadDataState)ar.AsyncState;
                    var readLength = state.Stream.EndRead(ar);
                    // A zero-byte read means the peer closed the connection; no new read is
                    // queued, so the loop stops here.
                    if (readLength > 0)
                    {
                        // 一次读取可含多条或半条报文：逐条处理完整报文（02起始，长度在第5、6字节），余下字节留待下次
                        var received = _unconsumed.Concat(state.ReadBuffer.Take(readLength)).ToArray();
                        int packageLength;
                        // Bytes before the next 0x02 are dropped; a frame is taken only when its
                        // header is present and it is complete. Example: bytes 5 and 6 = 0x00,
                        // 0x04 gives 0*256+4+9 = 13, so 13 bytes are needed, and with 20 buffered
                        // the last 7 are scanned again.
                        while ((received = received.SkipWhile(b => b != 2).ToArray()).Length >= 7
                            && (packageLength = received[5] * 256 + received[6] + 9) <= received.Length)
                        {
                            OnRecivedMessage(received, packageLength);
                            received = received.Skip(packageLength).ToArray();
                        }
                        // Anything left is either an incomplete frame starting with 0x02 or
                        // nothing, and it is prepended to the next read.
                        _unconsumed = received;
                        BeginRecive();
                    }
                }
                catch (IOException e)
                {
                    Console.WriteLine(e);
                }
                catch (ObjectDisposedException)
                {
                    // A disposed stream while the reader is stopped is the normal shutdown path
                    // and is swallowed; while still Started it is rethrown.
                    if (_ownerRollerGateTcpReader.Started)
                    {
                        throw;
                    }
                }
            }
        }

        private void OnRecivedMessage(byte[] message, int length)
        {
            _lastRecivedMessageTime = DateTime.Now;
            // Copies exactly one frame, so the checks below cannot see bytes of the next frame.
            var data = new byte[length];
            Array.ConstrainedCopy(message, 0, data, 0, length);
            string.Format("{0} RecivedMessage:{1} Length:{2}", _lastRecivedMessageTime, BitConverter.ToString(data).Replace("-", " "), length);
            var log = "";
            // The check may shift data left in place when the valid frame does not start at offset
            // 0.
            if (CheckRecivedMessageSum(data, length))
            {
                var cmd = data[2];
                switch (cmd)
                {
                    // Card read: acknowledge it first, then raise the event, then send an
                    // open-door command only when the parsed data allows it; a frame that does not
                    // parse gets no reply.
                    case 0x53:
                        log += SignIn.Framework.Resource.SR.GetResource("读卡");
                        RecivedTcpMessageData data2;
                        if (_messageParser.TryGetRecivedTcpMessageDataFromCardPackage(data, out data2))
                        {
                            AnswerCardEvent(data2);
                            OnRecivedTcpMessageData(new RecivedTcpMessageDataEventArgs(data2));
                            if (data2.AllowOpenDoor)
                            {
                                OpenDoor(data2.Door);

                            }
                        }                        
                        break;
                    // Warning frames and 0x52 frames are recognised but cause no reply or event.
                    case 0x54:
                        log += SignIn.Framework.Resource.SR.GetResource("警告");
                        break;
                    case 0x52:
                        break;
                    // Status frame: replies with a heartbeat status package.
                    case 0x56:
                        log += SignIn.Framework.Resource.SR.GetResource("状态");
                        TcpMessagePackage sendMessage = _messageParser.BuildAskHeartStatusMessagePackage();
                        BeginSendMessage(sendMessage.ToBytes());
                        break;
                }
                log += " CheckSum:success ";
            }
            else
            {
                log = " CheckSum:fail ";
            }
        }

        /// <summary>
        /// Tries start offsets 0 to 19 and takes the first one where CheckSum succeeds, then moves
        /// that frame to the start of the array; frames shorter than 4 bytes fail at once.
        /// </summary>
        private bool CheckRecivedMessageSum(byte[] message, int lenght)
        {
            if (lenght < 4)
            {
                return false;
            }
            var startIndex = -1;
            for (var i = 0; i < 20; i++)
            {
                if (CheckSum(message, i))
                {
                    startIndex = i;
                    break;
                }
            }
            if (startIndex < 0)
            {
                return false;
            }
            if (startIndex > 0)
            {
                for (var i = 0; i < lenght - startIndex; i++)
                {
                    message[i] = message[i + startIndex];
                }
            }
            return true;
        }

        /// <summary>
        /// The second argument is the frame's start offset. The frame must begin with 0x02, its
        /// length is bytes 5 and 6 (high, low) plus 9, its last byte must be 0x03, and its
        /// second-to-last byte must equal the XOR of all bytes before it. Example: length bytes
        /// 0x00, 0x04 give 13 bytes, so bytes 0 to 10 are XORed and compared with byte 11, and byte
        /// 12 must be 0x03.
        /// </summary>
        private bool CheckSum(byte[] message, int lenght)
        {
            if (lenght + 7 > message.Length) return false;
            if (message[lenght] != 2) return false;
            // This rewrite happens before the sum is taken, so the new value is part of the XOR
            // and stays in the caller's array.
            if (message[lenght + 3] == 3)
            {
                //特殊处理！
                message[lenght + 3] = Convert.ToByte(3 + lenght);
            }
            var messageLength = (message[6 + lenght] + (message[5 + lenght] * 256) + 7) + 2;
            if (messageLength + lenght > message.Length)
            {
                return false;
            }
            if (message[messageLength - 1 + lenght] != 3) return false;
            byte sum = 0;
            for (int i = messageLength - 2, j = 0; j < i; j++)
            {
                sum = (byte)(sum ^ message[j + lenght]);
            }
            var reciveSum = message[messageLength + lenght - 2];
            return sum == reciveSum;
        }

        /// <summary>
        /// 发送一条指令
        /// </summary>
        private void BeginSendMessage(byte[] message)
        {
            try
            {
                // Any failure while framing or starting the write is logged and followed by a
                // reconnect attempt.
                var data = DoCheckSum(message);
                _stream.BeginWrite(data, 0, data.Length, EndSend, _stream);
            }
            catch (Exception e)
            {
                Console.WriteLine(e);
                BeginConnected();
            }
        }

        /// <summary>
        /// 发送数据完成
        /// </summary>
        /// <param name="ar"></param>
        private void EndSend(IAsyncResult ar)
        {
            try
            {
                // The stream passed as state is the one the write was started on, even if _stream
                // has been replaced since.
                var stream = ((NetworkStream)ar.AsyncState);
                stream.EndWrite(ar);
            }
            catch (Exception e)
            {
                Console.WriteLine(e);
                BeginConnected();
            }
        }

        /// <summary>
        /// Copies the package into a 512-byte buffer, so packages may be at most 510 bytes. The
        /// length is the package length minus 7, with the low byte at offset 5 and the high byte at
        /// 6, and the OEM code's low byte goes to offset 1. Example: an 11-byte package gives 4, so
        /// the frame is 13 bytes with the sum at index 11 and 0x03 at 12. The whole 512-byte buffer
        /// is returned and written.
        /// </summary>
        private byte[] DoCheckSum(byte[] message)
        {
            var srcMessage = new byte[512];
            Array.ConstrainedCopy(message, 0, srcMessage, 0, message.Length);
            var len_r = message.Length - 7;
            srcMessage[5] = Convert.ToByte(len_r & 0xff);
            srcMessage[6] = Convert.ToByte((len_r >> 8) & 0xff);
            srcMessage[1] = Convert.ToByte(_messageParser.OEMCode & 0xff);
            var sum = (byte)0;
            // The zero padding does not change an XOR, so the sum covers the package bytes after
            // the length and OEM fields are written.
            for (var j = 0; j < srcMessage.Length; j++)
            {
                sum = Convert.ToByte(sum ^ srcMessage[j]);
            }
            srcMessage[message.Length] = sum;
            srcMessage[message.Length + 1] = (byte)3;
            _lastCmd = message[2];
            return srcMessage;
        }

        /// <summary>
        /// 回复读卡请求
        /// </summary>
        /// <param name="data"></param>
        private void AnswerCardEvent(RecivedTcpMessageData data)
        {
            // Echoes the card frame's serial number and door so the gate can match the reply to
            // its request.
            var answerMessage = _messageParser.BuildAnswerCardEventMessagePackage(data.SerialNumber,data.Door,false);
            BeginSendMessage(answerMessage.ToBytes());
        }

        /// <summary>
        /// 开门
        /// </summary>
        private void OpenDoor(Byte door)
        {
            // Sends the open-door command for the door reported in the card frame.
            var openDoorMessage = _messageParser.BuildOpenDoorMessagePackage(door);
            BeginSendMessage(openDoorMessage.ToBytes());
        }

    }

}
