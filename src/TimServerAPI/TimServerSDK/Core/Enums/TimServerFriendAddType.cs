/*
 * The member names are sent verbatim through ToString as the AddType field of friend_add.
 */
namespace TimServerSDK.Core.Enums
{
    public enum TimServerFriendAddType
    {
        Add_Type_Single,
        Add_Type_Both,
    }
}
