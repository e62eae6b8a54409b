// Stands in for the Windows Phone platform's Windows.Networking and Windows.Networking.Sockets
// namespaces: a StreamSocket over a real TCP connection (System.Net.Sockets).
namespace Windows.Networking
{
    using global::System;

    public sealed class HostName
    {
        public HostName(string hostName)
        {
            if (hostName == null)
            {
                throw new ArgumentNullException("hostName");
            }

            this.RawName = hostName;
            this.DisplayName = hostName;
        }

        public string RawName { get; private set; }

        public string DisplayName { get; private set; }
    }
}

namespace Windows.Networking.Sockets
{
    using global::System;
    using global::System.Net.Sockets;
    using global::System.Threading.Tasks;
    using Windows.Foundation;
    using Windows.Storage.Streams;

    public enum SocketProtectionLevel
    {
        PlainSocket = 0,
        Ssl = 1,
        SslAllowNullEncryption = 2,
    }

    /// <summary>A TCP client socket.</summary>
    public sealed class StreamSocket : IDisposable
    {
        private TcpClient client;

        private NetworkStreamOutput output;

        private NetworkStreamInput input;

        public IOutputStream OutputStream
        {
            get
            {
                if (this.output == null)
                {
                    throw new InvalidOperationException("The socket is not connected.");
                }

                return this.output;
            }
        }

        public IInputStream InputStream
        {
            get
            {
                if (this.input == null)
                {
                    throw new InvalidOperationException("The socket is not connected.");
                }

                return this.input;
            }
        }

        public IAsyncAction ConnectAsync(HostName remoteHostName, string remoteServiceName)
        {
            return this.ConnectAsync(remoteHostName, remoteServiceName, SocketProtectionLevel.PlainSocket);
        }

        public IAsyncAction ConnectAsync(HostName remoteHostName, string remoteServiceName, SocketProtectionLevel protectionLevel)
        {
            if (remoteHostName == null)
            {
                throw new ArgumentNullException("remoteHostName");
            }

            // The real StreamSocket also connects over TLS for Ssl and SslAllowNullEncryption.
            // This stub throws NotSupportedException for both.
            if (protectionLevel != SocketProtectionLevel.PlainSocket)
            {
                throw new NotSupportedException("Only plain sockets are available here.");
            }

            // The real method also takes a service name such as "http". Here the name must parse
            // as an integer port, or int.Parse throws.
            int port = int.Parse(remoteServiceName, global::System.Globalization.CultureInfo.InvariantCulture);
            return this.Connect(remoteHostName.RawName, port).AsAsyncAction();
        }

        public void Dispose()
        {
            if (this.client != null)
            {
                this.client.Dispose();
                this.client = null;
            }
        }

        private async Task Connect(string host, int port)
        {
            TcpClient connecting = new TcpClient();
            try
            {
                await connecting.ConnectAsync(host, port).ConfigureAwait(false);
            }
            catch
            {
                connecting.Dispose();
                throw;
            }

            this.client = connecting;
            NetworkStream stream = connecting.GetStream();
            this.output = new NetworkStreamOutput(stream);
            this.input = new NetworkStreamInput(stream);
        }
    }
}

namespace Windows.Storage.Streams
{
    using global::System;
    using global::System.IO;
    using global::System.Text;
    using global::System.Threading.Tasks;
    using Windows.Foundation;

    public enum UnicodeEncoding
    {
        Utf8 = 0,
        Utf16LE = 1,
        Utf16BE = 2,
    }

    /// <summary>
    /// The real IOutputStream also declares WriteAsync. This stub has only FlushAsync, so bytes
    /// reach the socket only through DataWriter.StoreAsync.
    /// </summary>
    public interface IOutputStream : IDisposable
    {
        IAsyncOperation<bool> FlushAsync();
    }

    /// <summary>
    /// The real IInputStream declares ReadAsync. This stub declares no members, so nothing can be
    /// read through it.
    /// </summary>
    public interface IInputStream : IDisposable
    {
    }

    /// <summary>The output side of a .NET stream.</summary>
    internal sealed class NetworkStreamOutput : IOutputStream
    {
        internal NetworkStreamOutput(Stream stream)
        {
            this.Stream = stream;
        }

        internal Stream Stream { get; private set; }

        public IAsyncOperation<bool> FlushAsync()
        {
            return this.Flush().AsAsyncOperation();
        }

        public void Dispose()
        {
            this.Stream.Dispose();
        }

        private async Task<bool> Flush()
        {
            await this.Stream.FlushAsync().ConfigureAwait(false);
            return true;
        }
    }

    internal sealed class NetworkStreamInput : IInputStream
    {
        internal NetworkStreamInput(Stream stream)
        {
            this.Stream = stream;
        }

        internal Stream Stream { get; private set; }

        public void Dispose()
        {
            this.Stream.Dispose();
        }
    }

    /// <summary>Buffers written values; StoreAsync sends them to the stream.</summary>
    public sealed class DataWriter : IDisposable
    {
        private readonly NetworkStreamOutput output;

        private readonly MemoryStream buffer = new MemoryStream();

        public DataWriter(IOutputStream outputStream)
        {
            // The real DataWriter accepts any IOutputStream. This stub throws ArgumentException
            // unless the stream came from its own StreamSocket.
            this.output = outputStream as NetworkStreamOutput;
            if (this.output == null)
            {
                throw new ArgumentException("The stream is not one of this platform's streams.", "outputStream");
            }

            this.UnicodeEncoding = UnicodeEncoding.Utf8;
        }

        public UnicodeEncoding UnicodeEncoding { get; set; }

        public uint WriteString(string value)
        {
            Encoding encoding = this.UnicodeEncoding == UnicodeEncoding.Utf8 ? new UTF8Encoding(false) : this.UnicodeEncoding == UnicodeEncoding.Utf16LE ? Encoding.Unicode : Encoding.BigEndianUnicode;
            byte[] bytes = encoding.GetBytes(value ?? string.Empty);
            this.buffer.Write(bytes, 0, bytes.Length);
            return (uint)bytes.Length;
        }

        public IAsyncOperation<uint> StoreAsync()
        {
            return this.Store().AsAsyncOperation();
        }

        public IAsyncOperation<bool> FlushAsync()
        {
            return this.output.FlushAsync();
        }

        public void Dispose()
        {
            this.output.Dispose();
        }

        private async Task<uint> Store()
        {
            byte[] bytes = this.buffer.ToArray();
            this.buffer.SetLength(0);
            await this.output.Stream.WriteAsync(bytes, 0, bytes.Length).ConfigureAwait(false);
            return (uint)bytes.Length;
        }
    }
}
