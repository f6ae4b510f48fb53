// Stand-in of the task manager API server's database: the account data (password reset tokens, an invited user).
namespace TaskManager.API.Stub
{
    public partial class Store
    {
        public const string InvitedEmail = "invited@example.com";
        public const string InviteToken = "welcome-invite";

        // The reset token mailed to each user who asked for one, by user id.
        public Dictionary<int, string> ResetTokens { get; } = new();

        static void SeedAccount(Store store)
        {
            store.Users.Add(new StubUser { Id = store.Users.Max(u => u.Id) + 1, Email = InvitedEmail, Name = "Ivy", Surname = "Invited", InviteToken = InviteToken, TempPass = "Temp123!" });
        }
    }
}
