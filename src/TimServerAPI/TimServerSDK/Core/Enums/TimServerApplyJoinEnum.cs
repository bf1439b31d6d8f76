using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace TimServerSDK.Core.Enums
{
    /// <summary>
    /// 入群方式设置(仅适用于 Public（好友工作群）、Private（陌生人社交群）和 ChatRoom（临时会议群）类型的群组。)
    /// </summary>
    [JsonConverter(typeof(StringEnumConverter))]
    public enum TimServerApplyJoinEnum
    {
        /// <summary>
        /// 自由入群
        /// </summary>
        FreeAccess = 0,

        /// <summary>
        /// 需要验证
        /// </summary>
        NeedPermission = 1,

        /// <summary>
        /// 禁止加群
        /// </summary>
        DisableApply = 2,
    }
}
