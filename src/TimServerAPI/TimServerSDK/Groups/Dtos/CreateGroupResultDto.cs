/*
 * Reply to group creation, adding the ID of the group that was created.
 */
using TimServerSDK.Core;

namespace TimServerSDK.Groups.Dtos
{
    public class CreateGroupResultDto : TimServerResult
    {
        public string GroupId { get; set; }//群组 ID
    }
}
