// Stand-in for the engine's web requests (WWW, WWWForm) and DeviceType. There is no network here:
// a request's address is looked up as a file in the content folder named by the environment
// variable PLAYER_CONTENT (else ./content), by its path without scheme and host. A file that is
// there answers with its bytes; anything else, and every form post, answers with an error.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace UnityEngine
{
    public enum DeviceType
    {
        Unknown,
        Handheld,
        Console,
        Desktop,
    }

    public sealed class WWWForm
    {
        public void AddField(string fieldName, string value)
        {
        }
    }

    public sealed class WWW
    {
        public WWW(string url, byte[] postData, Dictionary<string, string> headers)
        {
            string name = url.Contains("://") ? new Uri(url).AbsolutePath.TrimStart('/') : url;
            string file = Path.Combine(Environment.GetEnvironmentVariable("PLAYER_CONTENT") ?? "content", name);
            if (name.Length > 0 && File.Exists(file))
            {
                this.bytes = File.ReadAllBytes(file);
            }
            else
            {
                this.error = "404 Not Found";
            }
        }

        public WWW(string url, WWWForm form)
        {
            this.error = "no network";
        }

        public Dictionary<string, string> responseHeaders { get; } = new Dictionary<string, string>();

        public byte[] bytes { get; }

        public string text
        {
            get { return this.bytes == null ? string.Empty : Encoding.UTF8.GetString(this.bytes); }
        }

        public string error { get; }
    }
}
