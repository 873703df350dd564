// Stands in for the Apache Thrift C# library: the transports that ThriftHelper.cs and the log
// server stand-in call, over plain unframed TCP.
using System;
using System.IO;
using System.Net.Sockets;

namespace Thrift.Transport
{
    public class TTransportException : Exception
    {
        public TTransportException(string message) : base(message)
        {
        }
    }

    public abstract class TTransport : IDisposable
    {
        public abstract void Open();
        public abstract void Close();
        public abstract int Read(byte[] buf, int off, int len);
        public abstract void Write(byte[] buf, int off, int len);
        public abstract void Flush();

        /// <summary>
        /// Reads exactly len bytes; the end of the stream before that is an EndOfStreamException.
        /// </summary>
        public void ReadAll(byte[] buf, int off, int len)
        {
            while (len > 0)
            {
                int got = Read(buf, off, len);
                if (got <= 0)
                {
                    // Apache Thrift's own TTransport.ReadAll throws a TTransportException of type
                    // EndOfFile when the peer closes; this stub throws EndOfStreamException
                    // instead, so a catch for TTransportException alone does not see it.
                    throw new EndOfStreamException("Peer closed the connection");
                }
                off += got;
                len -= got;
            }
        }

        public void Dispose()
        {
            Close();
        }
    }

    /// <summary>
    /// TCP socket; writes are buffered until Flush.
    /// </summary>
    public class TSocket : TTransport
    {
        private readonly string host;
        private readonly int port;
        private readonly int timeout;
        private TcpClient client;
        private NetworkStream stream;
        private readonly MemoryStream writeBuffer = new MemoryStream();

        public TSocket(string host, int port, int timeout)
        {
            this.host = host;
            this.port = port;
            this.timeout = timeout;
        }

        public TSocket(TcpClient client)
        {
            this.client = client;
            stream = client.GetStream();
        }

        public override void Open()
        {
            client = new TcpClient();
            client.SendTimeout = timeout;
            client.ReceiveTimeout = timeout;
            IAsyncResult connecting = client.BeginConnect(host, port, null, null);
            if (!connecting.AsyncWaitHandle.WaitOne(timeout))
            {
                client.Close();
                throw new TTransportException("Connect to " + host + ":" + port + " timed out");
            }
            client.EndConnect(connecting);
            stream = client.GetStream();
        }

        public override void Close()
        {
            if (client != null)
            {
                client.Close();
                client = null;
                stream = null;
            }
        }

        public override int Read(byte[] buf, int off, int len)
        {
            return OpenStream().Read(buf, off, len);
        }

        public override void Write(byte[] buf, int off, int len)
        {
            writeBuffer.Write(buf, off, len);
        }

        public override void Flush()
        {
            OpenStream().Write(writeBuffer.GetBuffer(), 0, (int)writeBuffer.Length);
            writeBuffer.SetLength(0);
        }

        private NetworkStream OpenStream()
        {
            if (stream == null)
            {
                throw new TTransportException("Socket is not open");
            }
            return stream;
        }
    }
}
