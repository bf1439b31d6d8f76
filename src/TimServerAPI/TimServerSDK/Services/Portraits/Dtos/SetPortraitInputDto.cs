/*
 * Typed shape of a profile update; PortraitTimServerApi.SetAsync sends the same From_Account and
 * Tag/Value layout through an anonymous object.
 */
namespace TimServerSDK.Services.Portraits.Dtos
{
    public class SetPortraitInputDto
    {
        public string From_Account { get; set; }//要设定的帐号
        public Profileitem[] ProfileItem { get; set; }//需要设置的资料，包括头像、性别等资料字段
     
        public class Profileitem
        {
            public string Tag { get; set; }//设置的资料名
            public string Value { get; set; }//设置的资料取值
        }
    }
}
