// Stand-in for Tencent Cloud IM's server REST API, which can't be had here. It answers the commands that
// TimServerSDK sends to {url}/v4/{service}/{command}, keeping accounts, profiles, friends and groups in memory,
// and checks each request's sdkappid and UserSig against its settings AppId and AppSecret (appsettings.json).
// Start: dotnet run --project stubs/TimServer -- --urls http://127.0.0.1:5080
using System.IO.Compression;
using System.Security.Cryptography;
using System.Text;
using System.Text.Json.Nodes;

TimServer.Build(args).Run();

public static class TimServer
{
    public static WebApplication Build(string[] args)
    {
        var app = WebApplication.CreateBuilder(args).Build();
        var state = new ImState(app.Configuration.GetValue<int>("AppId"), app.Configuration["AppSecret"]);
        app.MapPost("/v4/{service}/{command}", async (string service, string command, HttpRequest request) =>
        {
            var input = (await JsonNode.ParseAsync(request.Body)).AsObject();
            JsonObject reply;
            lock (state)
                reply = state.Handle($"{service}/{command}", request.Query, input);
            return Results.Text(reply.ToJsonString(), "application/json");
        });
        return app;
    }
}

class Fail(int code, string info) : Exception(info)
{
    public int Code => code;
}

class ImState(int appId, string appSecret)
{
    const int FriendPageSize = 100;
    readonly Dictionary<string, Dictionary<string, string>> profiles = new();//已导入的账号及其资料
    readonly Dictionary<string, List<JsonObject>> friends = new();//账号的好友，每项为 To_Account 与 ValueItem
    readonly List<JsonObject> groups = new();//群组资料，MemberList 为群成员
    int groupCount;

    public JsonObject Handle(string command, IQueryCollection query, JsonObject input)
    {
        try
        {
            if (query["sdkappid"] != appId.ToString())
                throw new Fail(70016, "sdkappid does not match AppId");
            CheckSig(query["identifier"], query["usersig"]);
            // In this stub, the kick command only checks that UserID is imported and changes
            // nothing, while the real service also ends that account's login sessions.
            var reply = command switch
            {
                "im_open_login_svc/account_import" => Import(input),
                "im_open_login_svc/multiaccount_import" => new JsonObject
                {
                    ["FailAccounts"] = Nodes(Strings(input["Accounts"]).Where(id => !TryImport(id)).Select(id => JsonValue.Create(id)))
                },
                "im_open_login_svc/account_delete" => ResultItems(input["DeleteItem"], DeleteAccount),
                "im_open_login_svc/account_check" => ResultItems(input["CheckItem"], id =>
                    string.IsNullOrEmpty(id) ? Result(id, 2, "UserID is empty")
                    : profiles.ContainsKey(id) ? Result(id, 0, status: "Imported") : Result(id, 1, status: "NotImported")),
                "im_open_login_svc/kick" => Ok(Imported(input["UserID"])),
                "sns/friend_add" => AddFriends(input),
                "sns/friend_delete" => DeleteFriends(input),
                "sns/friend_get" => GetFriends(input),
                "group_open_http_svc/get_appid_group_list" => GetGroupList(input),
                "group_open_http_svc/create_group" => CreateGroup(input),
                "group_open_http_svc/modify_group_base_info" => ModifyGroup(input),
                "group_open_http_svc/add_group_member" => AddGroupMembers(input),
                "group_open_http_svc/delete_group_member" => DeleteGroupMembers(input),
                "group_open_http_svc/destroy_group" => Ok(groups.Remove(Group(input))),
                "profile/portrait_set" => SetPortrait(input),
                "profile/portrait_get" => GetPortrait(input),
                _ => throw new Fail(60020, $"command {command} is not served"),
            };
            reply["ActionStatus"] = "OK";
            reply["ErrorCode"] = 0;
            reply["ErrorInfo"] = "";
            return reply;
        }
        catch (Fail fail)
        {
            return new JsonObject { ["ActionStatus"] = "FAIL", ["ErrorCode"] = fail.Code, ["ErrorInfo"] = fail.Message };
        }
    }

    //UserSig：base64（'+' '/' '=' 写作 '*' '-' '_'）的 zlib 压缩 JSON，TLS.sig 为 AppSecret 对各字段的 HMAC-SHA256
    void CheckSig(string identifier, string usersig)
    {
        JsonNode sig;
        try
        {
            var zipped = Convert.FromBase64String(usersig.Replace('*', '+').Replace('-', '/').Replace('_', '='));
            using var zlib = new ZLibStream(new MemoryStream(zipped), CompressionMode.Decompress);
            sig = JsonNode.Parse(zlib);
        }
        catch (Exception)
        {
            throw new Fail(70001, "usersig cannot be decoded");
        }
        string content = $"TLS.identifier:{sig["TLS.identifier"]}\nTLS.sdkappid:{sig["TLS.sdkappid"]}\nTLS.time:{sig["TLS.time"]}\nTLS.expire:{sig["TLS.expire"]}\n";
        var hmac = HMACSHA256.HashData(Encoding.UTF8.GetBytes(appSecret), Encoding.UTF8.GetBytes(content));
        if ((string)sig["TLS.sig"] != Convert.ToBase64String(hmac))
            throw new Fail(70003, "usersig does not verify");
        if ((string)sig["TLS.identifier"] != identifier || (int)sig["TLS.sdkappid"] != appId)
            throw new Fail(70009, "usersig is not for this identifier and sdkappid");
        if ((long)sig["TLS.time"] + (long)sig["TLS.expire"] < DateTimeOffset.UtcNow.ToUnixTimeSeconds())
            throw new Fail(70001, "usersig has expired");
    }

    JsonObject Import(JsonObject input)
    {
        string id = (string)input["UserID"];
        if (!TryImport(id))
            throw new Fail(70402, "UserID is empty");
        foreach (var (field, tag) in new[] { ("Nick", "Tag_Profile_IM_Nick"), ("FaceUrl", "Tag_Profile_IM_Image") })
            if (input[field] != null)
                profiles[id][tag] = input[field].ToString();
        return new JsonObject();
    }

    bool TryImport(string id)
    {
        if (string.IsNullOrEmpty(id))
            return false;
        profiles.TryAdd(id, new Dictionary<string, string>());
        return true;
    }

    JsonObject DeleteAccount(string id)
    {
        if (!profiles.Remove(id))
            return Result(id, 1, "account is not imported");
        friends.Remove(id);
        return Result(id, 0);
    }

    string Imported(JsonNode account)
    {
        string id = (string)account;
        return id != null && profiles.ContainsKey(id) ? id : throw new Fail(70107, $"account {id} is not imported");
    }

    JsonObject AddFriends(JsonObject input)
    {
        string from = Imported(input["From_Account"]);
        foreach (var item in input["AddFriendItem"].AsArray())
        {
            string to = (string)item["To_Account"];
            if (!profiles.ContainsKey(to))
                continue;
            var tags = new[] { ("Remark", "Tag_SNS_IM_Remark"), ("GroupName", "Tag_SNS_IM_Group"), ("AddSource", "Tag_SNS_IM_AddSource"), ("AddWording", "Tag_SNS_IM_AddWording") }
                .Where(field => item[field.Item1] != null)
                .Select(field => new JsonObject { ["Tag"] = field.Item2, ["Value"] = item[field.Item1].DeepClone() });
            Befriend(from, to, Nodes(tags));
            if ((string)input["AddType"] == "Add_Type_Both")
                Befriend(to, from, new JsonArray());
        }
        // The real friend_add answers with a ResultItem for each To_Account, but this stub returns
        // no items and silently skips accounts that are not imported.
        return new JsonObject();
    }

    void Befriend(string account, string friend, JsonArray valueItem)
    {
        var list = Friends(account);
        if (!list.Any(item => (string)item["To_Account"] == friend))
            list.Add(new JsonObject { ["To_Account"] = friend, ["ValueItem"] = valueItem });
    }

    JsonObject DeleteFriends(JsonObject input)
    {
        string from = Imported(input["From_Account"]);
        foreach (var to in Strings(input["To_Account"]))
        {
            Friends(from).RemoveAll(item => (string)item["To_Account"] == to);
            if ((string)input["DeleteType"] == "Delete_Type_Both")
                Friends(to).RemoveAll(item => (string)item["To_Account"] == from);
        }
        return new JsonObject();
    }

    JsonObject GetFriends(JsonObject input)
    {
        var list = Friends(Imported(input["From_Account"]));
        int start = (int?)input["StartIndex"] ?? 0, next = start + FriendPageSize;
        return new JsonObject
        {
            ["UserDataItem"] = Nodes(list.Skip(start).Take(FriendPageSize).Select(item => item.DeepClone())),
            ["FriendNum"] = list.Count,
            ["CompleteFlag"] = next >= list.Count ? 1 : 0,
            ["NextStartIndex"] = next >= list.Count ? 0 : next,
        };
    }

    List<JsonObject> Friends(string account) =>
        friends.TryGetValue(account, out var list) ? list : friends[account] = new List<JsonObject>();

    JsonObject GetGroupList(JsonObject input)
    {
        string type = (string)input["GroupType"];
        var found = groups.Where(group => type == null || (string)group["Type"] == type).ToList();
        int limit = (int?)input["Limit"] ?? 10000, next = (int?)input["Next"] ?? 0;
        return new JsonObject
        {
            ["TotalCount"] = found.Count,
            ["GroupIdList"] = Nodes(found.Skip(next).Take(limit).Select(group => new JsonObject { ["GroupId"] = group["GroupId"].DeepClone() })),
            ["Next"] = next + limit < found.Count ? next + limit : 0,
        };
    }

    JsonObject CreateGroup(JsonObject input)
    {
        string owner = (string)input["Owner_Account"];
        if (owner != null)
            Imported(owner);
        string id = (string)input["GroupId"] ?? $"@TGS#{++groupCount}";
        if (groups.Any(group => (string)group["GroupId"] == id))
            throw new Fail(10021, $"group {id} is taken");
        var created = (JsonObject)input.DeepClone();
        created["GroupId"] = id;
        created["MemberList"] = new JsonArray();
        if (owner != null)
            Join(created, new JsonObject { ["Member_Account"] = owner, ["Role"] = "Owner" });
        foreach (var member in input["MemberList"]?.AsArray() ?? new JsonArray())
            Join(created, member);
        groups.Add(created);
        return new JsonObject { ["GroupId"] = id };
    }

    JsonObject ModifyGroup(JsonObject input)
    {
        var group = Group(input);
        foreach (var (field, value) in input)
            group[field] = value?.DeepClone();
        return new JsonObject();
    }

    JsonObject AddGroupMembers(JsonObject input)
    {
        var group = Group(input);
        return new JsonObject
        {
            ["MemberList"] = Nodes(input["MemberList"].AsArray().Select(member =>
                new JsonObject { ["Member_Account"] = member["Member_Account"].DeepClone(), ["Result"] = Join(group, member) })),
        };
    }

    JsonObject DeleteGroupMembers(JsonObject input)
    {
        var accounts = Strings(input["MemberToDel_Account"]);
        Group(input)["MemberList"].AsArray().RemoveAll(member => accounts.Contains((string)member["Member_Account"]));
        return new JsonObject();
    }

    //加入群组：1 已加入，2 已是群成员，0 账号未导入
    int Join(JsonObject group, JsonNode member)
    {
        string account = (string)member["Member_Account"];
        var members = group["MemberList"].AsArray();
        if (account == null || !profiles.ContainsKey(account))
            return 0;
        if (members.Any(m => (string)m["Member_Account"] == account))
            return 2;
        members.Add(member.DeepClone());
        return 1;
    }

    JsonObject Group(JsonObject input) =>
        groups.Find(group => (string)group["GroupId"] == (string)input["GroupId"])
        ?? throw new Fail(10010, $"group {input["GroupId"]} does not exist");

    JsonObject SetPortrait(JsonObject input)
    {
        var profile = profiles[Imported(input["From_Account"])];
        foreach (var item in input["ProfileItem"].AsArray())
            profile[(string)item["Tag"]] = item["Value"]?.ToString();
        return new JsonObject();
    }

    JsonObject GetPortrait(JsonObject input)
    {
        var tagList = Strings(input["TagList"]);
        return new JsonObject
        {
            ["UserProfileItem"] = Nodes(Strings(input["To_Account"]).Select(account => profiles.TryGetValue(account, out var profile)
                ? new JsonObject
                {
                    ["To_Account"] = account,
                    ["ProfileItem"] = Nodes(tagList.Select(tag => new JsonObject { ["Tag"] = tag, ["Value"] = profile.GetValueOrDefault(tag, "") })),
                    ["ResultCode"] = 0,
                    ["ResultInfo"] = "",
                }
                : new JsonObject { ["To_Account"] = account, ["ResultCode"] = 40003, ["ResultInfo"] = "account is not imported" })),
        };
    }

    //命令只需成功与否时的回包：参数为已完成的操作
    static JsonObject Ok(object done) => new JsonObject();

    static JsonObject Result(string id, int code, string info = "", string status = null) =>
        new JsonObject { ["UserID"] = id, ["ResultCode"] = code, ["ResultInfo"] = info, ["AccountStatus"] = status };

    static JsonObject ResultItems(JsonNode items, Func<string, JsonObject> result) =>
        new JsonObject { ["ResultItem"] = Nodes(items.AsArray().Select(item => result((string)item["UserID"]))) };

    static string[] Strings(JsonNode array) => array?.AsArray().Select(item => (string)item).ToArray() ?? [];

    static JsonArray Nodes(IEnumerable<JsonNode> nodes) => new JsonArray(nodes.ToArray());
}
