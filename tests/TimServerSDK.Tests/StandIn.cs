/*
 * A shared xUnit fixture: InitializeAsync starts the server on port 0 and records the URL it
 * actually bound. Api hands that URL to each newly built SDK, so Api is only usable after
 * initialization.
 */
using Microsoft.AspNetCore.Builder;
using Microsoft.Extensions.DependencyInjection;
using TimServerSDK;
using TimServerSDK.Core;

namespace TimServerSDK.Tests
{
    //在 127.0.0.1 上启动 stubs/TimServer，并按调用方的方式注册 SDK
    public class StandIn : IAsyncLifetime
    {
        public const int AppId = 1400000001;
        public const string AppSecret = "test-secret";
        public const string Identifier = "administrator";

        private WebApplication _server;
        public string Url { get; private set; }

        public async Task InitializeAsync()
        {
            // Port 0 lets the OS choose a free port; the AppId and AppSecret given here are what
            // the server checks signatures against.
            _server = TimServer.Build(["--urls", "http://127.0.0.1:0", "--AppId", AppId.ToString(), "--AppSecret", AppSecret]);
            await _server.StartAsync();
            Url = _server.Urls.First();
        }

        public async Task DisposeAsync() => await _server.DisposeAsync();

        /// <summary>
        /// Each call builds a new service provider, so every caller gets an independent SDK;
        /// appSecret can be overridden to sign with a wrong key.
        /// </summary>
        public ITimServerApi Api(string appSecret = AppSecret)
        {
            var services = new ServiceCollection();
            services.AddTimServerSDK();
            services.Configure<TimServerOptions>(options =>
            {
                options.Url = Url;
                options.AppId = AppId;
                options.AppSecret = appSecret;
                options.Identifier = Identifier;
            });
            return services.BuildServiceProvider().GetRequiredService<ITimServerApi>();
        }
    }
}
