// Stand-in for Unity's WWW: downloads an http address (through the system's proxy, the http_proxy setting) or reads a file:// address; a coroutine that yields it waits until it is done.
using System.IO;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine
{
    public class WWW : CustomYieldInstruction, System.IDisposable
    {
        readonly Task<byte[]> _download;

        public WWW(string url)
        {
            this.url = url;
            if (url.StartsWith("file://"))
            {
                _download = Task.Run(() => File.ReadAllBytes(url.Substring("file://".Length)));
                return;
            }
            HttpClient client = new HttpClient();
            _download = client.GetByteArrayAsync(url);
            _download.ContinueWith(download => client.Dispose());
        }

        public string url { get; private set; }

        public bool isDone { get { return _download.IsCompleted; } }

        public override bool keepWaiting { get { return !isDone; } }

        /// <summary>Empty until it is done, and when it failed.</summary>
        public byte[] bytes { get { return _download.Status == TaskStatus.RanToCompletion ? _download.Result : new byte[0]; } }

        /// <summary>The download's error; null while it runs and when it succeeded.</summary>
        public string error { get { return _download.IsFaulted ? _download.Exception.GetBaseException().Message : _download.IsCanceled ? "timed out" : null; } }

        /// <summary>A new texture of the picture, named after its address; its pixels are not read.</summary>
        public Texture2D texture { get { return new Texture2D(0, 0) { name = url }; } }

        /// <summary>Nothing is held past the download here.</summary>
        public void Dispose() { }
    }
}
