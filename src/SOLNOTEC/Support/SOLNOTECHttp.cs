using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Text;

namespace SOLNOTEC.Support
{
    // Synchronous HTTP client of one connection, keeping its cookies and the last response
    public class SOLNOTECHttp : IDisposable
    {
        public Action<string> onConsole;
        public Action<string, Exception> onException;

        private readonly CookieContainer cookies = new CookieContainer();
        private readonly HttpClient client;
        private Uri baseAddress;
        private string contentType = "application/json";
        private string content;

        private int _status;
        public int Status { get { return _status; } }

        private HttpOutcome _outcome = HttpOutcome.NoAnswer;
        public HttpOutcome Outcome { get { return _outcome; } }

        private HttpResponseMessage _response;
        public HttpResponseMessage Response { get { return _response; } }

        // useCookies keeps the session cookies; acceptSelfSigned accepts any server certificate
        public SOLNOTECHttp(bool useCookies, bool acceptSelfSigned)
        {
            HttpClientHandler handler = new HttpClientHandler { UseCookies = useCookies, CookieContainer = cookies };
            if (acceptSelfSigned)
                handler.ServerCertificateCustomValidationCallback = (message, certificate, chain, errors) => true;
            client = new HttpClient(handler);
        }

        // Sets the base address, the timeout and the default content type; false when the address is unusable
        public bool Link(string address, int timeoutSeconds, string type)
        {
            if (!Uri.TryCreate(address, UriKind.Absolute, out baseAddress))
                return false;
            client.Timeout = TimeSpan.FromSeconds(timeoutSeconds);
            contentType = type;
            return true;
        }

        // Adds or replaces a header sent with every request; an empty value removes it
        public void AddDefaultHeader(string name, string value)
        {
            client.DefaultRequestHeaders.Remove(name);
            if (!string.IsNullOrEmpty(value))
                client.DefaultRequestHeaders.TryAddWithoutValidation(name, value);
        }

        public void ClearCookies()
        {
            foreach (Cookie cookie in cookies.GetAllCookies())
                cookie.Expired = true;
        }

        public void AddCookie(string name, string value)
        {
            cookies.Add(baseAddress, new Cookie(name, value));
        }

        public CookieCollection GetCookies()
        {
            return cookies.GetCookies(baseAddress);
        }

        // Splits a Set-Cookie value, "a=1; Path=/" gives (a, 1)
        public static KeyValuePair<string, string> SplitCookie(string setCookie)
        {
            string pair = (setCookie ?? string.Empty).Split(';')[0];
            int split = pair.IndexOf('=');
            return split < 0 ? new KeyValuePair<string, string>(pair.Trim(), string.Empty)
                : new KeyValuePair<string, string>(pair.Substring(0, split).Trim(), pair.Substring(split + 1).Trim());
        }

        // POST, returns the response body or null without an answer; extra is not used
        public string postString(string path, string body, object extra, string type)
        {
            return send(HttpMethod.Post, path, body, type);
        }

        // GET, making up to attempts tries while there is no answer
        public string getString(string path, int attempts)
        {
            string result = send(HttpMethod.Get, path, null, null);
            for (int i = 1; i < attempts && Outcome == HttpOutcome.NoAnswer; i++)
                result = send(HttpMethod.Get, path, null, null);
            return result;
        }

        // PUT, the body of the answer is read through getContentString; null without an answer
        public bool? putNoResponseContent(string path, string body, int attempts)
        {
            send(HttpMethod.Put, path, body, contentType);
            for (int i = 1; i < attempts && Outcome == HttpOutcome.NoAnswer; i++)
                send(HttpMethod.Put, path, body, contentType);
            return Outcome == HttpOutcome.NoAnswer ? null : Outcome == HttpOutcome.Success;
        }

        // The body of the last response
        public string getContentString()
        {
            return content;
        }

        // Sends a request and classifies its outcome
        private string send(HttpMethod method, string path, string body, string type)
        {
            _response?.Dispose();
            _response = null;
            _status = 0;
            content = null;
            try
            {
                HttpRequestMessage request = new HttpRequestMessage(method, new Uri(baseAddress, path));
                if (body != null)
                    request.Content = new StringContent(body, Encoding.UTF8, type ?? contentType);
                _response = client.Send(request);
                _status = (int)_response.StatusCode;
                using (StreamReader reader = new StreamReader(_response.Content.ReadAsStream()))
                    content = reader.ReadToEnd();
                _outcome = _response.IsSuccessStatusCode ? HttpOutcome.Success
                    : (_status == 401 || _status == 403) ? HttpOutcome.Refused : HttpOutcome.Later;
            }
            catch (Exception ex)
            {
                // Refused connections and timeouts are expected, so they are only logged
                onConsole?.Invoke(string.Format("SOLNOTECHttp.send {0} {1} -> no answer: {2}", method, path, ex.Message));
                _outcome = HttpOutcome.NoAnswer;
            }
            return content;
        }

        public void Dispose()
        {
            _response?.Dispose();
            client.Dispose();
        }
    }
}
