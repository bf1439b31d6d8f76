/*
 * Configuration for the client, plus a provider that hands it out. TimServerOptionsFun reads
 * IOptions<TimServerOptions>.Value once in its constructor. It then returns that same instance
 * from every GetOptionsAsync call as an already-completed task.
 */
using Microsoft.Extensions.Options;
using System.Threading.Tasks;

namespace TimServerSDK.Core
{
    public class TimServerOptions
    {
        public int AppId { get; set; }
        public string AppSecret { get; set; }
        public string Identifier { get; set; }
        public string Url { get; set; } = "https://console.tim.qq.com";//接口地址
    }

    public class TimServerOptionsFun : ITimServerOptionsFun
    {
        private readonly TimServerOptions _options;

        public TimServerOptionsFun(IOptions<TimServerOptions> options)
        {
            _options = options.Value;
        }

        public Task<TimServerOptions> GetOptionsAsync()
        {
            return Task.FromResult(_options);
        }
    }
}
