// Stand-in of the task manager API server's account routes: signing up from an invitation, forgotten and reset
// passwords (the reset mail is printed, not sent), and the header's menu.
using TaskManager.API.Shared.DTO;
using TaskManager.API.Shared.Entities;
using TaskManager.API.Shared.Models;

namespace TaskManager.API.Stub
{
    public partial class ApiStub
    {
        static void MapAccount(WebApplication app)
        {
            // Called by the invitation page before the user has signed in, at the host root.
            app.MapGet("/GetEmailForToken/{token}", (string token, Store store) =>
            {
                lock (store.Lock)
                {
                    var user = store.Users.FirstOrDefault(u => u.InviteToken == token);
                    // No invitation with this token: an invitation without an email.
                    return user == null ? new SendInviteDTO()
                        : new SendInviteDTO { Email = user.Email, Name = user.Name, Surname = user.Surname, OrganizationId = user.CustomerId, TempPass = user.TempPass };
                }
            });
            app.MapGet("/GetUserFromInviteToken/{token}", (string token, Store store) =>
            {
                lock (store.Lock)
                {
                    var user = store.Users.FirstOrDefault(u => u.InviteToken == token);
                    return Results.Json(user == null ? null : new User { Id = user.Id, UserName = user.Email, Email = user.Email, Name = user.Name, Surname = user.Surname, CustomerId = user.CustomerId });
                }
            });
            // Answers an IdentityResult, or the list of errors.
            app.MapGet("/ChangePassword/{userId:int}/{tempPass}/{password}", (int userId, string tempPass, string password, Store store) =>
            {
                lock (store.Lock)
                {
                    var user = store.Users.FirstOrDefault(u => u.Id == userId);
                    if (user == null || user.TempPass != tempPass)
                        return Results.Json(new[] { "Incorrect password." }, statusCode: StatusCodes.Status400BadRequest);
                    user.Password = password;
                    user.InviteToken = null;
                    user.TempPass = null;
                    return Results.Json(new { succeeded = true });
                }
            });

            var resetLinkBase = (app.Configuration["ClientOrigins"] ?? "http://127.0.0.1:5080").Split(',')[0] + "/Identity/ResetPassword/";
            app.MapPost("/api/Users/ForgotPassword", (ForgotPasswordViewModel model, Store store) =>
            {
                lock (store.Lock)
                {
                    var user = store.Users.FirstOrDefault(u => string.Equals(u.Email, model.Email, StringComparison.OrdinalIgnoreCase));
                    if (user != null)
                    {
                        store.ResetTokens[user.Id] = Guid.NewGuid().ToString("N");
                        Console.WriteLine($"Reset password mail to {user.Email}: {resetLinkBase}{user.Id}/{store.ResetTokens[user.Id]}");
                    }
                }
                return Results.Ok();
            }).AllowAnonymous();
            app.MapGet("/api/Users/GetUserDetailed/{userId:int}", (int userId, Store store) =>
            {
                lock (store.Lock)
                {
                    var user = store.Users.FirstOrDefault(u => u.Id == userId);
                    return user == null ? Results.NotFound()
                        : Results.Json(ToUserDetailed(user));
                }
            }).AllowAnonymous();
            app.MapPost("/api/Users/ResetPassword", (ResetPasswordViewModel model, Store store) =>
            {
                lock (store.Lock)
                {
                    var user = store.Users.FirstOrDefault(u => string.Equals(u.Email, model.Email, StringComparison.OrdinalIgnoreCase));
                    if (user == null || !store.ResetTokens.TryGetValue(user.Id, out var token) || token != model.MailLink)
                        return Results.BadRequest("The reset link is invalid or has been used.");
                    user.Password = model.Password;
                    store.ResetTokens.Remove(user.Id);
                    return Results.Ok();
                }
            }).AllowAnonymous();

            app.MapGet("/api/Filters/Shared/GetMenuItems", (HttpContext context, Store store) =>
            {
                lock (store.Lock)
                {
                    var user = store.Users.First(u => u.Id == CurrentUserId(context));
                    return new MenuItemsModel
                    {
                        UserId = user.Id, UserName = user.Email, ShowSetting = store.AdministersAny(user.Id), ShowReports = user.IsGlobalAdmin, ShowVersionReports = true,
                        IsGuestReporter = false, WaitListCount = store.AwaitedReplies(user.Id)
                    };
                }
            });
        }
    }
}
