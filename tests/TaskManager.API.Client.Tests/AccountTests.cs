/*
 * Drives the account pages in bUnit against the shared StubServer fixture: registering from an
 * invitation, asking for a reset mail and resetting the password. The tests read and change the
 * fixture's Store directly. Each test first adds its own user with a distinct email and invite
 * token, so tests sharing the fixture's users don't meet, then renders a page in a context from
 * server.NewContext and works it through its DOM. Outcomes are checked in four places: what the
 * page shows, the user's fields in the Store, the JS calls recorded by StubServer.Invocations, and
 * a real Login with the new password.
 */
using Bunit;
using Microsoft.AspNetCore.Components;
using TaskManager.API.Client.Interfaces;
using TaskManager.API.Client.Pages.Account;
using TaskManager.API.Shared.DTO;
using TaskManager.API.Stub;

namespace TaskManager.API.Client.Tests
{
    public class AccountTests : IClassFixture<StubServer>
    {
        private readonly StubServer server;

        public AccountTests(StubServer server) => this.server = server;

        private Store Store => server.Store;

        /// <summary>
        /// Adds a user straight into the Store. With an invite token the user gets the temporary
        /// password Temp1! and no password unless one is given; without a token TempPass stays
        /// null.
        /// </summary>
        private StubUser AddUser(string email, string password = null, string inviteToken = null)
        {
            var user = new StubUser { Email = email, Password = password, Name = "Test", Surname = "User", InviteToken = inviteToken, TempPass = inviteToken == null ? null : "Temp1!" };
            // Picking the id and adding run together under Store.Lock, so two adds cannot take the
            // same id; the id is one above the highest, e.g. 4 when the largest is 3.
            lock (Store.Lock)
            {
                user.Id = Store.Users.Max(u => u.Id) + 1;
                Store.Users.Add(user);
            }
            return user;
        }

        // Filled and sent in one go on the renderer's thread: each change re-renders the form, which retires
        // the inputs found before it ran.
        private static void Register(IRenderedComponent<Register> page, string password) => page.InvokeAsync(() =>
        {
            // Both password fields get the same text, so the form's match check passes and the
            // submit reaches the server; GetResult blocks until all three steps have run.
            page.FindAll("input[type=password]")[0].Change(password);
            page.FindAll("input[type=password]")[1].Change(password);
            page.Find("form").Submit();
        }).GetAwaiter().GetResult();

        [Fact]
        public async Task InvitedUserSetsAPasswordAndIsSignedIn()
        {
            var user = AddUser("invitee1@example.com", inviteToken: "invite-1");
            using var context = server.NewContext();
            var navigation = context.Services.GetRequiredService<NavigationManager>();
            // Starting from the invitation's address makes the later check that the URI equals
            // BaseUri prove that the page navigated.
            navigation.NavigateTo("/Account/Register/invite-1");
            var page = context.Render<Register>(p => p.Add(r => r.Token, "invite-1"));

            // The heading names the invitee only after the page has loaded the invitation by its
            // token.
            page.WaitForAssertion(() => Assert.Contains("Create new password for invitee1@example.com", page.Find("h4").TextContent));
            Register(page, "Welcome#1");

            page.WaitForAssertion(() => Assert.Equal(navigation.BaseUri, navigation.Uri));
            // Registering stored the chosen password and cleared the invite token, so the token no
            // longer matches the user.
            Assert.Equal("Welcome#1", user.Password);
            Assert.Null(user.InviteToken);
            // Signing in shows as the page storing authToken in localStorage through JS interop.
            Assert.Contains(StubServer.Invocations(context), i => i.Identifier == "localStorage.setItem" && (string)i.Arguments[0] == "authToken");
            Assert.True((await context.Services.GetRequiredService<IAuthenticationService>().Login(new LoginDTO { Email = user.Email, Password = "Welcome#1" })).Successful);
        }

        [Fact]
        public void UnknownTokenOrWrongTemporaryPasswordShowsThePagesError()
        {
            using var context = server.NewContext();
            var unknown = context.Render<Register>(p => p.Add(r => r.Token, "no-such-invite"));
            // A token no user holds gets this h1 message instead of the form.
            unknown.WaitForAssertion(() => Assert.Contains("The invitation is invalid or you have already registered", unknown.Find("h1").TextContent));

            var user = AddUser("invitee2@example.com", inviteToken: "invite-2");
            var page = context.Render<Register>(p => p.Add(r => r.Token, "invite-2"));
            // Waiting for the h4 means the form has loaded, holding the temporary password of that
            // moment.
            page.WaitForAssertion(() => page.Find("h4"));
            // The invitation was sent again with a new temporary password after this page was opened.
            user.TempPass = "Newer1!";
            Register(page, "Welcome1!");

            // The refused submit leaves the password unset and stores no token in localStorage.
            page.WaitForAssertion(() => Assert.Contains("New password Error: Incorrect password.", page.Find("ul.danger").TextContent));
            Assert.Null(user.Password);
            Assert.DoesNotContain(StubServer.Invocations(context), i => i.Identifier == "localStorage.setItem");
        }

        [Fact]
        public async Task ForgottenPasswordIsResetFromTheMailedLink()
        {
            var user = AddUser("forgetful@example.com", "Old1!");
            using var context = server.NewContext();
            var forgot = context.Render<ForgotPassword>();
            forgot.WaitForElement("#email");
            // The email is entered and the form sent in one call on the renderer's thread.
            await forgot.InvokeAsync(() => { forgot.Find("#email").Change(user.Email); forgot.Find("form").Submit(); });
            forgot.WaitForAssertion(() => Assert.Contains("Please check your email", forgot.Find(".alert-info").TextContent));
            string token;
            // The token a reset mail would carry is read from Store.ResetTokens by user id, under
            // Store.Lock as AddUser writes.
            lock (Store.Lock)
                token = Store.ResetTokens[user.Id];

            var reset = context.Render<ResetPassword>(p => p.Add(r => r.UserId, user.Id).Add(r => r.MailLink, token));
            // The email field is filled with the address of the user named by UserId.
            reset.WaitForAssertion(() => Assert.Equal(user.Email, reset.Find("#email").GetAttribute("value")));
            await reset.InvokeAsync(() =>
            {
                reset.Find("#password").Change("New1!");
                reset.Find("#confirm").Change("New1!");
                reset.Find("form").Submit();
            });

            reset.WaitForAssertion(() => Assert.Contains("Your password has been reset.", reset.Find(".alert-info").TextContent));
            Assert.True((await context.Services.GetRequiredService<IAuthenticationService>().Login(new LoginDTO { Email = user.Email, Password = "New1!" })).Successful);
        }

        [Fact]
        public async Task ResetRefusesMismatchedPasswordsAndAnUnknownLink()
        {
            var user = AddUser("mismatch@example.com", "Old1!");
            using var context = server.NewContext();
            var reset = context.Render<ResetPassword>(p => p.Add(r => r.UserId, user.Id).Add(r => r.MailLink, "never-mailed"));
            reset.WaitForElement("#password");
            await reset.InvokeAsync(() =>
            {
                reset.Find("#password").Change("New1!");
                reset.Find("#confirm").Change("Other1!");
                reset.Find("form").Submit();
            });
            // Asserted with no wait: the mismatch message appears within the submit call itself.
            Assert.Contains("The password and confirmation password do not match.", reset.Find(".validation-message").TextContent);

            await reset.InvokeAsync(() => { reset.Find("#confirm").Change("New1!"); reset.Find("form").Submit(); });
            // With matching passwords the form is sent, and the unknown link's 400 answer is shown
            // as a validation message; the old password is unchanged.
            reset.WaitForAssertion(() => Assert.Contains("400 (Bad Request)", reset.Find(".validation-message").TextContent));
            Assert.Equal("Old1!", user.Password);
        }
    }
}
