/*
 * Fields for changing a group's basic info. MaxMemberNum is a plain int, so it is always
 * serialized, 0 included. ApplyJoinOption and MuteAllMember are raw strings, and custom data is an
 * array of Key/Value items.
 */
namespace TimServerSDK.Groups.Dtos
{
    public class ModifyGroupBaseInfoInputDto
    {
        public string GroupId { get; set; }
        public string Name { get; set; }
        public string Introduction { get; set; }
        public string Notification { get; set; }
        public string FaceUrl { get; set; }
        public int MaxMemberNum { get; set; }
        public string ApplyJoinOption { get; set; }
        public string MuteAllMember { get; set; }
        public Appdefineddata[] AppDefinedData { get; set; }

        public class Appdefineddata
        {
            public string Key { get; set; }
            public string Value { get; set; }
        }
    }
}
