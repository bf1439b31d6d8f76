/*
 * Holds the add-member reply: the shared TimServerResult fields plus an integer result code for
 * each member account.
 */
using TimServerSDK.Core;
using TimServerSDK.Core.Enums;


namespace TimServerSDK.Groups.Dtos
{
    public class AddGroupMemberResultDto : TimServerResult
    {
        public Memberlist[] MemberList { get; set; }

        public class Memberlist
        {
            public string Member_Account { get; set; }
            public int Result { get; set; }
        }
    }
}
