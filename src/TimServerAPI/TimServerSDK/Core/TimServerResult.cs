/*
 * Common reply fields of every command. IsOK compares ActionStatus exactly with the enum name
 * "OK", so a missing status or different casing counts as not OK.
 */
namespace TimServerSDK.Core
{
    public class TimServerResult
    {
        public bool IsOK()
        {
            return ActionStatus == Enums.TimServerResultActionStatusEnum.OK.ToString();
        }

        public string ActionStatus { get; set; }
        public int ErrorCode { get; set; }
        public string ErrorInfo { get; set; }
        public string ErrorDisplay { get; set; }
    }

    public class TimServerResultResultItem<TResultItem> : TimServerResult
    {
        public TResultItem ResultItem { get; set; }
    }

}
