/*
 * Reply to a batch import: the common status fields plus the accounts that failed.
 */
using TimServerSDK.Core;

namespace TimServerSDK.Account.Dtos
{
    //导入结果
    public class ImportAccountResultDto : TimServerResult
    {
        public string[] FailAccounts { get; set; }//导入失败的账号
    }

}
