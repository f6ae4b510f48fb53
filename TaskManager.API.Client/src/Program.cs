/*
 * Starts the Blazor WebAssembly client by building the default host, mounting App on the "#app"
 * element, registering services from the "ApiUrl" and "SignarHubUrl" settings, and running the
 * host. Every REST interface registered here is built over the one scoped HttpClient, so they all
 * share its base address.
 */
using Microsoft.AspNetCore.Components.Authorization;
using Microsoft.AspNetCore.Components.WebAssembly.Hosting;
using Microsoft.Extensions.DependencyInjection;
using Refit;
using System;
using System.Net.Http;
using System.Threading.Tasks;
using TaskManager.API.Client.AuthProviders;
using TaskManager.API.Client.Interfaces;
using TaskManager.API.Client.Services;
using TaskManager.API.Shared;
using TaskManager.API.Shared.Infrastructure;

namespace TaskManager.API.Client
{
    public class Program
    {
        public static async Task Main(string[] args)
        {
            var builder = WebAssemblyHostBuilder.CreateDefault(args);
            builder.RootComponents.Add<App>("#app");
            // If a setting is missing the value is null, and new Uri(null) throws only when an
            // HttpClient is first resolved, not here.
            AddServices(builder.Services, builder.Configuration["ApiUrl"], builder.Configuration["SignarHubUrl"]);
            await builder.Build().RunAsync();
        }

        public static void AddServices(IServiceCollection services, string apiUrl, string hubUrl)
        {
            // A static assignment, so it holds process-wide and is set before any scoped service
            // exists.
            DomainInfo.URL = apiUrl;
            services.AddScoped(sp => new HttpClient { BaseAddress = new Uri(apiUrl) });
            services.AddSingleton(new SignarHubConfiguration(hubUrl));

            services.AddScoped<EncryptionService>();
            services.AddScoped<LocalStorageService>();
            services.AddScoped<NavigationService>();
            services.AddScoped<LoadingService>();
            services.AddScoped<AlertService>();
            services.AddScoped<VersionReportPDFService>();
            services.AddScoped<IJSInteropService, JSInteropService>();
            services.AddScoped<IExcelService, ExcelService>();
            services.AddScoped<ITaskExcelService, TaskExcelService>();

            services.AddAuthorizationCore();
            services.AddScoped<AuthStateProvider>();
            // Resolving through AuthStateProvider makes both registrations return one instance per
            // scope, so updates made on the concrete type reach the authorization components.
            services.AddScoped<AuthenticationStateProvider>(sp => sp.GetRequiredService<AuthStateProvider>());
            services.AddScoped<IAuthenticationService, AuthenticationService>();

            // RestService.For relies on each interface's factory, registered by the module
            // initializer before this lambda runs.
            services.AddScoped(sp => RestService.For<ITaskRest>(sp.GetRequiredService<HttpClient>()));
            services.AddScoped(sp => RestService.For<IFilterRest>(sp.GetRequiredService<HttpClient>()));
            services.AddScoped(sp => RestService.For<IProjectRest>(sp.GetRequiredService<HttpClient>()));
            services.AddScoped(sp => RestService.For<IFileRest>(sp.GetRequiredService<HttpClient>()));
            services.AddScoped(sp => RestService.For<IGoogleRest>(sp.GetRequiredService<HttpClient>()));
            services.AddScoped(sp => RestService.For<IModuleDocumentRest>(sp.GetRequiredService<HttpClient>()));
            services.AddScoped(sp => RestService.For<IUserRest>(sp.GetRequiredService<HttpClient>()));
            services.AddScoped(sp => RestService.For<IVersionREST>(sp.GetRequiredService<HttpClient>()));
        }
    }
}
