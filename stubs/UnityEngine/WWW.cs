// Stand-in for the Unity engine's WWW (UnityEngine): a real HTTP GET with System.Net.Http that a
// coroutine waits on. Tests and runs point it only at servers they start on 127.0.0.1.
using System;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

namespace UnityEngine
{
    public class WWW : CustomYieldInstruction
    {
        static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };
        internal static int pending;
        readonly Task<byte[]> request;

        public WWW(string url)
        {
            Interlocked.Increment(ref pending);
            request = Fetch(url);
        }

        async Task<byte[]> Fetch(string address)
        {
            try
            {
                using (HttpResponseMessage response = await client.GetAsync(address))
                {
                    if (!response.IsSuccessStatusCode) throw new HttpRequestException((int)response.StatusCode + " " + response.ReasonPhrase);
                    return await response.Content.ReadAsByteArrayAsync();
                }
            }
            finally { Interlocked.Decrement(ref pending); }
        }

        public bool isDone { get { return request.IsCompleted; } }
        public override bool keepWaiting { get { return !isDone; } }
        public string error
        {
            get { return !isDone || request.Status == TaskStatus.RanToCompletion ? null : request.Exception.GetBaseException().Message; }
        }
        public byte[] bytes { get { return error == null && isDone ? request.Result : new byte[0]; } }
        public string text { get { return System.Text.Encoding.UTF8.GetString(bytes); } }
        public Texture2D texture { get { return new Texture2D(bytes); } }
    }
}
