/*
 * Contract for group operations: listing, creating, editing basic info, adding and removing
 * members, and destroying a group. CreateAsync has two forms, one taking a ready
 * CreateGroupInputDto and one taking the fields as arguments, where only type and name are
 * required.
 */
using System.Threading.Tasks;
using System.Collections.Generic;

using TimServerSDK.Core;
using TimServerSDK.Core.Enums;
using TimServerSDK.Groups.Dtos;

namespace TimServerSDK.Groups
{
    public interface IGroupTimServerApi
    {
        /// <summary>
        /// The defaults mirror GetGroupListInputDto: limit 10000, next 0 and no type filter.
        /// </summary>
        Task<GetGroupListResultDto> GetListAsync(int limit = 10000, int next = 0, TimServerGroupTypeEnum? groupType = null);
        Task<CreateGroupResultDto> CreateAsync(CreateGroupInputDto input);
        Task<CreateGroupResultDto> CreateAsync(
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
            CreateGroupInputDto.Memberlist[] memberList = null);
        /// <summary>
        /// Custom data comes as a dictionary here, while ModifyGroupBaseInfoInputDto holds it as
        /// Key/Value items. maxMemberNum is nullable so it can be left unset.
        /// </summary>
        Task<TimServerResult> ModifyBaseInfoAsync(
            string groupId,
            string name = null,
            string introduction = null,
            string notification = null,
            string faceUrl = null,
            int? maxMemberNum = null,
            string applyJoinOption = null,
            string muteAllMember = null,
            Dictionary<string, string> appDefinedData = null);
        Task<AddGroupMemberResultDto> AddMemberAsync(string groupId, string[] accounts, bool silence = false);
        Task<TimServerResult> DeleteMemberAsync(string groupId, string[] accounts, bool silence = false, string reason = null);
        Task<TimServerResult> DestroyAsync(string groupId);
    }
}
