/*
 * Shape of one account import request: user ID, nickname and avatar URL, the same three fields
 * ImportAsync sends.
 */
namespace TimServerSDK.Account.Dtos
{
    //在导入前请保证已经确定UserID可用，成功导入自定义UserID后建议调用获取用户资料接口确认导入结果，详见文档介绍
    //https://cloud.tencent.com/document/product/269/1608#.E8.B4.A6.E5.8F.B7.E5.AF.BC.E5.85.A5
    public class ImportAccountInputDto
    {
        public string UserID { get; set; }
        public string Nick { get; set; }
        public string FaceUrl { get; set; }
    }
}
