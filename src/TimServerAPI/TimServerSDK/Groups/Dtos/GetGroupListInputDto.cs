/*
 * Paging request for the group list. Limit defaults to 10000 and Next to 0, matching the defaults
 * of IGroupTimServerApi.GetListAsync.
 */
using TimServerSDK.Core;
using TimServerSDK.Core.Enums;

namespace TimServerSDK.Groups.Dtos
{
    public class GetGroupListInputDto
    {
        /// <summary>
        /// 取值范围为0 - 10000
        /// </summary>
        public int Limit { get; set; } = 10000;
        public int Next { get; set; }
        public TimServerGroupTypeEnum? GroupType { get; set; }
    }
}
