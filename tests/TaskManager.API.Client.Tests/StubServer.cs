using Bunit;
using Microsoft.AspNetCore.Hosting.Server;
using Microsoft.AspNetCore.Hosting.Server.Features;
using TaskManager.API.Client.Interfaces;
using TaskManager.API.Shared.DTO;
using TaskManager.API.Stub;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace TaskManager.API.Client.Tests
{
    /// <summary>
    /// The API stand-in, started in the test process on a free loopback port.
    /// </summary>
    public sealed class StubServer : IAsyncLifetime
    {
        private WebApplication app;
        public string Url { get; private set; }
        public Store Store => app.Services.GetRequiredService<Store>();

        public async Task InitializeAsync()
        {
            app = ApiStub.Create(new[] { "--urls", "http://127.0.0.1:0" });
            await app.StartAsync();
            Url = app.Services.GetRequiredService<IServer>().Features.Get<IServerAddressesFeature>().Addresses.First() + "/";
        }

        public async Task DisposeAsync() => await app.DisposeAsync();

        /// <summary>
        /// A bunit context holding the client's services as Program registers them, pointed at this server.
        /// </summary>
        public BunitContext NewContext()
        {
            // Pages wait on the stand-in over HTTP; a busy machine needs more than bunit's one-second default.
            BunitContext.DefaultWaitTimeout = TimeSpan.FromSeconds(10);
            var context = new BunitContext();
            context.JSInterop.Mode = JSRuntimeMode.Loose;
            Program.AddServices(context.Services, Url, Url + "hubs/tasks");
            return context;
        }

        /// <summary>
        /// A new context signed in as the login page does it: the token stored where the client reads it back.
        /// </summary>
        public async Task<BunitContext> SignedInContext(string email = Store.SeedEmail, string password = Store.SeedPassword)
        {
            var context = NewContext();
            await SignIn(context, email, password);
            return context;
        }

        public static async Task SignIn(BunitContext context, string email = Store.SeedEmail, string password = Store.SeedPassword)
        {
            await context.Services.GetRequiredService<IAuthenticationService>().Login(new LoginDTO { Email = email, Password = password });
            var token = (string)context.JSInterop.Invocations.Single(i => i.Identifier == "localStorage.setItem").Arguments[1];
            context.JSInterop.Setup<string>("localStorage.getItem", "authToken").SetResult(token);
        }

        /// <summary>
        /// The JS calls made so far, copied on the renderer's thread: a live page adds to bunit's list there, and a read
        /// from the test's thread meanwhile throws.
        /// </summary>
        public static JSRuntimeInvocation[] Invocations(BunitContext context) =>
            context.Renderer.Dispatcher.InvokeAsync(() => context.JSInterop.Invocations.ToArray()).GetAwaiter().GetResult();
    }
}
