/*
 * Base for the per-area API classes. Each subclass supplies ServiceName, and its calls go through
 * the two-argument PostAsync, which adds that name and passes the command and input to the
 * injected IRestClientProvider.
 */
using System.Threading.Tasks;

using TimServerSDK.Core;
using TimServerSDK.Core.Enums;

namespace TimServerSDK
{
    //参考文档：https://cloud.tencent.com/document/product/269/1519
    public abstract class AbstractTimServerApi
    {
        protected readonly IRestClientProvider RestClientProvider;
        /// <summary>
        /// Used as the service path segment for every two-argument PostAsync call, so each subclass
        /// fixes it to one value.
        /// </summary>
        protected abstract string ServiceName { get; }

        public AbstractTimServerApi(IRestClientProvider restClientProvider)
        {
            RestClientProvider = restClientProvider;
        }

        protected async Task<TResult> PostAsync<TResult>(string servicename, string command, object input)
        {
            return await RestClientProvider.PostAsync<TResult>(servicename, command, input);
        }

        protected async Task<TResult> PostAsync<TResult>(string command, object input)
        {
            return await this.PostAsync<TResult>(ServiceName, command, input);
        }
    }
}
