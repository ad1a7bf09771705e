using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using Newtonsoft.Json.Linq;

namespace AzureTableRestAccess.Providers
{
    /// <summary>
    /// Table service address of a storage account. The setting LORDARIA_TABLE_URL, when set,
    /// replaces it (for example http://127.0.0.1:10002/lordariastorage).
    /// </summary>
    public class AzureStorageHelper
    {
        public string TableUrl { get; private set; }

        public AzureStorageHelper(string account)
        {
            TableUrl = Environment.GetEnvironmentVariable("LORDARIA_TABLE_URL") ?? $"https://{account}.table.core.windows.net";
        }
    }

    /// <summary>
    /// One page of a query. When Completed is false, ContinuationUrl asks for the next page.
    /// </summary>
    public class SelectResult<T>
    {
        public List<T> Collection { get; set; }
        public bool Completed { get; set; }
        public string ContinuationUrl { get; set; }
    }

    /// <summary>
    /// Reads table rows over the REST interface with a SAS token (a query string without the
    /// leading '?'). A failed status throws.
    /// </summary>
    public class AzureTableRest
    {
        internal static readonly HttpClient Client = new HttpClient();
        readonly AzureStorageHelper _storage;

        public AzureTableRest(AzureStorageHelper storage)
        {
            _storage = storage;
        }

        public Task<SelectResult<T>> SelectEntitiesAsync<T>(string table, string sas, string filter)
        {
            var url = $"{_storage.TableUrl}/{table}()?{sas}";
            if (filter != null)
                url += "&$filter=" + Uri.EscapeDataString(filter);
            return SelectEntitiesAsync<T>(url);
        }

        public async Task<SelectResult<T>> SelectEntitiesAsync<T>(string continuationUrl)
        {
            var request = new HttpRequestMessage(HttpMethod.Get, continuationUrl);
            request.Headers.Add("Accept", "application/json;odata=nometadata");
            request.Headers.Add("x-ms-version", "2019-02-02");
            using (var response = await Client.SendAsync(request).ConfigureAwait(false))
            {
                response.EnsureSuccessStatusCode();
                var json = JObject.Parse(await response.Content.ReadAsStringAsync().ConfigureAwait(false));
                var result = new SelectResult<T> { Collection = json["value"].ToObject<List<T>>(), Completed = true };

                // The next page is the same query from the keys the service returns; a previous
                // page's keys are cut off first.
                IEnumerable<string> partition, row;
                if (response.Headers.TryGetValues("x-ms-continuation-NextPartitionKey", out partition))
                {
                    var url = continuationUrl.Split(new[] { "&NextPartitionKey=" }, StringSplitOptions.None)[0];
                    url += "&NextPartitionKey=" + Uri.EscapeDataString(partition.First());
                    if (response.Headers.TryGetValues("x-ms-continuation-NextRowKey", out row))
                        url += "&NextRowKey=" + Uri.EscapeDataString(row.First());
                    result.Completed = false;
                    result.ContinuationUrl = url;
                }
                return result;
            }
        }
    }
}
