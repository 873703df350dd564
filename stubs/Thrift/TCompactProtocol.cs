// Stands in for the Apache Thrift C# library: the compact protocol, written from the wire facts of
// its public specification.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using Thrift.Transport;

namespace Thrift.Protocol
{
    public class TCompactProtocol : TProtocol
    {
        private const byte ProtocolId = 0x82;
        private const byte Version = 1;

        // TType -> compact type code; the index is the TType value.
        private static readonly byte[] CompactTypes = { 0, 0, 1, 3, 7, 0, 4, 0, 5, 0, 6, 8, 12, 11, 10, 9 };

        // compact type code -> TType; the index is the code.
        private static readonly TType[] TTypes =
        {
            TType.Stop, TType.Bool, TType.Bool, TType.Byte, TType.I16, TType.I32, TType.I64,
            TType.Double, TType.String, TType.List, TType.Set, TType.Map, TType.Struct
        };

        private readonly Stack<short> lastFieldIds = new Stack<short>();
        private short lastFieldId;
        private bool? pendingBool;

        public TCompactProtocol(TTransport transport) : base(transport)
        {
        }

        #region Write

        public override void WriteMessageBegin(TMessage message)
        {
            WriteByteDirect(ProtocolId);
            WriteByteDirect((byte)(((int)message.Type << 5) | Version));
            WriteVarint((uint)message.SeqID);
            WriteString(message.Name);
        }

        public override void WriteMessageEnd()
        {
        }

        public override void WriteStructBegin(TStruct struc)
        {
            lastFieldIds.Push(lastFieldId);
            lastFieldId = 0;
        }

        public override void WriteStructEnd()
        {
            lastFieldId = lastFieldIds.Pop();
        }

        public override void WriteFieldBegin(TField field)
        {
            // Bool fields get their header written at once here. Thrift's compact protocol defers
            // a bool field's header to WriteBool so the value rides in the type nibble, and this
            // stub has no WriteBool.
            byte type = CompactTypes[(int)field.Type];
            int delta = field.ID - lastFieldId;
            if (delta >= 1 && delta <= 15)
            {
                WriteByteDirect((byte)((delta << 4) | type));
            }
            else
            {
                WriteByteDirect(type);
                WriteVarint(ZigZag(field.ID));
            }
            lastFieldId = field.ID;
        }

        public override void WriteFieldEnd()
        {
        }

        public override void WriteFieldStop()
        {
            WriteByteDirect(0);
        }

        public override void WriteI32(int i32)
        {
            // As in Thrift, an int is zigzag-encoded and then written as a varint, so -1 becomes 1
            // and goes out as one byte. Thrift also writes i16, i64, double, binary and
            // containers, which this stub lacks.
            WriteVarint(ZigZag(i32));
        }

        public override void WriteString(string s)
        {
            byte[] bytes = Encoding.UTF8.GetBytes(s);
            WriteVarint((uint)bytes.Length);
            Transport.Write(bytes, 0, bytes.Length);
        }

        private void WriteByteDirect(byte b)
        {
            Transport.Write(new[] { b }, 0, 1);
        }

        private void WriteVarint(uint n)
        {
            byte[] buf = new byte[5];
            int len = 0;
            while (n > 0x7F)
            {
                buf[len++] = (byte)((n & 0x7F) | 0x80);
                n >>= 7;
            }
            buf[len++] = (byte)n;
            Transport.Write(buf, 0, len);
        }

        private static uint ZigZag(int n)
        {
            return (uint)((n << 1) ^ (n >> 31));
        }

        #endregion

        #region Read

        public override TMessage ReadMessageBegin()
        {
            byte protocolId = ReadByteDirect();
            if (protocolId != ProtocolId)
            {
                // A wrong protocol id or version throws IOException here; Thrift's compact
                // protocol throws TProtocolException instead.
                throw new IOException("Expected protocol id " + ProtocolId + " but got " + protocolId);
            }
            byte versionAndType = ReadByteDirect();
            if ((versionAndType & 0x1F) != Version)
            {
                throw new IOException("Expected version " + Version + " but got " + (versionAndType & 0x1F));
            }
            TMessageType type = (TMessageType)(versionAndType >> 5);
            int seqid = (int)ReadVarint32();
            return new TMessage(ReadString(), type, seqid);
        }

        public override void ReadMessageEnd()
        {
        }

        public override TStruct ReadStructBegin()
        {
            lastFieldIds.Push(lastFieldId);
            lastFieldId = 0;
            return new TStruct();
        }

        public override void ReadStructEnd()
        {
            lastFieldId = lastFieldIds.Pop();
        }

        public override TField ReadFieldBegin()
        {
            byte header = ReadByteDirect();
            if (header == 0)
            {
                return new TField(null, TType.Stop, 0);
            }
            int delta = header >> 4;
            byte type = (byte)(header & 0x0F);
            short id = delta == 0 ? ReadI16() : (short)(lastFieldId + delta);
            if (type == 1 || type == 2)
            {
                pendingBool = type == 1;
            }
            lastFieldId = id;
            return new TField(null, ToTType(type), id);
        }

        public override void ReadFieldEnd()
        {
        }

        public override TMap ReadMapBegin()
        {
            int size = (int)ReadVarint32();
            if (size == 0)
            {
                return new TMap(TType.Stop, TType.Stop, 0);
            }
            byte types = ReadByteDirect();
            return new TMap(ToTType((byte)(types >> 4)), ToTType((byte)(types & 0x0F)), size);
        }

        public override void ReadMapEnd()
        {
        }

        public override TList ReadListBegin()
        {
            byte header = ReadByteDirect();
            int size = (header >> 4) & 0x0F;
            if (size == 15)
            {
                size = (int)ReadVarint32();
            }
            return new TList(ToTType((byte)(header & 0x0F)), size);
        }

        public override void ReadListEnd()
        {
        }

        public override TList ReadSetBegin()
        {
            return ReadListBegin();
        }

        public override void ReadSetEnd()
        {
        }

        public override bool ReadBool()
        {
            if (pendingBool.HasValue)
            {
                bool value = pendingBool.Value;
                pendingBool = null;
                return value;
            }
            return ReadByteDirect() == 1;
        }

        public override sbyte ReadByte()
        {
            return (sbyte)ReadByteDirect();
        }

        public override short ReadI16()
        {
            return (short)ZagZig(ReadVarint32());
        }

        public override int ReadI32()
        {
            return ZagZig(ReadVarint32());
        }

        public override long ReadI64()
        {
            ulong u = ReadVarint64();
            return (long)(u >> 1) ^ -(long)(u & 1);
        }

        public override double ReadDouble()
        {
            byte[] bytes = ReadBytes(8);
            if (!BitConverter.IsLittleEndian)
            {
                Array.Reverse(bytes);
            }
            return BitConverter.ToDouble(bytes, 0);
        }

        public override byte[] ReadBinary()
        {
            return ReadBytes((int)ReadVarint32());
        }

        public override string ReadString()
        {
            return Encoding.UTF8.GetString(ReadBinary());
        }

        private byte ReadByteDirect()
        {
            return ReadBytes(1)[0];
        }

        private byte[] ReadBytes(int length)
        {
            byte[] buf = new byte[length];
            Transport.ReadAll(buf, 0, length);
            return buf;
        }

        private uint ReadVarint32()
        {
            return (uint)ReadVarint64();
        }

        private ulong ReadVarint64()
        {
            ulong result = 0;
            int shift = 0;
            while (true)
            {
                byte b = ReadByteDirect();
                result |= (ulong)(b & 0x7F) << shift;
                if ((b & 0x80) == 0)
                {
                    return result;
                }
                shift += 7;
            }
        }

        private static int ZagZig(uint u)
        {
            return (int)(u >> 1) ^ -(int)(u & 1);
        }

        private static TType ToTType(byte type)
        {
            if (type >= TTypes.Length)
            {
                // An unknown compact type throws IOException in this stub, where Thrift throws
                // TProtocolException.
                throw new IOException("Unknown compact type " + type);
            }
            return TTypes[type];
        }

        #endregion
    }
}
