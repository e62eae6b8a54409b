/*
 * Sends timestamped text messages over a plain TCP socket. Connect checks its arguments, closes
 * any earlier connection, opens a StreamSocket and wraps its output stream in a DataWriter.
 * SendMessage writes only while that writer exists, so sends after a failed or missing connection
 * do nothing. TryCloseConnection is the shared teardown used by Connect, its failure path and
 * Dispose.
 */
using System;
using System.Globalization;
using System.Threading.Tasks;
using Windows.Networking;
using Windows.Networking.Sockets;
using Windows.Storage.Streams;

using Toolkit.Common;

namespace Toolkit
{
    public class DebugTraceSender : IDebugTraceSender, IDisposable
    {
        private HostName currentHostName;
        private DataWriter writer;
        private StreamSocket socket;

        ~DebugTraceSender()
        {
            this.Dispose(false);
        }

        public async Task Connect(string address, string port)
        {
            if (address == null)
            {
                throw new ArgumentNullException("address");
            }

            if (port == null)
            {
                throw new ArgumentNullException("port");
            }

            if (this.socket != null)
            {
                // Releases the previous socket and writer before the fields are replaced by the
                // new connection.
                this.TryCloseConnection();
            }

            this.socket = new StreamSocket();

            try
            {
                this.currentHostName = new HostName(address);
                await this.socket.ConnectAsync(this.currentHostName, port, SocketProtectionLevel.PlainSocket);
                this.writer = new DataWriter(this.socket.OutputStream);
            }
            catch (Exception)
            {
                // Connection errors are swallowed. The writer stays null, so later SendMessage
                // calls silently do nothing.
                this.TryCloseConnection();
            }
        }

        public async Task SendMessage(string message)
        {
            if (this.writer != null)
            {
                var messageWithHeader = string.Format(
                    CultureInfo.InvariantCulture,
                    "{0},{1}",
                    DateTime.Now.ToString("G", CultureInfo.InvariantCulture),
                    message);

                // Each frame is the header's length, a comma, then the header. For message "hi"
                // with a 19-character timestamp, the header is 22 characters, giving
                // "22,<timestamp>,hi". The length counts UTF-16 characters, not bytes.
                this.writer.WriteString(
                    string.Format(
                        CultureInfo.InvariantCulture,
                        "{0},{1}",
                        messageWithHeader.Length,
                        messageWithHeader));

                // StoreAsync commits the buffered string to the socket stream before the flush.
                await this.writer.StoreAsync();
                await this.writer.FlushAsync();
            }
        }

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// The finalizer passes false, so only an explicit Dispose closes the socket and writer.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                this.TryCloseConnection();
            }
        }

        private void TryCloseConnection()
        {
            if (this.writer != null)
            {
                this.writer.Dispose();
                this.writer = null;
            }

            if (this.socket != null)
            {
                this.socket.Dispose();
                this.socket = null;
            }
        }
    }
}
