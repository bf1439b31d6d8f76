namespace TimServerSDK.Core.Enums
{
    //https://cloud.tencent.com/document/product/269/1671#.E4.BA.94.E3.80.81.E7.BE.A4.E7.B1.BB.E5.9E.8B
    public enum TimServerGroupTypeEnum
    {
        /// <summary>
        /// 好友工作群（Work）
        /// </summary>
        Public = 0,
        /// <summary>
        /// 陌生人社交群（Public，原 Private 类型已停止服务，请勿使用）
        /// </summary>
        Private = 1,
        /// <summary>
        /// 临时会议群（Meeting）
        /// </summary>
        ChatRoom = 2,
        /// <summary>
        /// 直播群（AVChatRoom）
        /// </summary>
        AVChatRoom = 3,
        /// <summary>
        /// 在线成员广播大群（BChatRoom）
        /// </summary>
        BChatRoom = 4,
        /// <summary>
        /// 社群（Community）
        /// </summary>
        Community = 5
    }
}
