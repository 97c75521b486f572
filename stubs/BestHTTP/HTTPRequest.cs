// Stand-in for BestHTTP: hands the fetch to .NET (HttpClient; a file: URI is read from disk at once); the callback runs on a later frame (null response on failure).
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Threading.Tasks;
using UnityEngine;

namespace BestHTTP
{
    public class HTTPRequest
    {
        private static readonly HttpClient s_client = new HttpClient();
        private static readonly List<HTTPRequest> s_pending = new List<HTTPRequest>();

        private readonly Uri m_uri;
        private readonly OnRequestFinishedDelegate m_callback;
        private Task<string> m_fetch;
        private int m_sentFrame;

        /// <summary>
        /// Stored but never read, so it changes nothing here, unlike BestHTTP, where it keeps the
        /// request out of its cache.
        /// </summary>
        public bool DisableCache { get; set; }

        static HTTPRequest()
        {
            EngineHost.Ticked += Tick;
            EngineHost.Cleared += s_pending.Clear;
        }

        public HTTPRequest(Uri uri, OnRequestFinishedDelegate callback)
        {
            m_uri = uri;
            m_callback = callback;
        }

        public void Send()
        {
            try
            {
                m_fetch = m_uri.IsFile ? Task.FromResult(File.ReadAllText(m_uri.LocalPath)) : Task.Run(() => s_client.GetStringAsync(m_uri));
            }
            catch (Exception e)
            {
                m_fetch = Task.FromException<string>(e);
            }
            m_sentFrame = EngineHost.FrameCount;
            s_pending.Add(this);
        }

        private static void Tick()
        {
            foreach (HTTPRequest request in s_pending.ToArray())
            {
                if (request.m_sentFrame == EngineHost.FrameCount || !request.m_fetch.IsCompleted || !s_pending.Remove(request))
                {
                    continue;
                }
                HTTPResponse response = request.m_fetch.IsCompletedSuccessfully ? new HTTPResponse(request.m_fetch.Result) : null;
                if (request.m_callback != null)
                {
                    request.m_callback(request, response);
                }
            }
        }
    }
}
