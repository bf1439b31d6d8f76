/*
 * Registers the SDK types for dependency injection, all as scoped services. TimServerApi depends
 * on the four area APIs and ITimServerOptionsFun, and the area APIs depend on IRestClientProvider,
 * so every one of these registrations is needed for TimServerApi to resolve.
 */
using Microsoft.Extensions.DependencyInjection;

using TimServerSDK.Core;
using TimServerSDK.Accounts;
using TimServerSDK.Portraits;
using TimServerSDK.Friends;
using TimServerSDK.Groups;

namespace TimServerSDK
{
    public static class Extentions
    {
        public static IServiceCollection AddTimServerSDK(this IServiceCollection services)
        {
            services.AddScoped<IRestClientProvider, RestSharpRestClientProvider>();

            services.AddScoped<ITimServerApi, TimServerApi>();
            services.AddScoped<ITimServerOptionsFun, TimServerOptionsFun>();
            services.AddScoped<IAccountTimServerApi, AccountTimServerApi>();
            services.AddScoped<IGroupTimServerApi, GroupTimServerApi>();
            services.AddScoped<IFriendTimServerApi, FriendTimServerApi>();
            services.AddScoped<IPortraitTimServerApi, PortraitTimServerApi>();

            return services;
        }
    }
}
