/*
 * Reply to friend_get: one entry per friend holding tagged values, plus sequence, count,
 * completion and next-index fields.
 */
using TimServerSDK.Core;

namespace TimServerSDK.Friends.Dtos
{
    public class GetFriendResultDto : TimServerResult
    {
        public Userdataitem[] UserDataItem { get; set; }
        public int StandardSequence { get; set; }
        public int CustomSequence { get; set; }
        public int FriendNum { get; set; }
        public int CompleteFlag { get; set; }
        public int NextStartIndex { get; set; }

        public class Userdataitem
        {
            public string To_Account { get; set; }
            public Valueitem[] ValueItem { get; set; }
        }

        public class Valueitem
        {
            public string Tag { get; set; }
            /// <summary>
            /// Typed as object, so the deserializer keeps whatever JSON value arrives instead of
            /// converting it to one type.
            /// </summary>
            public object Value { get; set; }
        }
    }
}
