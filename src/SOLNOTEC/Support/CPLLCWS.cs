/*
 * Wraps a ClientWebSocket so that one object can connect, receive and close many times over. Link
 * and SetRequestHeader set the address and handshake headers. Open builds a fresh socket and
 * starts a background loop that joins fragmented frames and passes each complete text message to
 * onMessageReceived. Close and Dispose end that loop, and the loop's finally block clears the
 * running flag and raises onClosed, after which Open may connect again. One lock guards the flags,
 * the headers and the current socket.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Net.WebSockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

namespace SOLNOTEC.Support
{
    // WebSocket client that can be opened again after it closed; it accepts any server certificate
    public class CPLLCWS : IDisposable
    {
        public Action<string> onConsole;
        public Action<string, Exception> onException;
        public Action onOpened;
        public Action onClosed;
        public Action<string> onError;
        public Action<string> onMessageReceived;

        // Connect over a connection of its own instead of the shared one
        public bool UseOwnClient;

        /// <summary>
        /// Every instance that leaves UseOwnClient false connects through this one handler instead
        /// of creating its own.
        /// </summary>
        private static readonly HttpMessageInvoker sharedClient = new HttpMessageInvoker(new SocketsHttpHandler
        {
            SslOptions = { RemoteCertificateValidationCallback = (sender, certificate, chain, errors) => true }
        });

        private readonly object lockObject = new object();
        private readonly Dictionary<string, string> headers = new Dictionary<string, string>();
        private Uri address;
        private ClientWebSocket socket;
        private CancellationTokenSource cancel;
        private bool isRunning;
        /// <summary>
        /// Set by Dispose; from then on Open returns without connecting.
        /// </summary>
        private bool isDisposed;

        /// <summary>
        /// Reads socket once into a local, so an Open that replaces the field cannot change it
        /// between the null check and the State read.
        /// </summary>
        public bool Connected { get { ClientWebSocket current = socket; return current != null && current.State == WebSocketState.Open; } }

        // Sets the wss:// address, does not connect
        public void Link(string url)
        {
            address = new Uri(url);
        }

        // Sets a header of the opening handshake
        public void SetRequestHeader(string name, string value)
        {
            lock (lockObject)
                headers[name] = value;
        }

        // Connects and receives in the background; onClosed follows every open
        public void Open()
        {
            ClientWebSocket current;
            CancellationToken token;
            lock (lockObject)
            {
                // A second Open while a loop is running is ignored, so at most one socket per
                // instance is live at a time.
                if (isRunning || isDisposed)
                    return;
                isRunning = true;
                socket = new ClientWebSocket();
                cancel = new CancellationTokenSource();
                // Headers with a null or empty value are skipped, so setting a header to empty
                // leaves it out of the next handshake.
                foreach (KeyValuePair<string, string> header in headers)
                    if (!string.IsNullOrEmpty(header.Value))
                        socket.Options.SetRequestHeader(header.Key, header.Value);
                if (UseOwnClient)
                    socket.Options.RemoteCertificateValidationCallback = (sender, certificate, chain, errors) => true;
                // The socket and token are copied under the lock, so the loop keeps working on
                // this open's socket even if a later Open replaces the fields.
                current = socket;
                token = cancel.Token;
            }
            Task.Run(() => run(current, token));
        }

        private async Task run(ClientWebSocket current, CancellationToken token)
        {
            try
            {
                if (UseOwnClient)
                    await current.ConnectAsync(address, token);
                else
                    await current.ConnectAsync(address, sharedClient, token);
                onConsole?.Invoke("CPLLCWS.run -> opened " + address);
                onOpened?.Invoke();

                byte[] buffer = new byte[8192];
                MemoryStream message = new MemoryStream();
                while (current.State == WebSocketState.Open)
                {
                    // A message can arrive in pieces of at most 8192 bytes, which build up in
                    // message until EndOfMessage; for example, 20000 bytes may arrive as 8192,
                    // 8192 and 3616.
                    WebSocketReceiveResult result = await current.ReceiveAsync(buffer, token);
                    if (result.MessageType == WebSocketMessageType.Close)
                        break;
                    message.Write(buffer, 0, result.Count);
                    if (!result.EndOfMessage)
                        continue;
                    // Binary messages are read and then dropped; only text reaches
                    // onMessageReceived.
                    if (result.MessageType == WebSocketMessageType.Text)
                        onMessageReceived?.Invoke(Encoding.UTF8.GetString(message.GetBuffer(), 0, (int)message.Length));
                    // Resets the length but keeps the capacity, which is why the GetBuffer read
                    // above is limited to message.Length.
                    message.SetLength(0);
                }
            }
            catch (Exception ex)
            {
                // A rejected handshake names the HTTP status in the message, e.g. '401'
                if (!token.IsCancellationRequested)
                    onError?.Invoke(ex.Message);
            }
            finally
            {
                // Runs however the loop ended; clearing isRunning here is what lets a later Open
                // start a new socket.
                lock (lockObject)
                {
                    isRunning = false;
                    current.Dispose();
                }
                // Raised after the flag is cleared, so a handler that calls Open reconnects at
                // once.
                onClosed?.Invoke();
            }
        }

        // Closes the socket, graceful sends a close frame first; onClosed follows
        public void Close(bool graceful)
        {
            ClientWebSocket current;
            lock (lockObject)
            {
                current = socket;
                // Returns when no loop is running, so onClosed is not raised a second time.
                if (!isRunning || current == null)
                    return;
            }
            try
            {
                // A graceful close waits at most 5000 ms for the close frame, then aborts either
                // way.
                if (graceful && current.State == WebSocketState.Open)
                    current.CloseOutputAsync(WebSocketCloseStatus.NormalClosure, string.Empty, CancellationToken.None).Wait(5000);
            }
            catch (Exception ex) { onException?.Invoke("Exception CPLLCWS.Close", ex); }
            // Cancelling first makes the loop's catch skip onError; Abort then ends any pending
            // receive.
            cancel?.Cancel();
            current.Abort();
        }

        public void Dispose()
        {
            lock (lockObject)
                isDisposed = true;
            // isDisposed is set before closing, so an Open that races with Dispose cannot start a
            // new socket after this close.
            Close(false);
        }
    }
}
