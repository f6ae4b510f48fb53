/*
 * Implements IFilterRest by forwarding each call to Refit's request builder, which turns it into
 * an HTTP request for the filter service and yields the deserialized result. Every method follows
 * the same two steps. First it packs its parameters into an object array in declaration order.
 * Then it asks requestBuilder for the function bound to the interface method identified by name
 * and parameter types, and invokes that function with the shared Client and the array. The methods
 * share requestBuilder and Client, and those must be usable before any call. Because the interface
 * is implemented explicitly, callers reach these methods only through an IFilterRest reference.
 */
namespace Refit.Implementation
{
    using global::System;
    using global::System.Diagnostics;
    using global::System.Diagnostics.CodeAnalysis;
    using global::System.Net.Http;
    using global::System.Threading.Tasks;
    using global::Refit;
    using global::TaskManager.API.ClientRefitInternalGenerated;

    static partial class Generated
    {
        partial class TaskManagerAPIClientInterfacesIFilterRest : global::TaskManager.API.Client.Interfaces.IFilterRest
        {
            /// <inheritdoc />
            Task<global::System.Collections.Generic.List<global::TaskManager.API.Shared.Filters.Preset>> global::TaskManager.API.Client.Interfaces.IFilterRest.GetReportsPresets()
            {
                // The method has no parameters, so the array is empty. It is still passed because
                // the bound function always takes an argument array whose length matches the
                // interface method's parameter list.
                var arguments = new object[] { };

                // The name string and the empty Type array together pick the interface method
                // whose Refit attributes describe the request. The bound function returns object,
                // so this cast must match the interface's declared return type, or it throws
                // InvalidCastException.
                return (Task<global::System.Collections.Generic.List<global::TaskManager.API.Shared.Filters.Preset>>) requestBuilder.BuildRestResultFuncForMethod(
                    "GetReportsPresets",
                    new Type[] {  }
                )(Client, arguments);
            }

            /// <inheritdoc />
            Task<global::System.Collections.Generic.List<global::TaskManager.API.Shared.Filters.Preset>> global::TaskManager.API.Client.Interfaces.IFilterRest.GetWaitListPresets()
            {
                // A new empty array is created on each call rather than shared, so one call can't
                // alter the arguments of another.
                var arguments = new object[] { };

                // The task is returned without being awaited. Failures in the HTTP exchange or in
                // reading the preset list therefore surface when the caller awaits it, not inside
                // this method.
                return (Task<global::System.Collections.Generic.List<global::TaskManager.API.Shared.Filters.Preset>>) requestBuilder.BuildRestResultFuncForMethod(
                    "GetWaitListPresets",
                    new Type[] {  }
                )(Client, arguments);
            }

            /// <inheritdoc />
            Task<global::TaskManager.API.Shared.Filters.Preset> global::TaskManager.API.Client.Interfaces.IFilterRest.SaveWaitListPreset(global::TaskManager.API.Shared.Filters.Preset preset)
            {
                // The preset sits in slot 0 because it is the only parameter. Its position here
                // must line up with the position of its type in the Type array passed next.
                var arguments = new object[] { preset };

                // The lookup uses "SaveWaitListPreset" plus typeof(Preset). If the interface
                // gained another method of this name, the Type array is what would tell the two
                // apart. The result is cast to Task<Preset>, the single preset the service sends
                // back.
                return (Task<global::TaskManager.API.Shared.Filters.Preset>) requestBuilder.BuildRestResultFuncForMethod(
                    "SaveWaitListPreset",
                    new Type[] { typeof(global::TaskManager.API.Shared.Filters.Preset) }
                )(Client, arguments);
            }

            /// <inheritdoc />
            Task<global::System.Collections.Generic.List<global::TaskManager.API.Shared.Filters.Preset>> global::TaskManager.API.Client.Interfaces.IFilterRest.GetVersionReportsPresets()
            {
                // Same empty-argument shape as the other preset loaders. Only the name string
                // differs, and that string alone selects the version-reports endpoint.
                var arguments = new object[] { };

                // The name is a plain string, so renaming the interface method without changing it
                // here still compiles. The mismatch only shows up at run time, when the lookup
                // fails.
                return (Task<global::System.Collections.Generic.List<global::TaskManager.API.Shared.Filters.Preset>>) requestBuilder.BuildRestResultFuncForMethod(
                    "GetVersionReportsPresets",
                    new Type[] {  }
                )(Client, arguments);
            }

            /// <inheritdoc />
            Task<global::TaskManager.API.Shared.Filters.Preset> global::TaskManager.API.Client.Interfaces.IFilterRest.SaveVersionReportsPreset(global::TaskManager.API.Shared.Filters.Preset preset)
            {
                // Example: SaveVersionReportsPreset(p) builds arguments {p} and types
                // {typeof(Preset)}, and the bound function then receives (Client, {p}).
                var arguments = new object[] { preset };

                // Like SaveWaitListPreset, this returns the preset produced by the service rather
                // than the instance passed in. Callers that want the stored state should use the
                // returned value.
                return (Task<global::TaskManager.API.Shared.Filters.Preset>) requestBuilder.BuildRestResultFuncForMethod(
                    "SaveVersionReportsPreset",
                    new Type[] { typeof(global::TaskManager.API.Shared.Filters.Preset) }
                )(Client, arguments);
            }

            /// <inheritdoc />
            Task<global::System.Collections.Generic.List<global::TaskManager.API.Shared.Entities.IdNameDTO>> global::TaskManager.API.Client.Interfaces.IFilterRest.GetAgileModules(global::TaskManager.API.Shared.DTO.IDS projects)
            {
                // The projects value is forwarded exactly as given. Nothing here checks it for
                // null or emptiness, so whatever the IDS holds reaches the request builder
                // unchanged.
                var arguments = new object[] { projects };

                // The single Type entry, typeof(IDS), must keep pace with the interface signature.
                // If a second parameter were added there, both this array and the argument array
                // above would need a matching second entry in the same order.
                return (Task<global::System.Collections.Generic.List<global::TaskManager.API.Shared.Entities.IdNameDTO>>) requestBuilder.BuildRestResultFuncForMethod(
                    "GetAgileModules",
                    new Type[] { typeof(global::TaskManager.API.Shared.DTO.IDS) }
                )(Client, arguments);
            }

            /// <inheritdoc />
            Task<global::System.Collections.Generic.List<global::TaskManager.API.Shared.Entities.IdNameDTO>> global::TaskManager.API.Client.Interfaces.IFilterRest.GetAgileSubsystems(global::TaskManager.API.Shared.DTO.IDS projects)
            {
                // The one-element array mirrors the single IDS parameter. All project-scoped
                // lookups in this class use this exact shape.
                var arguments = new object[] { projects };

                // Only the name string separates this call from the other agile lookups. Copying a
                // method and forgetting to change the string would silently send the request to
                // the wrong endpoint.
                return (Task<global::System.Collections.Generic.List<global::TaskManager.API.Shared.Entities.IdNameDTO>>) requestBuilder.BuildRestResultFuncForMethod(
                    "GetAgileSubsystems",
                    new Type[] { typeof(global::TaskManager.API.Shared.DTO.IDS) }
                )(Client, arguments);
            }

            /// <inheritdoc />
            Task<global::System.Collections.Generic.List<global::TaskManager.API.Shared.Entities.IdNameDTO>> global::TaskManager.API.Client.Interfaces.IFilterRest.GetAgileDepartments(global::TaskManager.API.Shared.DTO.IDS projects)
            {
                // Example: GetAgileDepartments(ids) yields arguments {ids}. That array is the
                // second value handed to the bound function, after Client.
                var arguments = new object[] { projects };

                // The bound function is requested anew on every call. Nothing is kept in this
                // method between calls; any reuse happens inside requestBuilder.
                return (Task<global::System.Collections.Generic.List<global::TaskManager.API.Shared.Entities.IdNameDTO>>) requestBuilder.BuildRestResultFuncForMethod(
                    "GetAgileDepartments",
                    new Type[] { typeof(global::TaskManager.API.Shared.DTO.IDS) }
                )(Client, arguments);
            }

            /// <inheritdoc />
            Task<global::System.Collections.Generic.List<global::TaskManager.API.Shared.Entities.IdNameDTO>> global::TaskManager.API.Client.Interfaces.IFilterRest.GetAgileFixers(global::TaskManager.API.Shared.DTO.IDS projects)
            {
                // As with the other agile lookups, the IDS passed in is the only input. The
                // service decides what the returned IdNameDTO list contains.
                var arguments = new object[] { projects };

                // The cast to Task<List<IdNameDTO>> must match the interface's declared return
                // type for GetAgileFixers.
                return (Task<global::System.Collections.Generic.List<global::TaskManager.API.Shared.Entities.IdNameDTO>>) requestBuilder.BuildRestResultFuncForMethod(
                    "GetAgileFixers",
                    new Type[] { typeof(global::TaskManager.API.Shared.DTO.IDS) }
                )(Client, arguments);
            }

            /// <inheritdoc />
            Task<global::System.Collections.Generic.List<global::TaskManager.API.Shared.Entities.IdNameDTO>> global::TaskManager.API.Client.Interfaces.IFilterRest.GetAgileTesters(global::TaskManager.API.Shared.DTO.IDS projects)
            {
                // The order of entries in this array matters only in relation to the Type array.
                // With one parameter, there is a single slot to keep aligned.
                var arguments = new object[] { projects };

                // An exception thrown while the request is being set up escapes directly from this
                // call. One raised by the HTTP exchange arrives through the returned task.
                return (Task<global::System.Collections.Generic.List<global::TaskManager.API.Shared.Entities.IdNameDTO>>) requestBuilder.BuildRestResultFuncForMethod(
                    "GetAgileTesters",
                    new Type[] { typeof(global::TaskManager.API.Shared.DTO.IDS) }
                )(Client, arguments);
            }

            /// <inheritdoc />
            Task<global::System.Collections.Generic.List<global::TaskManager.API.Shared.Entities.IdNameDTO>> global::TaskManager.API.Client.Interfaces.IFilterRest.GetAgileCustomers(global::TaskManager.API.Shared.DTO.IDS projects)
            {
                // The projects argument is stored as an object reference in the array. The bound
                // function reads it from slot 0 when it builds the request.
                var arguments = new object[] { projects };

                // The lookup key is the pair ("GetAgileCustomers", {typeof(IDS)}), and it must
                // exist on IFilterRest for the call to succeed.
                return (Task<global::System.Collections.Generic.List<global::TaskManager.API.Shared.Entities.IdNameDTO>>) requestBuilder.BuildRestResultFuncForMethod(
                    "GetAgileCustomers",
                    new Type[] { typeof(global::TaskManager.API.Shared.DTO.IDS) }
                )(Client, arguments);
            }

            /// <inheritdoc />
            Task<global::System.Collections.Generic.List<global::TaskManager.API.Shared.Entities.IdNameDTO>> global::TaskManager.API.Client.Interfaces.IFilterRest.GetAgileCustomersDepartments(global::TaskManager.API.Shared.DTO.IDS projects)
            {
                // Same single-IDS shape as GetAgileCustomers. The separate name keeps the
                // department list distinct from the customer list.
                var arguments = new object[] { projects };

                // The service's JSON is deserialized into List<IdNameDTO> by Refit's configured
                // serializer before the task completes.
                return (Task<global::System.Collections.Generic.List<global::TaskManager.API.Shared.Entities.IdNameDTO>>) requestBuilder.BuildRestResultFuncForMethod(
                    "GetAgileCustomersDepartments",
                    new Type[] { typeof(global::TaskManager.API.Shared.DTO.IDS) }
                )(Client, arguments);
            }

            /// <inheritdoc />
            Task<global::System.Collections.Generic.List<global::TaskManager.API.Shared.Entities.IdNameDTO>> global::TaskManager.API.Client.Interfaces.IFilterRest.GetAgilePriorities()
            {
                // Priorities take no project filter, so the argument array is empty and the same
                // list is requested whatever projects the caller is viewing.
                var arguments = new object[] { };

                // The empty Type array selects the parameterless GetAgilePriorities. A mismatch
                // with the interface signature makes the lookup fail at run time.
                return (Task<global::System.Collections.Generic.List<global::TaskManager.API.Shared.Entities.IdNameDTO>>) requestBuilder.BuildRestResultFuncForMethod(
                    "GetAgilePriorities",
                    new Type[] {  }
                )(Client, arguments);
            }

            /// <inheritdoc />
            Task<global::System.Collections.Generic.List<global::TaskManager.API.Shared.Entities.IdNameDTO>> global::TaskManager.API.Client.Interfaces.IFilterRest.GetAgileResolutions()
            {
                // Like priorities, resolutions are requested with no arguments.
                var arguments = new object[] { };

                // The returned task is typed as a list of IdNameDTO, the same element type used by
                // every option lookup in this class.
                return (Task<global::System.Collections.Generic.List<global::TaskManager.API.Shared.Entities.IdNameDTO>>) requestBuilder.BuildRestResultFuncForMethod(
                    "GetAgileResolutions",
                    new Type[] {  }
                )(Client, arguments);
            }

            /// <inheritdoc />
            Task<global::System.Collections.Generic.List<global::TaskManager.API.Shared.Entities.IdNameDTO>> global::TaskManager.API.Client.Interfaces.IFilterRest.GetAgileSprints(global::TaskManager.API.Shared.DTO.IDS projects)
            {
                // Sprints are scoped by the projects value. Passing a different IDS per call means
                // each board can get its own sprint list.
                var arguments = new object[] { projects };

                // The name "GetAgileSprints" must match the interface method exactly, including
                // case.
                return (Task<global::System.Collections.Generic.List<global::TaskManager.API.Shared.Entities.IdNameDTO>>) requestBuilder.BuildRestResultFuncForMethod(
                    "GetAgileSprints",
                    new Type[] { typeof(global::TaskManager.API.Shared.DTO.IDS) }
                )(Client, arguments);
            }

            /// <inheritdoc />
            Task<global::System.Collections.Generic.List<global::TaskManager.API.Shared.Entities.IdNameDTO>> global::TaskManager.API.Client.Interfaces.IFilterRest.GetIssuesModules(global::TaskManager.API.Shared.DTO.IDS projects)
            {
                // The issue lookups repeat the agile pattern under different names. Here, too, the
                // IDS is the lone argument.
                var arguments = new object[] { projects };

                // Example: GetIssuesModules(ids) asks for the function keyed ("GetIssuesModules",
                // {typeof(IDS)}) and calls it with (Client, {ids}).
                return (Task<global::System.Collections.Generic.List<global::TaskManager.API.Shared.Entities.IdNameDTO>>) requestBuilder.BuildRestResultFuncForMethod(
                    "GetIssuesModules",
                    new Type[] { typeof(global::TaskManager.API.Shared.DTO.IDS) }
                )(Client, arguments);
            }

            /// <inheritdoc />
            Task<global::System.Collections.Generic.List<global::TaskManager.API.Shared.Entities.IdNameDTO>> global::TaskManager.API.Client.Interfaces.IFilterRest.GetIssuesStates()
            {
                // States for issues take no arguments, so an empty array is passed.
                var arguments = new object[] { };

                // The result is cast to the interface's declared task type. The function's object
                // return gives no compile-time check of this.
                return (Task<global::System.Collections.Generic.List<global::TaskManager.API.Shared.Entities.IdNameDTO>>) requestBuilder.BuildRestResultFuncForMethod(
                    "GetIssuesStates",
                    new Type[] {  }
                )(Client, arguments);
            }

            /// <inheritdoc />
            Task<global::System.Collections.Generic.List<global::TaskManager.API.Shared.Entities.IdNameDTO>> global::TaskManager.API.Client.Interfaces.IFilterRest.GetIssuesTypes()
            {
                // Types, like states, are fetched without any project argument.
                var arguments = new object[] { };

                // As in the other parameterless calls, the empty Type array must match the
                // interface method's empty parameter list.
                return (Task<global::System.Collections.Generic.List<global::TaskManager.API.Shared.Entities.IdNameDTO>>) requestBuilder.BuildRestResultFuncForMethod(
                    "GetIssuesTypes",
                    new Type[] {  }
                )(Client, arguments);
            }

            /// <inheritdoc />
            Task<global::System.Collections.Generic.List<global::TaskManager.API.Shared.Entities.IdNameDTO>> global::TaskManager.API.Client.Interfaces.IFilterRest.GetIssuesSubSystems(global::TaskManager.API.Shared.DTO.IDS projects)
            {
                // The casing "SubSystems" in this method name differs from "Subsystems" in
                // GetAgileSubsystems. Each string must match its own interface member exactly.
                var arguments = new object[] { projects };

                // Because lookup is by string, the two subsystem methods stay independent even
                // though their signatures are the same.
                return (Task<global::System.Collections.Generic.List<global::TaskManager.API.Shared.Entities.IdNameDTO>>) requestBuilder.BuildRestResultFuncForMethod(
                    "GetIssuesSubSystems",
                    new Type[] { typeof(global::TaskManager.API.Shared.DTO.IDS) }
                )(Client, arguments);
            }

            /// <inheritdoc />
            Task<global::System.Collections.Generic.List<global::TaskManager.API.Shared.Entities.IdNameDTO>> global::TaskManager.API.Client.Interfaces.IFilterRest.GetIssuesDepartments(global::TaskManager.API.Shared.DTO.IDS projects)
            {
                // The projects reference is passed on unchanged. Changes the caller makes to the
                // IDS before the request is built would be seen by it.
                var arguments = new object[] { projects };

                // Failures raised during the request come back through the returned task, not
                // thrown here.
                return (Task<global::System.Collections.Generic.List<global::TaskManager.API.Shared.Entities.IdNameDTO>>) requestBuilder.BuildRestResultFuncForMethod(
                    "GetIssuesDepartments",
                    new Type[] { typeof(global::TaskManager.API.Shared.DTO.IDS) }
                )(Client, arguments);
            }

            /// <inheritdoc />
            Task<global::System.Collections.Generic.List<global::TaskManager.API.Shared.Entities.IdNameDTO>> global::TaskManager.API.Client.Interfaces.IFilterRest.GetIssuesCustomerDepartments(global::TaskManager.API.Shared.DTO.IDS projects)
            {
                // "CustomerDepartments" here versus "CustomersDepartments" in the agile method:
                // each name string must follow its own interface member.
                var arguments = new object[] { projects };

                // The one-element Type array matches the single IDS parameter of
                // GetIssuesCustomerDepartments.
                return (Task<global::System.Collections.Generic.List<global::TaskManager.API.Shared.Entities.IdNameDTO>>) requestBuilder.BuildRestResultFuncForMethod(
                    "GetIssuesCustomerDepartments",
                    new Type[] { typeof(global::TaskManager.API.Shared.DTO.IDS) }
                )(Client, arguments);
            }

            /// <inheritdoc />
            Task<global::System.Collections.Generic.List<global::TaskManager.API.Shared.Entities.IdNameDTO>> global::TaskManager.API.Client.Interfaces.IFilterRest.GetIssuesSubmitters(global::TaskManager.API.Shared.DTO.IDS projects)
            {
                // Submitters, testers and fixers for issues all take the same IDS. Only the name
                // string routes them apart.
                var arguments = new object[] { projects };

                // Callers receive List<IdNameDTO> once the task completes, the same shape as every
                // other option list.
                return (Task<global::System.Collections.Generic.List<global::TaskManager.API.Shared.Entities.IdNameDTO>>) requestBuilder.BuildRestResultFuncForMethod(
                    "GetIssuesSubmitters",
                    new Type[] { typeof(global::TaskManager.API.Shared.DTO.IDS) }
                )(Client, arguments);
            }

            /// <inheritdoc />
            Task<global::System.Collections.Generic.List<global::TaskManager.API.Shared.Entities.IdNameDTO>> global::TaskManager.API.Client.Interfaces.IFilterRest.GetIssuesTesters(global::TaskManager.API.Shared.DTO.IDS projects)
            {
                // Same single-argument packing as the other issue people lookups.
                var arguments = new object[] { projects };

                // The cast target here is identical across these lookups. Only the method name
                // changes the endpoint.
                return (Task<global::System.Collections.Generic.List<global::TaskManager.API.Shared.Entities.IdNameDTO>>) requestBuilder.BuildRestResultFuncForMethod(
                    "GetIssuesTesters",
                    new Type[] { typeof(global::TaskManager.API.Shared.DTO.IDS) }
                )(Client, arguments);
            }

            /// <inheritdoc />
            Task<global::System.Collections.Generic.List<global::TaskManager.API.Shared.Entities.IdNameDTO>> global::TaskManager.API.Client.Interfaces.IFilterRest.GetIssuesFixers(global::TaskManager.API.Shared.DTO.IDS projects)
            {
                // The IDS is the sole input; nothing else is added to the request by this method.
                var arguments = new object[] { projects };

                // A wrong name string here would throw at run time when the lookup fails, not
                // during the build.
                return (Task<global::System.Collections.Generic.List<global::TaskManager.API.Shared.Entities.IdNameDTO>>) requestBuilder.BuildRestResultFuncForMethod(
                    "GetIssuesFixers",
                    new Type[] { typeof(global::TaskManager.API.Shared.DTO.IDS) }
                )(Client, arguments);
            }

            /// <inheritdoc />
            Task<global::System.Collections.Generic.List<global::TaskManager.API.Shared.Entities.IdNameDTO>> global::TaskManager.API.Client.Interfaces.IFilterRest.GetIssuesVersions(global::TaskManager.API.Shared.DTO.IDS projects)
            {
                // Versions are scoped by projects, passed as the only argument.
                var arguments = new object[] { projects };

                // Example: GetIssuesVersions(ids) passes (Client, {ids}) to the function bound for
                // ("GetIssuesVersions", {typeof(IDS)}).
                return (Task<global::System.Collections.Generic.List<global::TaskManager.API.Shared.Entities.IdNameDTO>>) requestBuilder.BuildRestResultFuncForMethod(
                    "GetIssuesVersions",
                    new Type[] { typeof(global::TaskManager.API.Shared.DTO.IDS) }
                )(Client, arguments);
            }

            /// <inheritdoc />
            Task<global::System.Collections.Generic.List<global::TaskManager.API.Shared.Entities.IdNameDTO>> global::TaskManager.API.Client.Interfaces.IFilterRest.GetIssuesTargetVersions(global::TaskManager.API.Shared.DTO.IDS projects)
            {
                // Target versions use the same IDS argument as versions, yet go to a separately
                // named interface method.
                var arguments = new object[] { projects };

                // Keeping the name distinct from "GetIssuesVersions" is what makes the two calls
                // reach different endpoints.
                return (Task<global::System.Collections.Generic.List<global::TaskManager.API.Shared.Entities.IdNameDTO>>) requestBuilder.BuildRestResultFuncForMethod(
                    "GetIssuesTargetVersions",
                    new Type[] { typeof(global::TaskManager.API.Shared.DTO.IDS) }
                )(Client, arguments);
            }

            /// <inheritdoc />
            Task<global::System.Collections.Generic.List<global::TaskManager.API.Shared.Entities.IdNameDTO>> global::TaskManager.API.Client.Interfaces.IFilterRest.GetIssuesSprints(global::TaskManager.API.Shared.DTO.IDS projects)
            {
                // Sprints for issues mirror GetAgileSprints, with a different method name.
                var arguments = new object[] { projects };

                // The list returned is whatever the bound function deserializes. No filtering or
                // sorting is applied here.
                return (Task<global::System.Collections.Generic.List<global::TaskManager.API.Shared.Entities.IdNameDTO>>) requestBuilder.BuildRestResultFuncForMethod(
                    "GetIssuesSprints",
                    new Type[] { typeof(global::TaskManager.API.Shared.DTO.IDS) }
                )(Client, arguments);
            }

            /// <inheritdoc />
            Task<global::System.Collections.Generic.List<global::TaskManager.API.Shared.Entities.IdNameDTO>> global::TaskManager.API.Client.Interfaces.IFilterRest.GetIssuesShowInVerContents(global::TaskManager.API.Shared.DTO.IDS projects)
            {
                // The name "GetIssuesShowInVerContents" is used exactly as declared on the
                // interface. The projects argument fills slot 0.
                var arguments = new object[] { projects };

                // The single Type entry must stay in step with the interface parameter list.
                return (Task<global::System.Collections.Generic.List<global::TaskManager.API.Shared.Entities.IdNameDTO>>) requestBuilder.BuildRestResultFuncForMethod(
                    "GetIssuesShowInVerContents",
                    new Type[] { typeof(global::TaskManager.API.Shared.DTO.IDS) }
                )(Client, arguments);
            }

            /// <inheritdoc />
            Task<global::System.Collections.Generic.List<global::TaskManager.API.Shared.Entities.IdNameDTO>> global::TaskManager.API.Client.Interfaces.IFilterRest.GetIssuesSites(global::TaskManager.API.Shared.DTO.IDS projects)
            {
                // Sites are scoped by the projects argument like the other issue lookups.
                var arguments = new object[] { projects };

                // The result is cast from object to the declared task type before it is returned.
                return (Task<global::System.Collections.Generic.List<global::TaskManager.API.Shared.Entities.IdNameDTO>>) requestBuilder.BuildRestResultFuncForMethod(
                    "GetIssuesSites",
                    new Type[] { typeof(global::TaskManager.API.Shared.DTO.IDS) }
                )(Client, arguments);
            }

            /// <inheritdoc />
            Task<global::System.Collections.Generic.List<global::TaskManager.API.Shared.Entities.IdNameDTO>> global::TaskManager.API.Client.Interfaces.IFilterRest.GetIssuesCustomers(global::TaskManager.API.Shared.DTO.IDS projects)
            {
                // Customers for issues take the same IDS argument as those for agile boards. The
                // two differ only in the name string.
                var arguments = new object[] { projects };

                // The bound function is called with the shared Client, so every method here uses
                // the same HTTP client configuration.
                return (Task<global::System.Collections.Generic.List<global::TaskManager.API.Shared.Entities.IdNameDTO>>) requestBuilder.BuildRestResultFuncForMethod(
                    "GetIssuesCustomers",
                    new Type[] { typeof(global::TaskManager.API.Shared.DTO.IDS) }
                )(Client, arguments);
            }

            /// <inheritdoc />
            Task<global::System.Collections.Generic.List<global::TaskManager.API.Shared.Entities.IdNameDTO>> global::TaskManager.API.Client.Interfaces.IFilterRest.GetIssuesPriorities()
            {
                // Issue priorities take no arguments, so an empty array is passed.
                var arguments = new object[] { };

                // Parameterless lookups pass an empty Type array, not null, keeping the argument
                // shape consistent for the request builder.
                return (Task<global::System.Collections.Generic.List<global::TaskManager.API.Shared.Entities.IdNameDTO>>) requestBuilder.BuildRestResultFuncForMethod(
                    "GetIssuesPriorities",
                    new Type[] {  }
                )(Client, arguments);
            }

            /// <inheritdoc />
            Task<global::System.Collections.Generic.List<global::TaskManager.API.Shared.Entities.IdNameDTO>> global::TaskManager.API.Client.Interfaces.IFilterRest.GetIssuesResolutions()
            {
                // Resolutions for issues are also fetched with no arguments.
                var arguments = new object[] { };

                // The returned task completes with the list the service sends; this method adds
                // nothing to it.
                return (Task<global::System.Collections.Generic.List<global::TaskManager.API.Shared.Entities.IdNameDTO>>) requestBuilder.BuildRestResultFuncForMethod(
                    "GetIssuesResolutions",
                    new Type[] {  }
                )(Client, arguments);
            }

            /// <inheritdoc />
            Task<global::System.Collections.Generic.List<global::TaskManager.API.Shared.Entities.IdNameDTO>> global::TaskManager.API.Client.Interfaces.IFilterRest.GetIssuesPricingMethods()
            {
                // Pricing methods are global in this call: no projects argument is passed.
                var arguments = new object[] { };

                // "GetIssuesPricingMethods" and "GetReportsPricingMethods" are separate interface
                // members and are looked up separately.
                return (Task<global::System.Collections.Generic.List<global::TaskManager.API.Shared.Entities.IdNameDTO>>) requestBuilder.BuildRestResultFuncForMethod(
                    "GetIssuesPricingMethods",
                    new Type[] {  }
                )(Client, arguments);
            }

            /// <inheritdoc />
            Task<global::System.Collections.Generic.List<global::TaskManager.API.Shared.Entities.IdNameDTO>> global::TaskManager.API.Client.Interfaces.IFilterRest.GetReportsModules(global::TaskManager.API.Shared.DTO.IDS projects)
            {
                // The report lookups start here, again with the IDS as the only argument.
                var arguments = new object[] { projects };

                // Example: GetReportsModules(ids) yields arguments {ids} and types {typeof(IDS)}.
                return (Task<global::System.Collections.Generic.List<global::TaskManager.API.Shared.Entities.IdNameDTO>>) requestBuilder.BuildRestResultFuncForMethod(
                    "GetReportsModules",
                    new Type[] { typeof(global::TaskManager.API.Shared.DTO.IDS) }
                )(Client, arguments);
            }

            /// <inheritdoc />
            Task<global::System.Collections.Generic.List<global::TaskManager.API.Shared.Entities.IdNameDTO>> global::TaskManager.API.Client.Interfaces.IFilterRest.GetReportsFixers(global::TaskManager.API.Shared.DTO.IDS projects)
            {
                // Fixers for reports use the same single-IDS packing as those for issues and agile
                // boards.
                var arguments = new object[] { projects };

                // Only the name string differs from GetIssuesFixers. A copy-paste slip in this
                // string would send the call to the wrong endpoint.
                return (Task<global::System.Collections.Generic.List<global::TaskManager.API.Shared.Entities.IdNameDTO>>) requestBuilder.BuildRestResultFuncForMethod(
                    "GetReportsFixers",
                    new Type[] { typeof(global::TaskManager.API.Shared.DTO.IDS) }
                )(Client, arguments);
            }

            /// <inheritdoc />
            Task<global::System.Collections.Generic.List<global::TaskManager.API.Shared.Entities.IdNameDTO>> global::TaskManager.API.Client.Interfaces.IFilterRest.GetReportsCustomers(global::TaskManager.API.Shared.DTO.IDS projects)
            {
                // The projects value is forwarded without inspection.
                var arguments = new object[] { projects };

                // Any errors from the service call show up when the caller awaits this task.
                return (Task<global::System.Collections.Generic.List<global::TaskManager.API.Shared.Entities.IdNameDTO>>) requestBuilder.BuildRestResultFuncForMethod(
                    "GetReportsCustomers",
                    new Type[] { typeof(global::TaskManager.API.Shared.DTO.IDS) }
                )(Client, arguments);
            }

            /// <inheritdoc />
            Task<global::System.Collections.Generic.List<global::TaskManager.API.Shared.Entities.IdNameDTO>> global::TaskManager.API.Client.Interfaces.IFilterRest.GetReportsVersions(global::TaskManager.API.Shared.DTO.IDS projects)
            {
                // Versions for reports are scoped by projects, passed in slot 0.
                var arguments = new object[] { projects };

                // The cast must agree with IFilterRest.GetReportsVersions's declared return type.
                return (Task<global::System.Collections.Generic.List<global::TaskManager.API.Shared.Entities.IdNameDTO>>) requestBuilder.BuildRestResultFuncForMethod(
                    "GetReportsVersions",
                    new Type[] { typeof(global::TaskManager.API.Shared.DTO.IDS) }
                )(Client, arguments);
            }

            /// <inheritdoc />
            Task<global::System.Collections.Generic.List<global::TaskManager.API.Shared.Entities.IdNameDTO>> global::TaskManager.API.Client.Interfaces.IFilterRest.GetReportsPricingMethods()
            {
                // Pricing methods for reports take no arguments.
                var arguments = new object[] { };

                // The empty Type array matches the parameterless signature of
                // GetReportsPricingMethods.
                return (Task<global::System.Collections.Generic.List<global::TaskManager.API.Shared.Entities.IdNameDTO>>) requestBuilder.BuildRestResultFuncForMethod(
                    "GetReportsPricingMethods",
                    new Type[] {  }
                )(Client, arguments);
            }

            /// <inheritdoc />
            Task<global::System.Collections.Generic.List<global::TaskManager.API.Shared.Entities.IdNameDTO>> global::TaskManager.API.Client.Interfaces.IFilterRest.GetWaitListModules(global::TaskManager.API.Shared.DTO.IDS projects)
            {
                // The wait-list lookups begin here with modules, scoped by the projects argument.
                var arguments = new object[] { projects };

                // Lookup uses ("GetWaitListModules", {typeof(IDS)}), so the interface must declare
                // exactly that signature.
                return (Task<global::System.Collections.Generic.List<global::TaskManager.API.Shared.Entities.IdNameDTO>>) requestBuilder.BuildRestResultFuncForMethod(
                    "GetWaitListModules",
                    new Type[] { typeof(global::TaskManager.API.Shared.DTO.IDS) }
                )(Client, arguments);
            }

            /// <inheritdoc />
            Task<global::System.Collections.Generic.List<global::TaskManager.API.Shared.Entities.IdNameDTO>> global::TaskManager.API.Client.Interfaces.IFilterRest.GetWaitListStates()
            {
                // States for the wait list take no arguments, as issue states do.
                var arguments = new object[] { };

                // The result type matches the other state lookups: a list of IdNameDTO.
                return (Task<global::System.Collections.Generic.List<global::TaskManager.API.Shared.Entities.IdNameDTO>>) requestBuilder.BuildRestResultFuncForMethod(
                    "GetWaitListStates",
                    new Type[] {  }
                )(Client, arguments);
            }

            /// <inheritdoc />
            Task<global::System.Collections.Generic.List<global::TaskManager.API.Shared.Entities.IdNameDTO>> global::TaskManager.API.Client.Interfaces.IFilterRest.GetWaitListTypes()
            {
                // Types for the wait list are requested without arguments.
                var arguments = new object[] { };

                // Like every method here, this one returns the task directly, leaving awaiting and
                // error handling to the caller.
                return (Task<global::System.Collections.Generic.List<global::TaskManager.API.Shared.Entities.IdNameDTO>>) requestBuilder.BuildRestResultFuncForMethod(
                    "GetWaitListTypes",
                    new Type[] {  }
                )(Client, arguments);
            }

            /// <inheritdoc />
            Task<global::System.Collections.Generic.List<global::TaskManager.API.Shared.Entities.IdNameDTO>> global::TaskManager.API.Client.Interfaces.IFilterRest.GetWaitListTargetVersions(global::TaskManager.API.Shared.DTO.IDS projects)
            {
                // Target versions for the wait list are scoped by the projects argument.
                var arguments = new object[] { projects };

                // The name string keeps this distinct from the issue and report version lookups,
                // which share the same signature.
                return (Task<global::System.Collections.Generic.List<global::TaskManager.API.Shared.Entities.IdNameDTO>>) requestBuilder.BuildRestResultFuncForMethod(
                    "GetWaitListTargetVersions",
                    new Type[] { typeof(global::TaskManager.API.Shared.DTO.IDS) }
                )(Client, arguments);
            }

            /// <inheritdoc />
            Task<global::System.Collections.Generic.List<global::TaskManager.API.Shared.Entities.IdNameDTO>> global::TaskManager.API.Client.Interfaces.IFilterRest.GetWaitListCommentSubmitters(global::TaskManager.API.Shared.DTO.IDS projects)
            {
                // Comment submitters take the IDS as their only argument, like the other
                // project-scoped lookups.
                var arguments = new object[] { projects };

                // The bound function is invoked immediately with (Client, arguments), and the task
                // it returns is passed back as is.
                return (Task<global::System.Collections.Generic.List<global::TaskManager.API.Shared.Entities.IdNameDTO>>) requestBuilder.BuildRestResultFuncForMethod(
                    "GetWaitListCommentSubmitters",
                    new Type[] { typeof(global::TaskManager.API.Shared.DTO.IDS) }
                )(Client, arguments);
            }

            /// <inheritdoc />
            Task<global::System.Collections.Generic.List<global::TaskManager.API.Shared.Entities.IdNameDTO>> global::TaskManager.API.Client.Interfaces.IFilterRest.GetVersionReportsStates()
            {
                // States for version reports take no project argument.
                var arguments = new object[] { };

                // The empty Type array must stay empty as long as the interface method has no
                // parameters.
                return (Task<global::System.Collections.Generic.List<global::TaskManager.API.Shared.Entities.IdNameDTO>>) requestBuilder.BuildRestResultFuncForMethod(
                    "GetVersionReportsStates",
                    new Type[] {  }
                )(Client, arguments);
            }

            /// <inheritdoc />
            Task<global::System.Collections.Generic.List<global::TaskManager.API.Shared.Entities.IdNameDTO>> global::TaskManager.API.Client.Interfaces.IFilterRest.GetVersionReportsModules(global::TaskManager.API.Shared.DTO.IDS projects)
            {
                // The last lookup follows the same single-IDS packing as the other module lookups.
                var arguments = new object[] { projects };

                // Example: GetVersionReportsModules(ids) calls the function for
                // ("GetVersionReportsModules", {typeof(IDS)}) with (Client, {ids}) and returns its
                // task cast to Task<List<IdNameDTO>>.
                return (Task<global::System.Collections.Generic.List<global::TaskManager.API.Shared.Entities.IdNameDTO>>) requestBuilder.BuildRestResultFuncForMethod(
                    "GetVersionReportsModules",
                    new Type[] { typeof(global::TaskManager.API.Shared.DTO.IDS) }
                )(Client, arguments);
            }
        }
    }
}
