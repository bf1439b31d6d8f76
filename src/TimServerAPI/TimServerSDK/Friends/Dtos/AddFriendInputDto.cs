/*
 * One friend to add; FriendTimServerApi.AddAsync sends an array of these as AddFriendItem.
 */
namespace TimServerSDK.Friends.Dtos
{
    public class AddFriendItemDto
    {
        public string To_Account { get; set; }
        public string Remark { get; set; }
        public string GroupName { get; set; }
        public string AddSource { get; set; }
        public string AddWording { get; set; }
    }
}
