// Stand-in for the Unity engine's WWW download, WaitForSeconds and the Android Java bridge.
// WWW does a real HTTP GET with HttpClient, so the standard http_proxy setting applies; the Java
// bridge answers the package-manager calls from the device's installed packages (Stubs.Device).
using System;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;
using Stubs;

namespace UnityEngine
{
    public class WaitForSeconds
    {
        public readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public class WWW : IDisposable
    {
        // http_proxy is read at each launch: HttpClient's own default proxy is read once a process.
        static readonly HttpClient client = new HttpClient(new HttpClientHandler
        {
            Proxy = Environment.GetEnvironmentVariable("http_proxy") is string proxy ? new WebProxy(proxy) : null,
        });
        readonly string url;
        readonly Task<HttpResponseMessage> request;
        byte[] body;
        string failure;

        public WWW(string url)
        {
            this.url = url;
            request = client.GetAsync(url);
        }

        public bool isDone => request.IsCompleted;

        public string error
        {
            get
            {
                Finish();
                return failure;
            }
        }

        public string text => Finish() == null ? string.Empty : System.Text.Encoding.UTF8.GetString(body);

        public Texture2D texture => Finish() == null ? null : new Texture2D { name = new Uri(url).Segments[^1], bytes = body };

        byte[] Finish()
        {
            if (body != null || failure != null) return body;
            try
            {
                var response = request.GetAwaiter().GetResult();
                if (response.IsSuccessStatusCode) body = response.Content.ReadAsByteArrayAsync().GetAwaiter().GetResult();
                else failure = (int)response.StatusCode + " " + response.ReasonPhrase;
            }
            catch (Exception e) { failure = e.GetBaseException().Message; }
            return body;
        }

        public void Dispose() { }

        public static string EscapeURL(string s) => WebUtility.UrlEncode(s);
    }

    public class AndroidJavaObject
    {
        readonly string kind;
        public AndroidJavaObject(string kind) { this.kind = kind; }

        public T Call<T>(string method, params object[] args) where T : AndroidJavaObject
        {
            if (kind == "activity" && method == "getPackageManager") return (T)new AndroidJavaObject("packageManager");
            if (kind == "packageManager" && method == "getLaunchIntentForPackage" && Device.IsInstalled((string)args[0]))
                return (T)new AndroidJavaObject("intent");
            // No Java object came back: the engine's wrapper throws on it.
            throw new Exception("java.lang.NullPointerException: " + kind + "." + method);
        }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className) { }

        public T GetStatic<T>(string field) where T : AndroidJavaObject => (T)new AndroidJavaObject(field == "currentActivity" ? "activity" : field);
    }
}
