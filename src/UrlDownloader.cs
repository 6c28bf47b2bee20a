using UnityEngine;
using System.IO;
using System.Text;
using System.Collections;
using System.Collections.Generic;

public class UrlDownloader : Creatures.MonoSingleton<UrlDownloader>
{
    public Texture _texture;

    public void LoadTextureByUrl(string key, string url, UITexture _tex)
    {
        StartCoroutine(LoadCachedOrUrl(key, url, _tex));
    }

    private IEnumerator LoadCachedOrUrl(string key, string url, UITexture tex)
    {
        if (tex == null)
            yield break;

        string loadUrl = GetDownloadUrl(key, url);

        if (string.IsNullOrEmpty(loadUrl)) 
            yield break;

        WWW www = new WWW(loadUrl);

        yield return www;

        tex.mainTexture = www.texture;

        // Only remote downloads that succeeded are written to disk and recorded; cache hits are not
        // rewritten, and a failed download is tried again on the next load.
        if (loadUrl.StartsWith("file:///") == false && string.IsNullOrEmpty(www.error))
        {
            string saveFilePath = GetLocalFilePath(url);
            File.WriteAllBytes(saveFilePath, www.bytes);

            string saveBase64Key = GetBase64String(key);
            string saveBase64Url = GetBase64String(url);
            PlayerPrefs.SetString(saveBase64Key, saveBase64Url);
        }

        www.Dispose();
    }

    private string GetDownloadUrl(string key, string url)
    {
        if (string.IsNullOrEmpty(key))
            return null; 

        if (string.IsNullOrEmpty(url))
            return null;

        string loadBase64Key = GetBase64String(key);

        string savedBase64Url = PlayerPrefs.GetString(loadBase64Key);

        if (string.IsNullOrEmpty(savedBase64Url) == false)
        {
            string savedUrl = GetStringFromBase64(savedBase64Url);

            if (url.Equals(savedUrl, System.StringComparison.OrdinalIgnoreCase))
            {
                string savedFilePath = GetLocalFilePath(url);

                // A matching URL with no file on disk falls through to downloading again.
                if (File.Exists(savedFilePath))
                {
                    return "file:///" + savedFilePath;
                }
            }
            else
            {
                string savedPath = GetLocalFilePath(savedUrl);

                if (File.Exists(savedPath))
                {
                    File.Delete(savedPath);
                }
            }
        }

        return url;
    }

    private string GetLocalFilePath(string url)
    {
        // Base64 output can contain '/', which the path would read as a folder separator, so it
        // becomes '_'; e.g. "ab/c" becomes "ab_c".
        string base64 = GetBase64String(url).Replace('/', '_');

        return Application.persistentDataPath + "/" + base64;
    }

    public static string GetBase64String(string str)
    {
        // Null or empty input gives null rather than an encoded empty string.
        if (string.IsNullOrEmpty(str))
            return null;

        byte[] bytes = System.Text.Encoding.UTF8.GetBytes(str);

        return System.Convert.ToBase64String(bytes);
    }

    public static string GetStringFromBase64(string base64)
    {
        if (string.IsNullOrEmpty(base64))
            return null; 

        // Throws FormatException if the stored value is not valid Base64.
        byte[] bytes = System.Convert.FromBase64String(base64);

        return System.Text.Encoding.UTF8.GetString(bytes);
    }
}
