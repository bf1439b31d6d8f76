/*
 * Reply to a profile lookup: for each requested account, a result code and message plus the
 * returned tag/value pairs. Because every entry carries its own ResultCode, read it per entry as
 * well as the overall status.
 */
using TimServerSDK.Core;

namespace TimServerSDK.Services.Portraits.Dtos
{
    public class GetPortraitResultDto : TimServerResult
    {
        public Userprofileitem[] UserProfileItem { get; set; }

        public class Userprofileitem
        {
            public string To_Account { get; set; }//查询对象的 UserID
            public Profileitem[] ProfileItem { get; set; }//需要查询的资料字段。包括头像，性别等资料字段详细列表请参阅  资料字段说明文档
            public int ResultCode { get; set; }//单个成员的查询返回码，0为成功，非0为失败
            public string ResultInfo { get; set; }//单个成员的查询错误信息
        }

        public class Profileitem
        {
            public string Tag { get; set; }//返回的资料字段名
            public string Value { get; set; }//返回的资料字段取值
        }
    }
}
