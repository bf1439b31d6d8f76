/*
 * Tests setting and reading profile tags through PortraitApi. The Profile helper fetches one
 * account's values for the given tags, in the order the tags are asked for.
 */
namespace TimServerSDK.Tests
{
    public class PortraitTests(StandIn standIn) : IClassFixture<StandIn>
    {
        private const string Nick = "Tag_Profile_IM_Nick", Image = "Tag_Profile_IM_Image", Gender = "Tag_Profile_IM_Gender";
        private readonly ITimServerApi _api = standIn.Api();

        private async Task<string[]> Profile(string account, params string[] tags) =>
            (await _api.PortraitApi.GetAsync([account], tags)).UserProfileItem[0].ProfileItem.Select(item => item.Value).ToArray();

        [Fact]
        public async Task SetStoresEveryTagGiven()
        {
            await _api.AccountApi.ImportAsync("ivy");

            var result = await _api.PortraitApi.SetAsync("ivy", new Dictionary<string, string> { [Nick] = "Ivy", [Gender] = "Gender_Type_Female" });

            Assert.True(result.IsOK());
            Assert.Equal(["Ivy", "Gender_Type_Female"], await Profile("ivy", Nick, Gender));
            // The nick-only overload fails for an account that was never imported.
            Assert.False((await _api.PortraitApi.SetAsync("never-imported", "Nobody")).IsOK());
        }

        [Fact]
        public async Task SetWithEmptyNickSetsTheImageAlone()
        {
            await _api.AccountApi.ImportAsync("jay", "Jay");

            // An empty nick leaves the nick imported as Jay untouched, so only the image changes.
            Assert.True((await _api.PortraitApi.SetAsync("jay", "", "http://face/jay")).IsOK());

            Assert.Equal(["Jay", "http://face/jay"], await Profile("jay", Nick, Image));
        }

        [Fact]
        public async Task GetReadsImportedProfilesAndFailsNeverImportedOnes()
        {
            await _api.AccountApi.ImportAsync("kim", "Kim", "http://face/kim");

            var result = await _api.PortraitApi.GetAsync(["kim", "never-imported"], [Nick, Image]);

            Assert.True(result.IsOK());
            Assert.Equal(0, result.UserProfileItem[0].ResultCode);
            Assert.Equal(["Kim", "http://face/kim"], result.UserProfileItem[0].ProfileItem.Select(item => item.Value));
            // The call as a whole is OK even though the never-imported account gets a nonzero
            // ResultCode.
            Assert.NotEqual(0, result.UserProfileItem[1].ResultCode);
        }
    }
}
