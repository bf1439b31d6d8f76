/*
 * One interface posts a command to a named service, and the other supplies the options each
 * request is built from.
 */
using System.Threading.Tasks;
using RestSharp;

namespace TimServerSDK.Core
{
    public interface IRestClientProvider
    {
        Task<TResult> PostAsync<TResult>(string servicename, string command, object input);
    }

    public interface ITimServerOptionsFun
    {
        Task<TimServerOptions> GetOptionsAsync();
    }
}
