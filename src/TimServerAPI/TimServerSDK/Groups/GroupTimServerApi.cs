/*
 * Wraps group-management commands as async calls. Each method builds a request body, either an
 * anonymous object or a caller-supplied DTO, and passes it with a command name to the inherited
 * PostAsync, whose typed reply it returns. Apart from its service name, the class keeps no state;
 * the rest-client provider goes straight to the base. Calls do not depend on one another, except
 * that paging through GetListAsync means calling it again with each reply's next value. The second
 * CreateAsync overload only fills a CreateGroupInputDto and hands it to the first.
 */
using System.Linq;
using System.Threading.Tasks;
using System.Collections.Generic;

using TimServerSDK.Core;
using TimServerSDK.Core.Enums;
using TimServerSDK.Groups.Dtos;

namespace TimServerSDK.Groups
{
    //参考文档：https://cloud.tencent.com/document/product/269/1614
    public class GroupTimServerApi : AbstractTimServerApi, IGroupTimServerApi
    {
        /// <summary>
        /// Every method here passes only a command name to PostAsync, so this override is the one
        /// per-class value supplied to the base for all of those commands.
        /// </summary>
        protected override string ServiceName { get; } = "group_open_http_svc";

        /// <summary>
        /// Stores nothing itself; the provider is handed to the base class, which makes the posts.
        /// </summary>
        public GroupTimServerApi(IRestClientProvider restClientProvider) : base(restClientProvider)
        { }

        /// <summary>
        /// 查询群列表
        /// </summary>
        /// <param name="limit">进行分页拉取的个数，最大取值为10000</param>
        /// <param name="next">用于分页拉取的字段，第一次拉取填0，回包带上的next不为0表示还有资料尚未返回，需要按照next值以及limit个数作为参数继续请求直至next返回0表示拉取完成</param>
        /// <param name="groupType">群类型</param>
        /// <returns></returns>
        public async Task<GetGroupListResultDto> GetListAsync(int limit = 10000,int next = 0, TimServerGroupTypeEnum? groupType = null)
        {
            // groupType?.ToString() sends the enum member's name, so TimServerGroupTypeEnum.Public
            // becomes "Public", and null means no type filter. A full listing starts with next = 0
            // and repeats the call with the returned next until it comes back as 0.
            return await PostAsync<GetGroupListResultDto>(
                command: "get_appid_group_list",
                input: new
                {
                    Limit = limit,
                    Next = next,
                    GroupType = groupType?.ToString()
                });
        }

        /// <summary>
        /// 创建群组
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        public async Task<CreateGroupResultDto> CreateAsync(CreateGroupInputDto input)
        {
            // The DTO is posted as it is, with no checks or defaults added, so all validation is
            // left to the server.
            return await PostAsync<CreateGroupResultDto>(
                command: "create_group",
                input: input);
        }

        /// <summary>
        /// 创建群组
        /// </summary>
        /// <param name="type">群组类型</param>
        /// <param name="name">群组名称</param>
        /// <param name="ownerAccount">群主的 UserID</param>
        /// <param name="groupId">群组 ID。不填则自动生成 ID</param>
        /// <param name="introduction">群组简介</param>
        /// <param name="notification">群公告</param>
        /// <param name="faceUrl">群头像 URL</param>
        /// <param name="maxMemberCount">最大成员数量</param>
        /// <param name="applyJoinOption">入群方式设置，包括申请入群、自由入群和禁止入群，仅适用于 Public（好友工作群）、Private（陌生人社交群）和 ChatRoom（临时会议群）类型的群组。 FreeAccess：自由入群；NeedPermission：需要验证；DisableApply：禁止加群，不填默认为 NeedPermission</param>
        /// <param name="appDefinedData">群组类型的自定义字段，详情请参见 群自定义字段说明</param>
        /// <param name="memberList">初始群成员列表</param>
        public async Task<CreateGroupResultDto> CreateAsync(
            TimServerGroupTypeEnum type,
            string name,
            string ownerAccount = null,
            string groupId = null,
            string introduction = null,
            string notification = null,
            string faceUrl = null,
            int? maxMemberCount = null,
            TimServerApplyJoinEnum applyJoinOption = TimServerApplyJoinEnum.NeedPermission,
            CreateGroupInputDto.Appdefineddata[] appDefinedData = null,
            CreateGroupInputDto.Memberlist[] memberList = null)
        {
            // Copies each argument onto the DTO one-to-one and delegates, so this overload and the
            // DTO overload send the same request. Only applyJoinOption gets a non-null default
            // here, NeedPermission.
            return await this.CreateAsync(new CreateGroupInputDto()
            {
                Type = type,
                Name = name,
                Owner_Account = ownerAccount,
                GroupId = groupId,
                Introduction = introduction,
                Notification = notification,
                FaceUrl = faceUrl,
                MaxMemberCount = maxMemberCount,
                ApplyJoinOption = applyJoinOption,
                AppDefinedData = appDefinedData,
                MemberList = memberList
            });
        }

        /// <summary>
        /// 修改群组资料
        /// </summary>
        /// <param name="groupId">群组 ID</param>
        /// <param name="name">群名称</param>
        /// <param name="introduction">群简介</param>
        /// <param name="notification">群公告</param>
        /// <param name="faceUrl">群头像 URL</param>
        /// <param name="maxMemberNum">群最大成员数量</param>
        /// <param name="applyJoinOption">入群选项，包括 FreeAccess（自由入群）、NeedPermission（需要验证）、DisableApply（禁止加群）</param>
        /// <param name="muteAllMember">是否全员禁言，On：全员禁言打开；Off：关闭全员禁言</param>
        /// <param name="appDefinedData">群组类型的自定义字段，详情请参见 群自定义字段说明</param>
        public async Task<TimServerResult> ModifyBaseInfoAsync(
            string groupId,
            string name = null,
            string introduction = null,
            string notification = null,
            string faceUrl = null,
            int? maxMemberNum = null,
            string applyJoinOption = null,
            string muteAllMember = null,
            Dictionary<string, string> appDefinedData = null)
        {
            // applyJoinOption and muteAllMember are plain strings passed through unchecked, so
            // values like "On"/"Off" must be spelled exactly. The dictionary becomes an array of
            // Key/Value pairs in enumeration order, e.g. {"level":"3"} becomes
            // [{Key:"level",Value:"3"}]. A null dictionary stays null.
            return await PostAsync<TimServerResult>(
                command: "modify_group_base_info",
                input: new
                {
                    GroupId = groupId,
                    Name = name,
                    Introduction = introduction,
                    Notification = notification,
                    FaceUrl = faceUrl,
                    MaxMemberNum = maxMemberNum,
                    ApplyJoinOption = applyJoinOption,
                    MuteAllMember = muteAllMember,
                    AppDefinedData = appDefinedData ==null ? null : appDefinedData.Select(item => new
                    {
                        Key = item.Key,
                        Value = item.Value
                    }).ToArray()
                });
        }

        /// <summary>
        /// 增加群成员
        /// </summary>
        public async Task<AddGroupMemberResultDto> AddMemberAsync(string groupId, string[] accounts, bool silence = false)
        {
            // silence becomes 1 or 0. Each account is wrapped in its own object, e.g. ["a","b"]
            // becomes [{Member_Account:"a"},{Member_Account:"b"}]. A null accounts array makes
            // Select throw ArgumentNullException before any request is sent. Per-member outcomes
            // come back in the reply's MemberList.
            return await PostAsync<AddGroupMemberResultDto>(
                command: "add_group_member",
                input: new
                {
                    GroupId = groupId,
                    Silence = silence ? 1 : 0,
                    MemberList = accounts.Select(account => new { Member_Account = account }).ToList()
                });
        }

        /// <summary>
        /// 删除群成员
        /// </summary>
        public async Task<TimServerResult> DeleteMemberAsync(string groupId, string[] accounts, bool silence = false, string reason = null)
        {
            // Unlike AddMemberAsync, the accounts go out as a bare string array under
            // MemberToDel_Account, not wrapped per member. silence maps to 1 or 0 in the same way.
            return await PostAsync<TimServerResult>(
                command: "delete_group_member",
                input: new
                {
                    GroupId = groupId,
                    Silence = silence ? 1 : 0,
                    Reason = reason, //退群原因，app 可在用户退群时通过 AVIMGroupQuitedNotification 收到退群原因
                    MemberToDel_Account = accounts
                });
        }

        /// <summary>
        /// 解散群组
        /// </summary>
        public async Task<TimServerResult> DestroyAsync(string groupId)
        {
            // The group ID is the only field sent; the reply carries only the common status
            // fields.
            return await PostAsync<TimServerResult>(
                command: "destroy_group",
                input: new {GroupId = groupId });
        }
    }
}
