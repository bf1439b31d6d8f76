/*
 * Request body for creating a group, the type taken by IGroupTimServerApi.CreateAsync. Type and
 * ApplyJoinOption carry StringEnumConverter, so they serialize as member names rather than
 * numbers, and ApplyJoinOption starts at NeedPermission. The nested classes describe custom
 * key/value data and the initial members.
 */
using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace TimServerSDK.Groups.Dtos
{
    [Serializable]
    public class CreateGroupInputDto
    {
        public string Owner_Account { get; set; }//群主的 UserID， 请在创建群之前确保该 UserID 对应的账号已通过 账号导入接口 导入即时通信 IM 系统。
        //群组类型
        [JsonConverter(typeof(StringEnumConverter))]
        public TimServerSDK.Core.Enums.TimServerGroupTypeEnum Type { get; set; }
        public string GroupId { get; set; }//群组 ID。如果传入的 GroupId 已被使用，创建群组会返回失败
        //入群方式设置(仅适用于 Public（好友工作群）、Private（陌生人社交群）和 ChatRoom（临时会议群）类型的群组。)
        [JsonConverter(typeof(StringEnumConverter))]
        public TimServerSDK.Core.Enums.TimServerApplyJoinEnum ApplyJoinOption { get; set; } = Core.Enums.TimServerApplyJoinEnum.NeedPermission;

        public string Name { get; set; }
        public string Introduction { get; set; }
        public string Notification { get; set; }
        public string FaceUrl { get; set; }
        /// <summary>
        /// Nullable so it can be left unset; the provider's null-ignoring serializer then omits the
        /// field rather than sending 0.
        /// </summary>
        public int? MaxMemberCount { get; set; }
        public Appdefineddata[] AppDefinedData { get; set; }
        public Memberlist[] MemberList { get; set; }

        public class Appdefineddata
        {
            public string Key { get; set; }
            public string Value { get; set; }
        }

        /// <summary>
        /// Role is a free string, and no value is checked here.
        /// </summary>
        public class Memberlist
        {
            public string Member_Account { get; set; }
            public string Role { get; set; }
            public Appmemberdefineddata[] AppMemberDefinedData { get; set; }
        }

        public class Appmemberdefineddata
        {
            public string Key { get; set; }
            public string Value { get; set; }
        }
    }
}
