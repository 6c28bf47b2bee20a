using System.Collections;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;
using UnityEngine;

namespace Creatures
{
    /// <summary>
    /// Posts forms to the game's web servers (the payment verifiers) and logs each answer. The
    /// posts take the system's proxy (the http_proxy setting).
    /// </summary>
    public class HTTPHandler : MonoSingleton<HTTPHandler>
    {
        /// <summary>
        /// Posts the fields as a form; requestId tells the posts apart in the log.
        /// </summary>
        public void Post(int requestId, string url, Dictionary<string, string> args)
        {
            Util.LOG.DebugNetwork("HTTPHandler.cs> Post " + requestId + " " + url);
            StartCoroutine(PostForm(requestId, url, args));
        }

        IEnumerator PostForm(int requestId, string url, Dictionary<string, string> args)
        {
            HttpClient client = new HttpClient();
            Task<string> post = PostAndRead(client, url, args);
            while (!post.IsCompleted)
                yield return null;
            client.Dispose();

            if (post.IsFaulted)
                Util.LOG.DebugError("HTTPHandler.cs> Post " + requestId + " failed : " + post.Exception.GetBaseException().Message);
            else
                Util.LOG.DebugNetwork("HTTPHandler.cs> Post " + requestId + " answered : " + post.Result);
        }

        static async Task<string> PostAndRead(HttpClient client, string url, Dictionary<string, string> args)
        {
            HttpResponseMessage response = await client.PostAsync(url, new FormUrlEncodedContent(args));
            return (int)response.StatusCode + " " + await response.Content.ReadAsStringAsync();
        }
    }
}
