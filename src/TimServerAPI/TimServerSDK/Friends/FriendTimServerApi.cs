/*
 * Wraps the friend commands of the sns service: add, delete and fetch. Each method packs its
 * arguments into an anonymous object and posts it through the inherited PostAsync. Enum arguments
 * become their member names through ToString, and null optional values are left out of the JSON by
 * the provider.
 */
using System.Threading.Tasks;

using TimServerSDK.Core;
using TimServerSDK.Core.Enums;
using TimServerSDK.Friends.Dtos;

namespace TimServerSDK.Friends
{
    public class FriendTimServerApi : AbstractTimServerApi, IFriendTimServerApi
    {
        protected override string ServiceName { get; } = "sns";

        public FriendTimServerApi(IRestClientProvider restClientProvider) : base(restClientProvider)
        { }

        #region 添加好友

         //参考文档：https://cloud.tencent.com/document/product/269/1645
        public async Task<TimServerResult> AddAsync(string fromAccount, AddFriendItemDto[] addFriendItem, TimServerFriendAddType addType = TimServerFriendAddType.Add_Type_Both, int forceAddFlags = 0)
        {
            // By default AddType is "Add_Type_Both" and ForceAddFlags is 0. Because ForceAddFlags
            // is an int rather than a nullable, it is always sent, even when it is 0.
            return await PostAsync<TimServerResult>(
                command: "friend_add",
                input: new
                {
                    From_Account = fromAccount,
                    AddFriendItem = addFriendItem,
                    AddType = addType.ToString(),
                    ForceAddFlags = forceAddFlags,
                });
        }
        #endregion

        #region 删除好友

        //参考文档：https://cloud.tencent.com/document/product/269/1644
        public async Task<TimServerResult> DeleteAsync(string fromAccount, string[] toAccount, TimServerFriendDeleteType deleteType = TimServerFriendDeleteType.Delete_Type_Both)
        {
            // toAccount goes out as a JSON array under To_Account, and DeleteType defaults to
            // "Delete_Type_Both".
            return await PostAsync<TimServerResult>(
                command: "friend_delete",
                input: new
                {
                    From_Account = fromAccount,
                    To_Account = toAccount,
                    DeleteType = deleteType.ToString(),
                });
        }
        #endregion

        #region 拉取好友

        //参考文档：https://cloud.tencent.com/document/product/269/1474
        public async Task<GetFriendResultDto> GetAsync(string fromAccount, int startIndex, int? standardSequence = null, int? customSequence = null)
        {
            // Leaving the two sequences null drops them from the body, so GetAsync("u1", 0) sends
            // only From_Account and StartIndex.
            return await PostAsync<GetFriendResultDto>(
                command: "friend_get",
                input: new
                {
                    From_Account = fromAccount,
                    StartIndex = startIndex,
                    StandardSequence = standardSequence,
                    CustomSequence = customSequence,
                });
        }
        #endregion
    }
}
