// Stand-in for the Unity engine (UnityWebRequest, DownloadHandler, UnityWebRequestAsyncOperation): real HTTP through
// System.Net.Http on a background thread; the operation completes on the frame thread, so a coroutine that yields
// SendWebRequest() goes on in the frame after the answer came.
using System;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine.Networking
{
    public class UnityWebRequest : IDisposable
    {
        private static readonly HttpClient client = new HttpClient();

        private readonly HttpRequestMessage message;

        private UnityWebRequest(HttpRequestMessage message)
        {
            this.message = message;
        }

        public static UnityWebRequest Post(Uri uri, WWWForm form)
        {
            return new UnityWebRequest(new HttpRequestMessage(HttpMethod.Post, uri) { Content = new FormUrlEncodedContent(form.fields) });
        }

        public bool isNetworkError { get; private set; }

        public bool isHttpError { get; private set; }

        public string error { get; private set; }

        public long responseCode { get; private set; }

        public DownloadHandler downloadHandler { get; } = new DownloadHandler();

        /// <summary>
        /// A second call throws in Unity; here the message already sent fails inside the task and
        /// shows as a network error.
        /// </summary>
        public UnityWebRequestAsyncOperation SendWebRequest()
        {
            var operation = new UnityWebRequestAsyncOperation();
            Task.Run(async () =>
            {
                try
                {
                    using (var response = await client.SendAsync(message))
                    {
                        responseCode = (long)response.StatusCode;
                        downloadHandler.data = await response.Content.ReadAsByteArrayAsync();
                        if (!response.IsSuccessStatusCode)
                        {
                            isHttpError = true;
                            error = "HTTP/1.1 " + responseCode + " " + response.ReasonPhrase;
                        }
                    }
                }
                catch (Exception e)
                {
                    isNetworkError = true;
                    error = e.Message;
                }
                Engine.Post(operation.Complete);
            });
            return operation;
        }

        public void Dispose()
        {
            message.Dispose();
        }
    }

    public class DownloadHandler
    {
        public byte[] data { get; internal set; }
    }

    public class UnityWebRequestAsyncOperation : AsyncOperation
    {
    }
}
