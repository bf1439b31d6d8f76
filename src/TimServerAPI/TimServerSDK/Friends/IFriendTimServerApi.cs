/*
 * Contract for adding, deleting and fetching friends, implemented by FriendTimServerApi. The
 * default arguments declared here are the ones applied when a call goes through the interface,
 * because C# takes defaults from the compile-time type.
 */
using TimServerSDK.Core;
using TimServerSDK.Core.Enums;
using System.Threading.Tasks;

using TimServerSDK.Friends.Dtos;

namespace TimServerSDK.Friends
{
    public interface IFriendTimServerApi
    {
        /// <summary>
        /// 添加好友
        /// </summary>
        Task<TimServerResult> AddAsync(string fromAccount, AddFriendItemDto[] addFriendItem, TimServerFriendAddType addType = TimServerFriendAddType.Add_Type_Both, int forceAddFlags = 0);

        /// <summary>
        /// 删除好友
        /// </summary>
        Task<TimServerResult> DeleteAsync(string fromAccount, string[] toAccount, TimServerFriendDeleteType deleteType = TimServerFriendDeleteType.Delete_Type_Both);

        /// <summary>
        /// 拉取好友
        /// </summary>
        Task<GetFriendResultDto> GetAsync(string fromAccount, int startIndex, int? standardSequence = null, int? customSequence = null);
    }
}
