/*
 * Tests account import, deletion, checking and kicking through the SDK against the server run by
 * the shared StandIn fixture. Each test imports accounts under names no other test uses, so server
 * state shared across the class does not leak between tests.
 */
namespace TimServerSDK.Tests
{
    public class AccountTests(StandIn standIn) : IClassFixture<StandIn>
    {
        private readonly ITimServerApi _api = standIn.Api();

        [Fact]
        public async Task ImportMakesAccountExist()
        {
            Assert.True((await _api.AccountApi.ImportAsync("alice", "Alice", "http://face/alice")).IsOK());

            var item = Assert.Single((await _api.AccountApi.CheckAsync(["alice"])).ResultItem);
            Assert.Equal("Imported", item.AccountStatus);
        }

        [Fact]
        public async Task MultiImportImportsAllButEmptyIds()
        {
            var result = await _api.AccountApi.MultiImportAsync(["bob", "", "carol"]);

            Assert.True(result.IsOK());
            // Only the empty id comes back in FailAccounts; the call as a whole still succeeds.
            Assert.Equal([""], result.FailAccounts);
            Assert.All((await _api.AccountApi.CheckAsync(["bob", "carol"])).ResultItem, item => Assert.Equal(0, item.ResultCode));
        }

        [Fact]
        public async Task DeleteRemovesImportedAccountsOnly()
        {
            await _api.AccountApi.ImportAsync("dave");

            var result = await _api.AccountApi.DeleteAsync(["dave", "never-imported"]);

            // Codes follow input order: 0 for dave, who was deleted, and 1 for the id that was
            // never imported.
            Assert.Equal([0, 1], result.ResultItem.Select(item => item.ResultCode));
            Assert.Equal("NotImported", (await _api.AccountApi.CheckAsync(["dave"])).ResultItem[0].AccountStatus);
        }

        [Fact]
        public async Task CheckTellsImportedNotImportedAndBadIds()
        {
            await _api.AccountApi.ImportAsync("erin");

            var result = await _api.AccountApi.CheckAsync(["erin", "never-imported", ""]);

            Assert.True(result.IsOK());
            // Codes 0, 1 and 2 mark imported, not imported and an invalid id; the empty id gets a
            // null AccountStatus.
            Assert.Equal([0, 1, 2], result.ResultItem.Select(item => item.ResultCode));
            Assert.Equal(["Imported", "NotImported", null], result.ResultItem.Select(item => item.AccountStatus));
        }

        [Fact]
        public async Task KickSucceedsForImportedAccountOnly()
        {
            await _api.AccountApi.ImportAsync("frank");

            Assert.True((await _api.AccountApi.KickAsync("frank")).IsOK());
            // Kicking an account that was never imported is reported as a failure rather than
            // ignored.
            Assert.False((await _api.AccountApi.KickAsync("never-imported")).IsOK());
        }
    }
}
