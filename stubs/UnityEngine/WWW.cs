// Stand-in for the Unity engine (WWW): fetches a URL on a background thread, http(s) through System.Net.Http and
// anything else as a file path; a coroutine that yields it waits until it is done.
using System;
using System.IO;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace UnityEngine
{
    public class WWW : CustomYieldInstruction
    {
        private static readonly HttpClient client = new HttpClient();

        private readonly string url;
        private volatile bool done;
        private byte[] data;
        private string failure;

        public WWW(string url)
        {
            this.url = url;
            Task.Run(Fetch);
        }

        public override bool keepWaiting => !done;
        public string error => failure;
        public string text => Encoding.UTF8.GetString(data);

        /// <summary>The bundle the fetched bytes hold; null when they are not a bundle.</summary>
        public AssetBundle assetBundle => AssetBundle.LoadFromMemory(data);

        private async Task Fetch()
        {
            try
            {
                if (url.StartsWith("http://") || url.StartsWith("https://"))
                {
                    using (var response = await client.GetAsync(url))
                    {
                        if (response.IsSuccessStatusCode) data = await response.Content.ReadAsByteArrayAsync();
                        else failure = (int)response.StatusCode + " " + response.ReasonPhrase;
                    }
                }
                else
                {
                    data = File.ReadAllBytes(url);
                }
            }
            catch (Exception e)
            {
                failure = e.Message;
            }
            done = true;
        }
    }
}
