/*
 * Tests adding, deleting and listing friends: each test imports its accounts first, changes the
 * friend relation through FriendApi, then checks both sides through the FriendsOf helper. Names
 * are unique per test because the server and its friend lists are shared by the whole class.
 */
using TimServerSDK.Core.Enums;
using TimServerSDK.Friends.Dtos;

namespace TimServerSDK.Tests
{
    public class FriendTests(StandIn standIn) : IClassFixture<StandIn>
    {
        private readonly ITimServerApi _api = standIn.Api();

        /// <summary>
        /// Returns the friend ids listed for an account, starting from index 0, in the order the
        /// server returns them.
        /// </summary>
        private async Task<string[]> FriendsOf(string account) =>
            (await _api.FriendApi.GetAsync(account, 0)).UserDataItem.Select(item => item.To_Account).ToArray();

        [Fact]
        public async Task AddBothBefriendsBothSidesAndSingleOnlyTheSender()
        {
            await _api.AccountApi.MultiImportAsync(["ann", "ben", "cat"]);

            // With no add type given, the default adds the friend on both sides, which is why ben
            // later lists ann.
            Assert.True((await _api.FriendApi.AddAsync("ann", [new AddFriendItemDto { To_Account = "ben", Remark = "Benny" }])).IsOK());
            Assert.True((await _api.FriendApi.AddAsync("ann", [new AddFriendItemDto { To_Account = "cat" }], TimServerFriendAddType.Add_Type_Single)).IsOK());

            Assert.Equal(["ben", "cat"], await FriendsOf("ann"));
            Assert.Equal(["ann"], await FriendsOf("ben"));
            // Add_Type_Single writes only the sender's side, so cat has no friends.
            Assert.Empty(await FriendsOf("cat"));
        }

        [Fact]
        public async Task DeleteSingleKeepsTheOtherSideAndBothRemovesIt()
        {
            await _api.AccountApi.MultiImportAsync(["dan", "eve", "fay"]);
            await _api.FriendApi.AddAsync("dan", [new AddFriendItemDto { To_Account = "eve" }, new AddFriendItemDto { To_Account = "fay" }]);

            // Delete_Type_Single drops eve from dan's list but leaves dan on eve's; the default
            // delete on the next line removes fay on both sides.
            Assert.True((await _api.FriendApi.DeleteAsync("dan", ["eve"], TimServerFriendDeleteType.Delete_Type_Single)).IsOK());
            Assert.True((await _api.FriendApi.DeleteAsync("dan", ["fay"])).IsOK());

            Assert.Empty(await FriendsOf("dan"));
            Assert.Equal(["dan"], await FriendsOf("eve"));
            Assert.Empty(await FriendsOf("fay"));
        }

        [Fact]
        public async Task GetListsFriendsWithTheirAddDetails()
        {
            await _api.AccountApi.MultiImportAsync(["gus", "hal"]);
            await _api.FriendApi.AddAsync("gus", [new AddFriendItemDto { To_Account = "hal", Remark = "Hally", AddSource = "AddSource_Type_Test", AddWording = "hi" }]);

            var result = await _api.FriendApi.GetAsync("gus", 0);

            Assert.True(result.IsOK());
            Assert.Equal((1, 1, 0), (result.FriendNum, result.CompleteFlag, result.NextStartIndex));
            var friend = Assert.Single(result.UserDataItem);
            Assert.Equal("hal", friend.To_Account);
            // Remark, AddSource and AddWording come back as tagged items in this order, each read
            // here as Tag:Value.
            Assert.Equal(["Tag_SNS_IM_Remark:Hally", "Tag_SNS_IM_AddSource:AddSource_Type_Test", "Tag_SNS_IM_AddWording:hi"],
                friend.ValueItem.Select(item => $"{item.Tag}:{item.Value}"));
            Assert.False((await _api.FriendApi.GetAsync("never-imported", 0)).IsOK());
        }
    }
}
