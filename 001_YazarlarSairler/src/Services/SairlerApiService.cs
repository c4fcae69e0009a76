/*
 * Sends GET and POST requests through one shared HttpClient, adding the token as a header named
 * "token", and returns the reply body as text whatever the status code. JsonConvert then turns
 * that text into the model types with Newtonsoft.Json.
 */
using System.Net.Http;
using System.Threading.Tasks;

namespace YazarlarSairler.Services
{
    public static class SairlerApiService
    {
        static readonly HttpClient istemci = new HttpClient();

        public static Task<string> DataGetir(string url, string token) =>
            Gonder(new HttpRequestMessage(HttpMethod.Get, url), token);

        public static Task<string> DataGonder(string url, HttpContent icerik, string token) =>
            Gonder(new HttpRequestMessage(HttpMethod.Post, url) { Content = icerik }, token);

        static async Task<string> Gonder(HttpRequestMessage istek, string token)
        {
            istek.Headers.Add("token", token);
            var cevap = await istemci.SendAsync(istek);
            return await cevap.Content.ReadAsStringAsync();
        }

        public static T JsonConvert<T>(string text) => Newtonsoft.Json.JsonConvert.DeserializeObject<T>(text);
    }
}
