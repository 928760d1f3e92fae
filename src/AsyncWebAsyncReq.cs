using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;

namespace Kolotibablo
{
    internal class AsyncWebAsyncReq : IDisposable
    {
        private readonly HttpClientHandler handler = new HttpClientHandler();
        private HttpClient client;
        private HttpContent content;
        private bool isXml;
        private int timeout;

        internal AsyncWebAsyncReq()
        {
        }

        // The account's proxy reaches Request as its WebProxy, so the account itself is not kept.
        internal AsyncWebAsyncReq(Account account)
        {
        }

        internal bool SetRedirect { set { handler.AllowAutoRedirect = value; } }
        internal List<KeyValuePair<string, string>> SetPostData { set { content = new FormUrlEncodedContent(value); } }
        internal HttpContent setPostJsonData { set { content = value; } }
        internal int SetTimeOut { set { timeout = value; } }
        internal CookieContainer SetCookies { set { handler.CookieContainer = value; } }
        internal CookieContainer GetResponseHeader { get { return handler.CookieContainer; } }
        internal bool IsXmlRequest { set { isXml = value; } }

        internal Task<object> Request(string url)
        {
            return Request(url, null);
        }

        internal async Task<object> Request(string url, WebProxy proxy)
        {
            if (proxy != null) handler.Proxy = proxy;
            client = new HttpClient(handler);
            if (timeout > 0) client.Timeout = TimeSpan.FromMilliseconds(timeout);
            var message = new HttpRequestMessage(content == null ? HttpMethod.Get : HttpMethod.Post, url) { Content = content };
            if (isXml) message.Headers.Add("X-Requested-With", "XMLHttpRequest");
            try
            {
                using (var response = await client.SendAsync(message))
                {
                    response.EnsureSuccessStatusCode();
                    return await response.Content.ReadAsStringAsync();
                }
            }
            catch (Exception)
            {
                return null;
            }
        }

        public void Dispose()
        {
            if (client != null) client.Dispose();
            handler.Dispose();
        }
    }
}
