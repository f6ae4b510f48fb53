/*
 * Hands the committed client classes to Refit. Refit looks generated clients up by a name that
 * carries the assembly name, which these classes don't have, so each one is registered as the
 * factory of its interface before the first RestService.For runs.
 */
namespace Refit.Implementation
{
    using global::System.Runtime.CompilerServices;
    using global::Refit;
    using global::TaskManager.API.Client.Interfaces;

    static partial class Generated
    {
        [ModuleInitializer]
        internal static void RegisterClients()
        {
            RestService.RegisterGeneratedFactory<ITaskRest>((client, requestBuilder) => new TaskManagerAPIClientInterfacesITaskRest(client, requestBuilder));
            RestService.RegisterGeneratedFactory<IFilterRest>((client, requestBuilder) => new TaskManagerAPIClientInterfacesIFilterRest(client, requestBuilder));
            RestService.RegisterGeneratedFactory<IProjectRest>((client, requestBuilder) => new TaskManagerAPIClientInterfacesIProjectRest(client, requestBuilder));
            RestService.RegisterGeneratedFactory<IFileRest>((client, requestBuilder) => new TaskManagerAPIClientInterfacesIFileRest(client, requestBuilder));
            RestService.RegisterGeneratedFactory<IGoogleRest>((client, requestBuilder) => new TaskManagerAPIClientInterfacesIGoogleRest(client, requestBuilder));
            RestService.RegisterGeneratedFactory<IModuleDocumentRest>((client, requestBuilder) => new TaskManagerAPIClientInterfacesIModuleDocumentRest(client, requestBuilder));
            RestService.RegisterGeneratedFactory<IUserRest>((client, requestBuilder) => new TaskManagerAPIClientInterfacesIUserRest(client, requestBuilder));
            RestService.RegisterGeneratedFactory<IVersionREST>((client, requestBuilder) => new TaskManagerAPIClientInterfacesIVersionREST(client, requestBuilder));
        }
    }
}
