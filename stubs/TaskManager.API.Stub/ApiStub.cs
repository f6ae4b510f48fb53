// Stand-in of the task manager's REST API server: the routes that the client calls, over the in-memory Store.
using System.Collections.Concurrent;
using System.Security.Cryptography;
using System.Text;
using System.Text.Json;
using Microsoft.AspNetCore.Authorization;
using TaskManager.API.Shared.DTO;
using TaskManager.API.Shared.DTO.ApiModels;
using TaskManager.API.Shared.Entities;

namespace TaskManager.API.Stub
{
    public partial class ApiStub
    {
        public static void Main(string[] args)
        {
            Create(args).Run();
        }

        public static WebApplication Create(string[] args)
        {
            var builder = WebApplication.CreateBuilder(args);
            var origins = (builder.Configuration["ClientOrigins"] ?? "http://127.0.0.1:5080,http://localhost:5080").Split(',');
            builder.Services.AddCors(o => o.AddDefaultPolicy(p => p.WithOrigins(origins).AllowAnyHeader().AllowAnyMethod().AllowCredentials()));
            builder.Services.AddSingleton(Store.Seed());
            builder.Services.AddSingleton<Tokens>();
            builder.Services.AddSignalR();

            var app = builder.Build();
            app.UseCors();
            app.Use(async (context, next) =>
            {
                var path = context.Request.Path.Value ?? "";
                if (path.StartsWith("/api/", StringComparison.OrdinalIgnoreCase) && !path.StartsWith("/api/auth/", StringComparison.OrdinalIgnoreCase)
                    && !HttpMethods.IsOptions(context.Request.Method) && context.GetEndpoint()?.Metadata.GetMetadata<IAllowAnonymous>() == null)
                {
                    var user = context.RequestServices.GetRequiredService<Tokens>().UserOf(context.Request.Headers.Authorization.ToString());
                    if (user == null)
                    {
                        context.Response.StatusCode = StatusCodes.Status401Unauthorized;
                        return;
                    }
                    context.Items["userId"] = user.Value;
                }
                await next();
            });

            MapAuth(app);
            MapUsers(app);
            MapTasks(app);
            MapAccount(app);
            MapSettings(app);
            MapActivities(app);
            MapReports(app);
            MapIssues(app);
            MapAgile(app);
            MapTask(app);
            return app;
        }

        static int CurrentUserId(HttpContext context) => (int)context.Items["userId"];

        // A 400 whose message the pages show (the title) and log (the detail).
        static IResult Refusal(string message) => Results.Problem(title: message, detail: message, statusCode: StatusCodes.Status400BadRequest);

        static void MapAuth(WebApplication app)
        {
            app.MapPost("/api/auth/login", (LoginDTO login, Store store, Tokens tokens) =>
            {
                var user = store.Users.FirstOrDefault(u => string.Equals(u.Email, login.Email, StringComparison.OrdinalIgnoreCase));
                if (user == null || user.Password != login.Password)
                    return Results.Json(new LoginResultDTO { Successful = false, Error = "Invalid email or password." }, statusCode: StatusCodes.Status401Unauthorized);
                return Results.Json(new LoginResultDTO { Successful = true, Token = tokens.Issue(user) });
            });
        }

        static void MapUsers(WebApplication app)
        {
            app.MapGet("/api/Users/GetUser", (string username, Store store) =>
            {
                var user = store.Users.FirstOrDefault(u => string.Equals(u.Email, username, StringComparison.OrdinalIgnoreCase));
                return user == null ? Results.NotFound() : Results.Json(ToUserDTO(user));
            });
            app.MapGet("/api/Users/GetMenuItems", (HttpContext context, Store store) =>
            {
                var user = store.Users.First(u => u.Id == CurrentUserId(context));
                return new MenuItemsDTO { ShowSetting = store.AdministersAny(user.Id), ShowReports = user.IsGlobalAdmin, ShowVersionReports = true, IsGuestReporter = false };
            });
        }

        static void MapTasks(WebApplication app)
        {
            app.MapGet("/api/Tasks/GetWaitReplyTaskCount", (int userId, Store store) =>
            {
                lock (store.Lock)
                    return store.AwaitedReplies(userId);
            });
        }

        static UserDTO ToUserDTO(StubUser user) => new UserDTO
        {
            Id = user.Id,
            UserName = user.Email,
            Email = user.Email,
            Name = user.Name,
            Surname = user.Surname,
            IsGlobalAdmin = user.IsGlobalAdmin
        };
    }

    /// <summary>
    /// Issues signed JWTs at login and knows which user each issued token belongs to.
    /// </summary>
    public class Tokens
    {
        private readonly byte[] key = RandomNumberGenerator.GetBytes(32);
        private readonly ConcurrentDictionary<string, int> issued = new();

        public string Issue(StubUser user)
        {
            var header = Base64Url(JsonSerializer.SerializeToUtf8Bytes(new Dictionary<string, object> { ["alg"] = "HS256", ["typ"] = "JWT" }));
            var payload = Base64Url(JsonSerializer.SerializeToUtf8Bytes(new Dictionary<string, object>
            {
                ["http://schemas.xmlsoap.org/ws/2005/05/identity/claims/name"] = user.Email,
                ["http://schemas.xmlsoap.org/ws/2005/05/identity/claims/nameidentifier"] = user.Id.ToString(),
                ["exp"] = DateTimeOffset.UtcNow.AddDays(1).ToUnixTimeSeconds()
            }));
            var signature = Base64Url(HMACSHA256.HashData(key, Encoding.ASCII.GetBytes(header + "." + payload)));
            var token = header + "." + payload + "." + signature;
            issued[token] = user.Id;
            return token;
        }

        public int? UserOf(string authorization)
        {
            var parts = authorization.Split(' ', 2);
            if (parts.Length != 2 || !parts[0].Equals("bearer", StringComparison.OrdinalIgnoreCase))
                return null;
            return issued.TryGetValue(parts[1].Trim(), out var userId) ? userId : null;
        }

        private static string Base64Url(byte[] bytes) => Convert.ToBase64String(bytes).TrimEnd('=').Replace('+', '-').Replace('/', '_');
    }
}
