/*
 * Declares asynchronous calls that set profile items for one account, either as a key-value map or
 * as nick and face URL, and read tagged items for several accounts.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using TimServerSDK.Core;
using TimServerSDK.Services.Portraits.Dtos;

namespace TimServerSDK.Portraits
{

    public interface IPortraitTimServerApi
    {
        Task<TimServerResult> SetAsync(string fromAccount, Dictionary<string, string> profileItem);
        Task<TimServerResult> SetAsync(string fromAccount, string nick = null, string faceUrl = null);

        Task<GetPortraitResultDto> GetAsync(string[] toAccount, string[] tagList);
    }
}
