// Stands in for the Apache Thrift C# library: the processor interface and TApplicationException,
// with only the members that WriteLogService.cs calls.
using System;
using Thrift.Protocol;

namespace Thrift
{
    public interface TProcessor
    {
        bool Process(TProtocol iprot, TProtocol oprot);
    }

    /// <summary>
    /// An error the server sends back in place of a result: field 1 message, field 2 type.
    /// </summary>
    public class TApplicationException : Exception
    {
        public enum ExceptionType
        {
            Unknown,
            UnknownMethod,
            InvalidMessageType,
            WrongMethodName,
            BadSequenceID,
            MissingResult,
            InternalError,
            ProtocolError
        }

        private readonly ExceptionType type;

        public TApplicationException(ExceptionType type, string message) : base(message)
        {
            this.type = type;
        }

        public ExceptionType Type
        {
            get { return type; }
        }

        public static TApplicationException Read(TProtocol iprot)
        {
            string message = null;
            ExceptionType type = ExceptionType.Unknown;
            iprot.ReadStructBegin();
            while (true)
            {
                TField field = iprot.ReadFieldBegin();
                if (field.Type == TType.Stop)
                {
                    break;
                }
                if (field.ID == 1 && field.Type == TType.String)
                {
                    message = iprot.ReadString();
                }
                else if (field.ID == 2 && field.Type == TType.I32)
                {
                    type = (ExceptionType)iprot.ReadI32();
                }
                else
                {
                    TProtocolUtil.Skip(iprot, field.Type);
                }
                iprot.ReadFieldEnd();
            }
            iprot.ReadStructEnd();
            return new TApplicationException(type, message);
        }

        public void Write(TProtocol oprot)
        {
            oprot.WriteStructBegin(new TStruct("TApplicationException"));
            if (!string.IsNullOrEmpty(Message))
            {
                oprot.WriteFieldBegin(new TField("message", TType.String, 1));
                oprot.WriteString(Message);
                oprot.WriteFieldEnd();
            }
            oprot.WriteFieldBegin(new TField("type", TType.I32, 2));
            oprot.WriteI32((int)type);
            oprot.WriteFieldEnd();
            oprot.WriteFieldStop();
            oprot.WriteStructEnd();
        }
    }
}

namespace Thrift.Collections
{
    // WriteLogService.cs names this namespace; the compiler sees a namespace only with a type in it.
    internal static class NamespaceMarker
    {
    }
}
