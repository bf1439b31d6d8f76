/*
 * Wraps the account commands of the im_open_login_svc service: single and batch import, delete,
 * existence check and kick. Each method packs its arguments into an anonymous object whose
 * property names become the JSON field names, then posts it through the inherited PostAsync. The
 * methods share no state besides the injected provider, so they can be called in any order.
 */
using TimServerSDK.Core;
using TimServerSDK.Core.Enums;
using System.Linq;
using System.Threading.Tasks;
using System.Collections.Generic;
using TimServerSDK.Account.Dtos;

namespace TimServerSDK.Accounts
{
    public class AccountTimServerApi : AbstractTimServerApi, IAccountTimServerApi
    {
        /// <summary>
        /// Becomes the service segment of the request path, so every call here goes to
        /// {Url}/v4/im_open_login_svc/{command}.
        /// </summary>
        protected override string ServiceName { get; } = "im_open_login_svc";

        public AccountTimServerApi(IRestClientProvider restClientProvider) : base(restClientProvider)
        { }

        #region 账号接口
        #region 包括import导入、multiimport批量导入、delete删除、check是否存在
        //参考文档：https://cloud.tencent.com/document/product/269/1608
         

        /// <summary>
        /// 导入账号
        /// </summary>
        /// <param name="userId">用户账号</param>
        /// <param name="nick">昵称</param>
        /// <param name="faceUrl">头像</param>
        public async Task<TimServerResult> ImportAsync(string userId, string nick = null, string faceUrl = null)
        {
            // Null nick or faceUrl drop out of the JSON because the provider serializes with
            // NullValueHandling.Ignore, so ImportAsync("u1") sends only UserID.
            return await PostAsync<TimServerResult>(
                command: "account_import",
                input: new
                {
                    UserID = userId,
                    Nick = nick,
                    FaceUrl = faceUrl
                });
        }

        ///<summary>
        ///批量导入账号
        ///</summary>
        public async Task<ImportAccountResultDto> MultiImportAsync(string[] accounts)
        {
            // The array is sent as Accounts, and a null array is left out of the body by the same
            // serializer setting.
            return await PostAsync<ImportAccountResultDto>(
                command: "multiaccount_import",
                input: new
                {
                    Accounts = accounts
                });
        }

        /// <summary>
        /// 删除账号
        /// </summary>
        public async Task<TimServerResultResultItem<List<CheckAccountResultItemDto>>> DeleteAsync(string[] userIds)
        {
            // Wraps each ID in an object with a single UserID property, so ["a","b"] becomes
            // [{UserID:"a"},{UserID:"b"}]. A null userIds throws here, before any request is made.
            var deleteItem = userIds.Select(UserID => new { UserID }).ToArray();
            return await PostAsync<TimServerResultResultItem<List<CheckAccountResultItemDto>>>(
                command: "account_delete",
                input: new
                {
                    DeleteItem = deleteItem
                }
                );
        }

        /// <summary>
        /// 查询账号
        /// </summary>
        public async Task<TimServerResultResultItem<List<CheckAccountResultItemDto>>> CheckAsync(string[] userIds)
        {
            // Same wrapping as DeleteAsync, sent as CheckItem. An empty array yields an empty
            // CheckItem list.
            var checkItem = userIds.Select(UserID => new { UserID }).ToArray();
            return await PostAsync<TimServerResultResultItem<List<CheckAccountResultItemDto>>>(
                command: "account_check",
                input: new
                {
                    CheckItem = checkItem
                }
              );
        }

        /// <summary>
        /// 失效用户UserSig，重新生成
        /// </summary>
        public async Task<TimServerResult> KickAsync(string userId)
        {
            return await PostAsync<TimServerResult>(
                command: "kick",
                input: new { UserID = userId});
        }
        #endregion
        #endregion
    }
}
