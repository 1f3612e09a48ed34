/*
 * Wraps HttpWebRequest for one-shot text exchanges. Request sets the headers, writes a body for
 * methods other than GET, and passes the response to ReadBody, whether it has a success or an
 * error status. The same encoding encodes the body and decodes the reply.
 */
using System;
using System.IO;
using System.Net;
using System.Text;

namespace FuncUtility
{
    public class HttpWebRequestUtils
    {
        /// <summary>
        /// Sends one HTTP request and returns the reply's body as text. A reply with an error
        /// status still returns its body; a request that gets no reply at all returns null.
        /// </summary>
        public static string Request(string url, string method, string data, Encoding encoding, CookieContainer cookies, string referer, string contentType, string accept, bool keepAlive, string userAgent, IWebProxy proxy)
        {
            try
            {
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
                request.Method = method;
                request.CookieContainer = cookies;
                request.Referer = referer;
                request.ContentType = contentType;
                request.KeepAlive = keepAlive;
                request.UserAgent = userAgent;
                // Accept is set only when non-empty, so a null or empty argument leaves the
                // request's own default.
                if (!string.IsNullOrEmpty(accept))
                {
                    request.Accept = accept;
                }
                // A null proxy leaves the default proxy in place.
                if (proxy != null)
                {
                    request.Proxy = proxy;
                }
                // ToUpper makes "get" count as GET too; a GET never sends a body, even when data
                // is given.
                if (method.ToUpper() != "GET" && data != null)
                {
                    byte[] body = encoding.GetBytes(data);
                    // ContentLength is set before GetRequestStream, since the length has to be
                    // known before the stream opens.
                    request.ContentLength = body.Length;
                    using (Stream stream = request.GetRequestStream())
                    {
                        stream.Write(body, 0, body.Length);
                    }
                }
                using (HttpWebResponse response = (HttpWebResponse)request.GetResponse())
                {
                    return ReadBody(response, encoding);
                }
            }
            catch (WebException ex)
            {
                // No response at all, such as a refused connection or a name that does not
                // resolve, gives null.
                if (ex.Response == null)
                {
                    return null;
                }
                // Only WebException is caught; any other exception, such as a malformed URL from
                // WebRequest.Create, reaches the caller.
                using (WebResponse response = ex.Response)
                {
                    return ReadBody(response, encoding);
                }
            }
        }

        private static string ReadBody(WebResponse response, Encoding encoding)
        {
            // The reply is decoded with the caller's encoding, whatever charset the server
            // declares; disposing the reader also closes the response stream.
            using (StreamReader reader = new StreamReader(response.GetResponseStream(), encoding))
            {
                return reader.ReadToEnd();
            }
        }
    }
}
