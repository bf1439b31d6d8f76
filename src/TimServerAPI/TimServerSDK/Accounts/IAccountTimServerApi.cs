/*
 * Contract for the account operations, implemented by AccountTimServerApi and registered as a
 * scoped service in AddTimServerSDK.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using TimServerSDK.Core;

using TimServerSDK.Account.Dtos;

namespace TimServerSDK.Accounts
{
    public interface IAccountTimServerApi
    {
        Task<TimServerResult> ImportAsync(string userId, string nick = null, string faceUrl = null);
        Task<ImportAccountResultDto> MultiImportAsync(string[] accounts);
        /// <summary>
        /// Returns the same per-user result list shape as CheckAsync.
        /// </summary>
        Task<TimServerResultResultItem<List<CheckAccountResultItemDto>>> DeleteAsync(string[] userIds);

        /// <summary>
        /// 账号存在返回0，否则返回1，请求失败返回2
        /// </summary>
        /// <returns></returns>
        Task<TimServerResultResultItem<List<CheckAccountResultItemDto>>> CheckAsync(string[] userIds);
        Task<TimServerResult> KickAsync(string userId);
    }
}
