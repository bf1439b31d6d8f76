/*
 * Single entry point that groups the four area APIs and exposes the options and signature
 * generation. TimServerApi receives every dependency through its constructor and holds nothing
 * else. GenSigAsync reads the options on each call and signs the identifier it is given with the
 * app ID and key, not the identifier configured for requests.
 */
using System.Threading.Tasks;

using TimServerSDK.Core;
using TimServerSDK.Accounts;
using TimServerSDK.Portraits;
using TimServerSDK.Friends;
using TimServerSDK.Groups;

namespace TimServerSDK
{
    public interface ITimServerApi
    {
        IAccountTimServerApi AccountApi { get; }
        IFriendTimServerApi FriendApi { get; }
        IGroupTimServerApi GroupApi { get; }
        IPortraitTimServerApi PortraitApi { get; }

        Task<TimServerOptions> GetOptionsAsync();
        /// <summary>
        /// The default expire is the same value the REST provider passes when it signs each
        /// request.
        /// </summary>
        Task<string> GenSigAsync(string identifier, int expire = 15552000);
    }

    public class TimServerApi : ITimServerApi
    {
        private readonly ITimServerOptionsFun _optionsFun;

        public IAccountTimServerApi AccountApi { get; }
        public IFriendTimServerApi FriendApi { get; }
        public IGroupTimServerApi GroupApi { get; }
        public IPortraitTimServerApi PortraitApi { get; }

        public TimServerApi(
            ITimServerOptionsFun optionsFun,
            IAccountTimServerApi accountApi,
            IFriendTimServerApi friendApi,
            IGroupTimServerApi groupApi,
            IPortraitTimServerApi portraitApi)
        {
            AccountApi = accountApi;
            FriendApi = friendApi;
            GroupApi = groupApi;
            PortraitApi = portraitApi;

            _optionsFun = optionsFun;
        }

        public Task<TimServerOptions> GetOptionsAsync()
        {
            return _optionsFun.GetOptionsAsync();
        }

        /// <summary>
        /// Returns the signature string that TLSSigAPIv2.GenSig produces for identifier and expire,
        /// built from the options fetched just before.
        /// </summary>
        public async Task<string> GenSigAsync(string identifier, int expire = 15552000)
        {
            var options = await _optionsFun.GetOptionsAsync();
            return new tencentyun.TLSSigAPIv2(options.AppId, options.AppSecret).GenSig(identifier, expire);
        }
    }
}
