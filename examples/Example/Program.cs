// 示例：dotnet run --project examples/Example -- {Url} {AppId} {AppSecret} {Identifier}
// 未给出的参数取环境变量 TIM_URL、TIM_APPID、TIM_APPSECRET、TIM_IDENTIFIER。
using Microsoft.Extensions.DependencyInjection;
using TimServerSDK;
using TimServerSDK.Core;
using TimServerSDK.Core.Enums;
using TimServerSDK.Groups.Dtos;

// Positional arguments come before environment variables: Setting(1, "TIM_APPID") returns args[1]
// when at least two arguments are given, otherwise the variable's value, or null if it is unset.
string Setting(int index, string variable) => args.Length > index ? args[index] : Environment.GetEnvironmentVariable(variable);

var services = new ServiceCollection();
services.AddTimServerSDK();
services.Configure<TimServerOptions>(options =>
{
    options.Url = Setting(0, "TIM_URL");
    // int.Parse throws when the AppId is neither passed nor set in the environment, or is not a
    // whole number.
    options.AppId = int.Parse(Setting(1, "TIM_APPID"));
    options.AppSecret = Setting(2, "TIM_APPSECRET");
    options.Identifier = Setting(3, "TIM_IDENTIFIER");
});
var tim = services.BuildServiceProvider().GetRequiredService<ITimServerApi>();

// Each step prints its name, the result's ActionStatus and ErrorInfo, then any extra data the step
// passes.
void Print(string job, TimServerResult result, string data = "") =>
    Console.WriteLine($"{job}: {result.ActionStatus} {result.ErrorInfo} {data}");

Print("import user1", await tim.AccountApi.ImportAsync("user1", "User One"));
Print("import user2", await tim.AccountApi.ImportAsync("user2", "User Two"));

Print("set user1's profile", await tim.PortraitApi.SetAsync("user1", nick: "Uno", faceUrl: "https://example.com/uno.png"));
var profile = await tim.PortraitApi.GetAsync(["user1"], ["Tag_Profile_IM_Nick", "Tag_Profile_IM_Image"]);
// Only user1 was asked for, so the first UserProfileItem is its profile, and each of its
// ProfileItem entries prints as Tag=Value.
Print("read user1's profile", profile, string.Join(", ", profile.UserProfileItem[0].ProfileItem.Select(item => $"{item.Tag}={item.Value}")));

// user1 becomes the owner and user2 is listed as the one extra member.
var group = await tim.GroupApi.CreateAsync(TimServerGroupTypeEnum.Public, "Example group", "user1",
    memberList: [new CreateGroupInputDto.Memberlist { Member_Account = "user2" }]);
Print("create a group of user1 and user2", group, $"GroupId={group.GroupId}");

var groups = await tim.GroupApi.GetListAsync();
// GroupIdList holds objects, so only their GroupId values are joined for printing.
Print("list groups", groups, $"TotalCount={groups.TotalCount} GroupIdList={string.Join(", ", groups.GroupIdList.Select(item => item.GroupId))}");
