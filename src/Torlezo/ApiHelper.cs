using System;
using System.Net.Http;
using System.Net.Http.Headers;

namespace Torlezo
{
    /// <summary>
    /// The shared client for the online material database. Its address comes from the environment
    /// variable TORLEZO_API_URL.
    /// </summary>
    public static class ApiHelper
    {
        public static HttpClient ApiClient { get; set; }

        public static void InitializeClient()
        {
            ApiClient = new HttpClient();
            var url = Environment.GetEnvironmentVariable("TORLEZO_API_URL");
            // Without an address the client stays unset, and the first request fails.
            if (!string.IsNullOrEmpty(url)) ApiClient.BaseAddress = new Uri(url);
            ApiClient.DefaultRequestHeaders.Accept.Clear();
            ApiClient.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));
        }
    }
}
