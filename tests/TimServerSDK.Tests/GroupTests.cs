/*
 * Tests group creation, listing, editing, membership and destruction through GroupApi against the
 * shared server. Tests that need an owner or members import those accounts first; the others
 * create groups with no owner. Group ids are fixed per test, so a second create with the same id
 * checks that taken ids are refused.
 */
using TimServerSDK.Core.Enums;
using TimServerSDK.Groups.Dtos;

namespace TimServerSDK.Tests
{
    public class GroupTests(StandIn standIn) : IClassFixture<StandIn>
    {
        private readonly ITimServerApi _api = standIn.Api();

        [Fact]
        public async Task GetListFiltersByTypeAndPages()
        {
            await _api.AccountApi.ImportAsync("lea");
            await _api.GroupApi.CreateAsync(TimServerGroupTypeEnum.ChatRoom, "room 1", "lea", "room-1");
            await _api.GroupApi.CreateAsync(TimServerGroupTypeEnum.Public, "work", "lea", "work-1");
            await _api.GroupApi.CreateAsync(TimServerGroupTypeEnum.ChatRoom, "room 2", "lea", "room-2");

            // A limit of 1 pages through the two ChatRoom groups one at a time; the Public group
            // created between them is filtered out and does not count toward TotalCount.
            var first = await _api.GroupApi.GetListAsync(limit: 1, groupType: TimServerGroupTypeEnum.ChatRoom);
            // The Next cursor of the first page is fed back to fetch the second; a Next of 0
            // afterwards means no pages are left.
            var rest = await _api.GroupApi.GetListAsync(limit: 1, next: (int)first.Next, groupType: TimServerGroupTypeEnum.ChatRoom);

            Assert.True(first.IsOK());
            Assert.Equal(2, first.TotalCount);
            // Pages come back in creation order, room-1 before room-2.
            Assert.Equal(["room-1", "room-2"], first.GroupIdList.Concat(rest.GroupIdList).Select(group => group.GroupId));
            Assert.Equal(0, rest.Next);
        }

        [Fact]
        public async Task CreateFromDtoJoinsMembersAndRefusesTakenIdsAndUnknownOwners()
        {
            await _api.AccountApi.MultiImportAsync(["max", "ned"]);
            var input = new CreateGroupInputDto
            {
                Type = TimServerGroupTypeEnum.Public,
                Name = "team",
                Owner_Account = "max",
                GroupId = "team-1",
                MemberList = [new CreateGroupInputDto.Memberlist { Member_Account = "ned" }],
            };

            var result = await _api.GroupApi.CreateAsync(input);

            Assert.True(result.IsOK());
            Assert.Equal("team-1", result.GroupId);
            // Re-adding the owner and the listed member both give result 2, showing that
            // CreateAsync put both in the group.
            Assert.Equal([2, 2], (await _api.GroupApi.AddMemberAsync("team-1", ["max", "ned"])).MemberList.Select(member => member.Result));
            // Creating again with the same dto fails because team-1 is already taken.
            Assert.False((await _api.GroupApi.CreateAsync(input)).IsOK());
            // An owner that was never imported makes creation fail.
            Assert.False((await _api.GroupApi.CreateAsync(TimServerGroupTypeEnum.Public, "team", "never-imported")).IsOK());
        }

        [Fact]
        public async Task CreateFromParametersMakesAGroupId()
        {
            await _api.AccountApi.ImportAsync("ola");

            var result = await _api.GroupApi.CreateAsync(TimServerGroupTypeEnum.Private, "friends", "ola", introduction: "hello", maxMemberCount: 20);

            Assert.True(result.IsOK());
            // No groupId is passed, so the server must assign one.
            Assert.False(string.IsNullOrEmpty(result.GroupId));
        }

        [Fact]
        public async Task ModifyBaseInfoChangesExistingGroupsOnly()
        {
            await _api.GroupApi.CreateAsync(TimServerGroupTypeEnum.Public, "old name", groupId: "modify-1");

            Assert.True((await _api.GroupApi.ModifyBaseInfoAsync("modify-1", name: "new name", appDefinedData: new() { ["Key"] = "Value" })).IsOK());
            Assert.False((await _api.GroupApi.ModifyBaseInfoAsync("missing-group", name: "new name")).IsOK());
        }

        [Fact]
        public async Task AddMemberTellsAddedAlreadyMemberAndFailed()
        {
            await _api.AccountApi.MultiImportAsync(["pam", "quin"]);
            await _api.GroupApi.CreateAsync(TimServerGroupTypeEnum.Public, "add", "pam", "add-1");

            var result = await _api.GroupApi.AddMemberAsync("add-1", ["quin", "pam", "never-imported"]);

            Assert.True(result.IsOK());
            // Per-member results follow input order: 1 for quin, newly added; 2 for pam, already
            // in as owner; 0 for the account never imported.
            Assert.Equal([1, 2, 0], result.MemberList.Select(member => member.Result));
            Assert.False((await _api.GroupApi.AddMemberAsync("missing-group", ["quin"])).IsOK());
        }

        [Fact]
        public async Task DeleteMemberRemovesThemFromTheGroup()
        {
            await _api.AccountApi.MultiImportAsync(["rae", "sam"]);
            await _api.GroupApi.CreateAsync(TimServerGroupTypeEnum.Public, "delete", "rae", "delete-1");
            await _api.GroupApi.AddMemberAsync("delete-1", ["sam"]);

            Assert.True((await _api.GroupApi.DeleteMemberAsync("delete-1", ["sam"], reason: "bye")).IsOK());

            // Adding sam back returns 1, newly added, which shows the delete removed him.
            Assert.Equal(1, (await _api.GroupApi.AddMemberAsync("delete-1", ["sam"])).MemberList[0].Result);
        }

        [Fact]
        public async Task DestroyRemovesTheGroup()
        {
            await _api.GroupApi.CreateAsync(TimServerGroupTypeEnum.Public, "destroy", groupId: "destroy-1");

            Assert.True((await _api.GroupApi.DestroyAsync("destroy-1")).IsOK());

            // A second destroy fails, and the group no longer shows in the list.
            Assert.False((await _api.GroupApi.DestroyAsync("destroy-1")).IsOK());
            Assert.DoesNotContain("destroy-1", (await _api.GroupApi.GetListAsync()).GroupIdList.Select(group => group.GroupId));
        }
    }
}
