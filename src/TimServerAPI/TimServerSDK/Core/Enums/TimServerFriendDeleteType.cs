/*
 * The member names are sent verbatim through ToString as the DeleteType field of friend_delete.
 */
namespace TimServerSDK.Core.Enums
{
    public enum TimServerFriendDeleteType
    {
        Delete_Type_Single,
        Delete_Type_Both,
    }
}
