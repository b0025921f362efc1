// Stand-in for the BestHTTP library used by the game's scripts: it sends through System.Net.Http and
// calls the request's callback from the engine's frame loop, as the library does on Unity's main
// thread. A request that fails gets a null response.
using System;
using System.Collections.Concurrent;
using System.Net.Http;
using System.Threading;
using UnityEngine;

namespace BestHTTP
{
    public enum HTTPMethods { Get, Post }

    public delegate void OnRequestFinishedDelegate(HTTPRequest originalRequest, HTTPResponse response);

    public class HTTPResponse
    {
        public int StatusCode { get; internal set; }
        public byte[] Data { get; internal set; }
        public string DataAsText { get { return Data == null ? null : System.Text.Encoding.UTF8.GetString(Data); } }
        public bool IsSuccess { get { return StatusCode >= 200 && StatusCode < 300; } }
    }

    public class HTTPRequest
    {
        static readonly HttpClient s_client = new HttpClient(new SocketsHttpHandler { UseProxy = false });
        static readonly ConcurrentQueue<Action> s_finished = new ConcurrentQueue<Action>();

        static HTTPRequest()
        {
            UnityHost.Frame += () => { Action a; while (s_finished.TryDequeue(out a)) a(); };
        }

        public Uri Uri { get; private set; }
        public HTTPMethods MethodType;
        public OnRequestFinishedDelegate Callback;
        public TimeSpan ConnectTimeout = TimeSpan.FromSeconds(20);
        public TimeSpan Timeout = TimeSpan.FromSeconds(60);
        public byte[] RawData;

        public HTTPRequest(Uri uri) : this(uri, HTTPMethods.Get, null) { }
        public HTTPRequest(Uri uri, HTTPMethods method, OnRequestFinishedDelegate callback)
        {
            Uri = uri;
            MethodType = method;
            Callback = callback;
        }

        public HTTPRequest Send()
        {
            var message = new HttpRequestMessage(MethodType == HTTPMethods.Post ? HttpMethod.Post : HttpMethod.Get, Uri);
            // Every request here asks the server to close its connection, unlike BestHTTP, which
            // keeps connections alive by default.
            message.Headers.ConnectionClose = true;
            if (RawData != null || MethodType == HTTPMethods.Post) message.Content = new ByteArrayContent(RawData ?? new byte[0]);
            // ConnectTimeout and Timeout are added into one limit on the whole exchange in this
            // stub, while BestHTTP times the connection and the request separately.
            var cancel = new CancellationTokenSource(ConnectTimeout + Timeout);
            s_client.SendAsync(message, cancel.Token).ContinueWith(t =>
            {
                HTTPResponse response = null;
                if (t.Status == System.Threading.Tasks.TaskStatus.RanToCompletion)
                {
                    try { response = new HTTPResponse { StatusCode = (int)t.Result.StatusCode, Data = t.Result.Content.ReadAsByteArrayAsync().Result }; }
                    catch (Exception) { response = null; }
                }
                s_finished.Enqueue(() => { if (Callback != null) Callback(this, response); });
            });
            return this;
        }
    }
}
