/*
 * Checks that the SDK registered by StandIn reads its options and signs requests correctly.
 * CheckWith calls account_check directly over HTTP with a given UserSig, so the server's verdict
 * on the signature is seen without the SDK in between.
 */
namespace TimServerSDK.Tests
{
    public class SdkTests(StandIn standIn) : IClassFixture<StandIn>
    {
        [Fact]
        public async Task RegisteredSdkReadsConfiguredOptions()
        {
            var options = await standIn.Api().GetOptionsAsync();

            Assert.Equal(StandIn.AppId, options.AppId);
            Assert.Equal(StandIn.Identifier, options.Identifier);
            Assert.Equal(standIn.Url, options.Url);
        }

        [Fact]
        public async Task GenSigMakesUserSigThatVerifiesOnlyForItsIdentifierUntilItExpires()
        {
            var api = standIn.Api();

            Assert.Equal("OK", await CheckWith(await api.GenSigAsync(StandIn.Identifier)));
            Assert.Equal("FAIL", await CheckWith(await api.GenSigAsync("someone-else")));
            // A negative expire makes the signature already lapsed, so the server must refuse it.
            Assert.Equal("FAIL", await CheckWith(await api.GenSigAsync(StandIn.Identifier, expire: -10)));
        }

        [Fact]
        public async Task WrongAppSecretComesBackFail()
        {
            // A different secret produces UserSigs the server cannot verify, so the call comes
            // back FAIL.
            var result = await standIn.Api(appSecret: "wrong-secret").AccountApi.ImportAsync("mallory");

            Assert.False(result.IsOK());
            Assert.Equal("FAIL", result.ActionStatus);
        }

        private async Task<string> CheckWith(string usersig)
        {
            using var http = new HttpClient();
            var reply = await http.PostAsync(
                $"{standIn.Url}/v4/im_open_login_svc/account_check?sdkappid={StandIn.AppId}&identifier={StandIn.Identifier}&usersig={usersig}&random=0&contenttype=json",
                new StringContent("{\"CheckItem\":[]}"));
            return System.Text.Json.JsonDocument.Parse(await reply.Content.ReadAsStringAsync()).RootElement.GetProperty("ActionStatus").GetString();
        }
    }
}
