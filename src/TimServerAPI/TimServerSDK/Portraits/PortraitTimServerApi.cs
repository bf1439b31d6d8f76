/*
 * Sets and reads user profile fields through the profile service. Only the dictionary form of
 * SetAsync posts; the nick/faceUrl form builds a dictionary from the non-empty values and passes
 * it on. GetAsync posts the accounts and tag names exactly as given.
 */
using System.Linq;
using System.Threading.Tasks;
using System.Collections.Generic;

using TimServerSDK.Core;
using TimServerSDK.Services.Portraits.Dtos;

namespace TimServerSDK.Portraits
{
    //参考文档：https://cloud.tencent.com/document/product/269/1501
    public class PortraitTimServerApi : AbstractTimServerApi, IPortraitTimServerApi
    {
        protected override string ServiceName { get; } = "profile";

        public PortraitTimServerApi(IRestClientProvider restClientProvider) : base(restClientProvider)
        { }

        #region 设置

        public async Task<TimServerResult> SetAsync(string fromAccount, Dictionary<string, string> profileItem)
        {
            // Each dictionary entry becomes a {Tag, Value} object, so {"Tag_Profile_IM_Nick":
            // "n1"} becomes [{Tag:"Tag_Profile_IM_Nick", Value:"n1"}]. A null dictionary throws
            // before anything is posted.
            return await PostAsync<TimServerResult>(
                command: "portrait_set",
                input: new
                {
                    From_Account = fromAccount,
                    ProfileItem = profileItem.Select(item => new
                    {
                        Tag = item.Key,
                        Value = item.Value
                    }).ToArray()
                });
        }

        public async Task<TimServerResult> SetAsync(string fromAccount, string nick = null, string faceUrl = null)
        {
            var profileItem = new Dictionary<string, string>();
            // Null or empty values are skipped rather than sent, so passing "" leaves that field
            // out. Calling with both values null posts an empty ProfileItem array.
            if (!string.IsNullOrEmpty(nick))
                profileItem.Add("Tag_Profile_IM_Nick", nick);
            
            if (!string.IsNullOrEmpty(faceUrl))
                profileItem.Add("Tag_Profile_IM_Image", faceUrl);

            return await this.SetAsync(fromAccount, profileItem);
        }

        #endregion

        public async Task<GetPortraitResultDto> GetAsync(string[] toAccount, string[] tagList)
        {
            return await PostAsync<GetPortraitResultDto>(
                command: "portrait_get",
                input: new
                {
                    To_Account = toAccount,
                    TagList = tagList
                });
        }
    }
}
