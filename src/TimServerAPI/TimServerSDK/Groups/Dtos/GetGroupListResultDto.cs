/*
 * Reply to a group list request: the total count, the group IDs returned, and a Next value.
 */
using TimServerSDK.Core;

namespace TimServerSDK.Groups.Dtos
{
    public class GetGroupListResultDto : TimServerResult
    {
        public int TotalCount { get; set; }
        public Groupidlist[] GroupIdList { get; set; }
        public long Next { get; set; }

        public class Groupidlist
        {
            public string GroupId { get; set; }//群组 ID
        }
    }
}
