/*
 * Holds one per-user entry of an account check or delete reply: the user ID, a result code with
 * its detail text, and the import status.
 */
using TimServerSDK.Core;

namespace TimServerSDK.Account.Dtos
{
    //接口查询信息返回结果
    public class CheckAccountResultItemDto
    {
        public string UserID { get; set; }//用户账号
        public int ResultCode { get; set; }//查询结果。0：UserID 存在。1：UserID 不存在。2：请求参数有误
        public string ResultInfo { get; set; }//返回查询详情
        public string AccountStatus { get; set; }//账号当前状态，Imported:账号已导入，NotImported:账号未导入
    }
}
