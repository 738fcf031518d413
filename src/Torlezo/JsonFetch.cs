/*
 * Fetches materials.json, resolved against ApiHelper.ApiClient's base address, and parses it with
 * Newtonsoft. Newtonsoft ignores case, so "data" fills Data. InitializeClient must run first, or
 * ApiClient is null.
 */
using System.Net.Http;
using System.Threading.Tasks;
using Newtonsoft.Json;

namespace Torlezo
{
    public class JsonFetch
    {
        /// <summary>
        /// Gets the whole material database. A failed request throws.
        /// </summary>
        public static async Task<ApiHttpHeader> LoadMainJson()
        {
            using (HttpResponseMessage response = await ApiHelper.ApiClient.GetAsync("materials.json"))
            {
                response.EnsureSuccessStatusCode();
                return JsonConvert.DeserializeObject<ApiHttpHeader>(await response.Content.ReadAsStringAsync());
            }
        }
    }
}
