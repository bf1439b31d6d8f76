namespace TimServerSDK.Core.Enums
{
    /// <summary>
    /// 失败时不要轻易重试，重试需要分析ErrorCode （错误码）和 ErrorInfo （错误描述）的具体原因
    /// </summary>
    public enum TimServerResultActionStatusEnum
    {
        OK,//正常返回
        FAIL,//错误返回
    }
}
