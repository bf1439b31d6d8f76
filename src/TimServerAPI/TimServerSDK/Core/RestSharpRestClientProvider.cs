/*
 * Sends every API call as a JSON HTTP POST. On each call it resolves ITimServerOptionsFun, reads
 * the app ID, key, identifier and base URL, signs a user signature for the identifier, and puts
 * these into the query string of a new RestClient. It posts the serialized input and deserializes
 * the reply into TResult.
 */
using System;
using System.Threading.Tasks;

using Microsoft.Extensions.DependencyInjection;
using RestSharp;
using Newtonsoft.Json;

namespace TimServerSDK.Core
{
    public class RestSharpRestClientProvider : IRestClientProvider
    {
        protected readonly IServiceProvider ServiceProvider;

        public RestSharpRestClientProvider(IServiceProvider serviceProvider)
        {
            ServiceProvider = serviceProvider;
        }

        public async Task<TResult> PostAsync<TResult>(string servicename, string command,object input)
        {
            // Resolved per call rather than in the constructor, so options are fetched for each
            // request. GetRequiredService throws if ITimServerOptionsFun is not registered.
            var timServerOptionsFun = ServiceProvider.GetRequiredService<ITimServerOptionsFun>();
            TimServerOptions options = await timServerOptionsFun.GetOptionsAsync();
            int sdkappid = options.AppId;
            string secretKey = options.AppSecret;
            string identifier = options.Identifier;//接口请求者的 UserID，用于鉴权

            //usersig 签名（若您之前已使用 SDK 植入工程，用 SDK 的 genSig 函数即可生成 UserSig，详情参考 [文档](https://cloud.tencent.com/document/product/269/32688#Server)）
            string usersig = new tencentyun.TLSSigAPIv2(sdkappid, secretKey).GenSig(identifier, 15552000);

            int random = new Random().Next(0);
            string url = options.Url;
            // For example, servicename "sns" and command "friend_add" give
            // {Url}/v4/sns/friend_add?sdkappid=...&contenttype=json.
            var restClient = new RestClient($"{url}/v4/{servicename}/{command}?sdkappid={sdkappid}&identifier={identifier}&usersig={usersig}&random={random}&contenttype=json");
            var restRequest = new RestRequest();
            restRequest.AddHeader("Content-Type", "application/json");

            // Ignoring nulls lets callers leave optional parameters null so those fields are left
            // out of the body entirely.
            var jsonSerializerSettings = new JsonSerializerSettings { NullValueHandling = NullValueHandling.Ignore };
            string jsonInput = Newtonsoft.Json.JsonConvert.SerializeObject(input, jsonSerializerSettings);
            restRequest.AddParameter("application/json", jsonInput, ParameterType.RequestBody);

            return await restClient.PostAsync<TResult>(restRequest);
        }
    }
}
