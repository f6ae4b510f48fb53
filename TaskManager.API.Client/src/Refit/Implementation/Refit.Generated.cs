#pragma warning disable
namespace Refit.Implementation {
    using System;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Diagnostics.CodeAnalysis;
    using System.Net.Http;
    using System.Threading.Tasks;
    using System.Reflection;
    using global::Refit;
    using global::TaskManager.API.ClientRefitInternalGenerated;

    /// <inheritdoc />
    internal static partial class Generated {
        /// <inheritdoc />
        partial class TaskManagerAPIClientInterfacesIUserRest : global::TaskManager.API.Client.Interfaces.IUserRest
        {
            /// <inheritdoc />
            System.Threading.Tasks.Task<global::System.Collections.Generic.List<global::TaskManager.API.Shared.Entities.IdNameDTO>>global::TaskManager.API.Client.Interfaces.IUserRest.GetFilterTesters(global::TaskManager.API.Shared.DTO.IDS iDS)
            {
                // Array order must follow the interface's parameter order, because the builder's
                // delegate binds values by position; here the IDS object is the only value.
                var arguments = new object[] { iDS };
                // The name and the Type array together select one IUserRest declaration, which is
                // how overloads such as IFileRest's two AddRemoveFile methods would stay distinct;
                // the returned object is cast to the declared Task type, and a mismatch throws
                // InvalidCastException.
                return (Task<global::System.Collections.Generic.List<global::TaskManager.API.Shared.Entities.IdNameDTO>>) requestBuilder.BuildRestResultFuncForMethod("GetFilterTesters", new Type[] { typeof(global::TaskManager.API.Shared.DTO.IDS),  })(Client, arguments);
            }

            /// <inheritdoc />
            System.Threading.Tasks.Task<global::System.Collections.Generic.List<global::TaskManager.API.Shared.Entities.IdNameDTO>>global::TaskManager.API.Client.Interfaces.IUserRest.GetFilterFixers(global::TaskManager.API.Shared.DTO.IDS iDS)
            {
                // This takes the same single IDS argument as GetFilterTesters, and only the method
                // name handed to the builder differs.
                var arguments = new object[] { iDS };
                // Because the builder keys on the name GetFilterFixers, the route and verb come
                // from that declaration, even though the argument type matches GetFilterTesters.
                return (Task<global::System.Collections.Generic.List<global::TaskManager.API.Shared.Entities.IdNameDTO>>) requestBuilder.BuildRestResultFuncForMethod("GetFilterFixers", new Type[] { typeof(global::TaskManager.API.Shared.DTO.IDS),  })(Client, arguments);
            }

            /// <inheritdoc />
            System.Threading.Tasks.Task<global::System.Collections.Generic.List<global::TaskManager.API.Shared.Entities.Sprint>>global::TaskManager.API.Client.Interfaces.IUserRest.GetFilterSprints(global::TaskManager.API.Shared.DTO.IDS iDS)
            {
                var arguments = new object[] { iDS };
                // Here the result is a list of Sprint entities rather than IdNameDTO, so the
                // response body must deserialize into that shape.
                return (Task<global::System.Collections.Generic.List<global::TaskManager.API.Shared.Entities.Sprint>>) requestBuilder.BuildRestResultFuncForMethod("GetFilterSprints", new Type[] { typeof(global::TaskManager.API.Shared.DTO.IDS),  })(Client, arguments);
            }

            /// <inheritdoc />
            System.Threading.Tasks.Task<global::System.Collections.Generic.List<global::TaskManager.API.Shared.Entities.IdNameDTO>>global::TaskManager.API.Client.Interfaces.IUserRest.GetTaskUsers(int projectId)
            {
                // The int projectId is boxed into the object array, and Refit binds it as the
                // interface declaration marks that parameter.
                var arguments = new object[] { projectId };
                // typeof(int) must match the declared parameter type exactly, otherwise the name
                // and Type pair would not select this declaration.
                return (Task<global::System.Collections.Generic.List<global::TaskManager.API.Shared.Entities.IdNameDTO>>) requestBuilder.BuildRestResultFuncForMethod("GetTaskUsers", new Type[] { typeof(int),  })(Client, arguments);
            }

            /// <inheritdoc />
            System.Threading.Tasks.Task<global::System.Collections.Generic.List<global::TaskManager.API.Shared.Entities.IdNameDTO>>global::TaskManager.API.Client.Interfaces.IUserRest.GetTaskTesters(int projectId)
            {
                var arguments = new object[] { projectId };
                // Like GetTaskUsers and GetTaskFixers, this takes one project id and differs only
                // in the method name given to the builder, which picks the route.
                return (Task<global::System.Collections.Generic.List<global::TaskManager.API.Shared.Entities.IdNameDTO>>) requestBuilder.BuildRestResultFuncForMethod("GetTaskTesters", new Type[] { typeof(int),  })(Client, arguments);
            }

            /// <inheritdoc />
            System.Threading.Tasks.Task<global::System.Collections.Generic.List<global::TaskManager.API.Shared.Entities.IdNameDTO>>global::TaskManager.API.Client.Interfaces.IUserRest.GetTaskFixers(int projectId)
            {
                var arguments = new object[] { projectId };
                // This is the third project-scoped lookup; any change to its declared return type
                // needs the same change in this cast.
                return (Task<global::System.Collections.Generic.List<global::TaskManager.API.Shared.Entities.IdNameDTO>>) requestBuilder.BuildRestResultFuncForMethod("GetTaskFixers", new Type[] { typeof(int),  })(Client, arguments);
            }

            /// <inheritdoc />
            System.Threading.Tasks.Task<global::TaskManager.API.Shared.Entities.UserDetailed>global::TaskManager.API.Client.Interfaces.IUserRest.GetUserDetailed(int userId)
            {
                // userId is the only argument, and the awaited result is one UserDetailed instead
                // of a list.
                var arguments = new object[] { userId };
                return (Task<global::TaskManager.API.Shared.Entities.UserDetailed>) requestBuilder.BuildRestResultFuncForMethod("GetUserDetailed", new Type[] { typeof(int),  })(Client, arguments);
            }

            /// <inheritdoc />
            System.Threading.Tasks.Task<global::TaskManager.API.Shared.Entities.UserDetailed>global::TaskManager.API.Client.Interfaces.IUserRest.UpdateUser(global::TaskManager.API.Shared.Entities.UserDetailed user)
            {
                // The whole UserDetailed object is passed as one argument; whether it travels in
                // the body or elsewhere follows the attributes on the interface parameter.
                var arguments = new object[] { user };
                // The UserDetailed returned here is read from the response, not taken from the
                // argument, so it shows what the server sent back.
                return (Task<global::TaskManager.API.Shared.Entities.UserDetailed>) requestBuilder.BuildRestResultFuncForMethod("UpdateUser", new Type[] { typeof(global::TaskManager.API.Shared.Entities.UserDetailed),  })(Client, arguments);
            }

            /// <inheritdoc />
            System.Threading.Tasks.Task<bool>global::TaskManager.API.Client.Interfaces.IUserRest.CheckIfAdmin(int userId)
            {
                var arguments = new object[] { userId };
                // The Task<bool> completes with the boolean read from the response body.
                return (Task<bool>) requestBuilder.BuildRestResultFuncForMethod("CheckIfAdmin", new Type[] { typeof(int),  })(Client, arguments);
            }

            /// <inheritdoc />
            System.Threading.Tasks.Task global::TaskManager.API.Client.Interfaces.IUserRest.ResendInvite(int userId)
            {
                // Methods that return a plain Task cast the delegate result to Task, so callers
                // see completion or failure but get no value.
                var arguments = new object[] { userId };
                return (Task) requestBuilder.BuildRestResultFuncForMethod("ResendInvite", new Type[] { typeof(int),  })(Client, arguments);
            }

            /// <inheritdoc />
            System.Threading.Tasks.Task global::TaskManager.API.Client.Interfaces.IUserRest.ForgotPassword(global::TaskManager.API.Shared.DTO.ForgotPasswordViewModel model)
            {
                // ForgotPassword and ResetPassword each pass one view model object and return a
                // plain Task.
                var arguments = new object[] { model };
                return (Task) requestBuilder.BuildRestResultFuncForMethod("ForgotPassword", new Type[] { typeof(global::TaskManager.API.Shared.DTO.ForgotPasswordViewModel),  })(Client, arguments);
            }

            /// <inheritdoc />
            System.Threading.Tasks.Task global::TaskManager.API.Client.Interfaces.IUserRest.ResetPassword(global::TaskManager.API.Shared.DTO.ResetPasswordViewModel model)
            {
                var arguments = new object[] { model };
                // As in every method here, the delegate is requested again on each call and run at
                // once with Client and the argument array.
                return (Task) requestBuilder.BuildRestResultFuncForMethod("ResetPassword", new Type[] { typeof(global::TaskManager.API.Shared.DTO.ResetPasswordViewModel),  })(Client, arguments);
            }
        }
    }
}
namespace Refit.Implementation {
    using System;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Diagnostics.CodeAnalysis;
    using System.Net.Http;
    using System.Threading.Tasks;
    using System.Reflection;
    using global::Refit;
    using global::TaskManager.API.ClientRefitInternalGenerated;

    /// <inheritdoc />
    internal static partial class Generated {
        /// <inheritdoc />
        [ExcludeFromCodeCoverage, DebuggerNonUserCode]
        [Preserve, EditorBrowsable(EditorBrowsableState.Never), Obfuscation(Exclude = true)]
        class TaskManagerAPIClientInterfacesIVersionREST : global::TaskManager.API.Client.Interfaces.IVersionREST
        {
            /// <inheritdoc />
            public System.Net.Http.HttpClient Client { get; }
            /// <summary>
            /// Set once in the constructor and read by every method below to obtain the delegate
            /// that performs each HTTP call.
            /// </summary>
            readonly IRequestBuilder requestBuilder;

            /// <inheritdoc />
            public TaskManagerAPIClientInterfacesIVersionREST(HttpClient client, IRequestBuilder requestBuilder)
            {
                // Client is get-only and assigned only here, so every request from this instance
                // shares one HttpClient, including its base address and default headers.
                Client = client;
                // No null check is made, so a null builder would only surface at the first method
                // call as a NullReferenceException.
                this.requestBuilder = requestBuilder;
            }

            /// <inheritdoc />
            public System.Threading.Tasks.Task<bool> DeleteInstallPackage(global::TaskManager.API.Shared.REQMs.VersionsREQMs.DeleteInstallPackageREQM reqm)
            {
                // This public method runs only when the caller holds the class type itself; a call
                // through an IVersionREST reference reaches the explicit implementation further
                // down, and both build the same request.
                var arguments = new object[] { reqm };
                // The Task<bool> completes with the boolean parsed from the response.
                return (Task<bool>) requestBuilder.BuildRestResultFuncForMethod("DeleteInstallPackage", new Type[] { typeof(global::TaskManager.API.Shared.REQMs.VersionsREQMs.DeleteInstallPackageREQM),  })(Client, arguments);
            }

            /// <inheritdoc />
            public System.Threading.Tasks.Task<global::System.Collections.Generic.List<global::TaskManager.API.Client.Models.Versions.InstallPackageTaskVM>> GetInstallPackageTasks(global::TaskManager.API.Shared.REQMs.VersionsREQMs.GetInstallPackageTasksREQM reqm)
            {
                var arguments = new object[] { reqm };
                // The list holds InstallPackageTaskVM items from the Models.Versions namespace, so
                // the body must deserialize into that type.
                return (Task<global::System.Collections.Generic.List<global::TaskManager.API.Client.Models.Versions.InstallPackageTaskVM>>) requestBuilder.BuildRestResultFuncForMethod("GetInstallPackageTasks", new Type[] { typeof(global::TaskManager.API.Shared.REQMs.VersionsREQMs.GetInstallPackageTasksREQM),  })(Client, arguments);
            }

            /// <inheritdoc />
            public System.Threading.Tasks.Task<global::System.Collections.Generic.List<global::TaskManager.API.Client.Models.InstallPackageVM>> GetInstallPackages()
            {
                // With no parameters, both the argument array and the Type array are empty, and
                // the empty Type array selects the parameterless declaration.
                var arguments = new object[] {  };
                return (Task<global::System.Collections.Generic.List<global::TaskManager.API.Client.Models.InstallPackageVM>>) requestBuilder.BuildRestResultFuncForMethod("GetInstallPackages", new Type[] {  })(Client, arguments);
            }

            /// <inheritdoc />
            public System.Threading.Tasks.Task<global::TaskManager.API.Client.Models.InstallPackageVM> CreateUpdateInstallPackage(global::TaskManager.API.Shared.REQMs.VersionsREQMs.CreateUpdateInstallPackageREQM reqm)
            {
                // The request object goes in as one argument, and the awaited result is a single
                // InstallPackageVM read from the response.
                var arguments = new object[] { reqm };
                return (Task<global::TaskManager.API.Client.Models.InstallPackageVM>) requestBuilder.BuildRestResultFuncForMethod("CreateUpdateInstallPackage", new Type[] { typeof(global::TaskManager.API.Shared.REQMs.VersionsREQMs.CreateUpdateInstallPackageREQM),  })(Client, arguments);
            }

            /// <inheritdoc />
            public System.Threading.Tasks.Task<global::System.Collections.Generic.List<global::TaskManager.API.Client.Models.InstallPackageSubSystemVM>> GetInstallPackageSubSystems()
            {
                var arguments = new object[] {  };
                // This is parameterless like GetInstallPackages but resolves to a list of
                // InstallPackageSubSystemVM.
                return (Task<global::System.Collections.Generic.List<global::TaskManager.API.Client.Models.InstallPackageSubSystemVM>>) requestBuilder.BuildRestResultFuncForMethod("GetInstallPackageSubSystems", new Type[] {  })(Client, arguments);
            }

            /// <inheritdoc />
            public System.Threading.Tasks.Task<global::TaskManager.API.Client.Models.InstallPackageSubSystemVM> AddUpdateInstallPackageSubSystem(global::TaskManager.API.Shared.REQMs.VersionsREQMs.UpdateInstallPackageSubSystemREQM reqm)
            {
                // The Type array must name UpdateInstallPackageSubSystemREQM, the declared
                // parameter type, even though the method name begins with AddUpdate.
                var arguments = new object[] { reqm };
                return (Task<global::TaskManager.API.Client.Models.InstallPackageSubSystemVM>) requestBuilder.BuildRestResultFuncForMethod("AddUpdateInstallPackageSubSystem", new Type[] { typeof(global::TaskManager.API.Shared.REQMs.VersionsREQMs.UpdateInstallPackageSubSystemREQM),  })(Client, arguments);
            }

            /// <inheritdoc />
            public System.Threading.Tasks.Task<bool> DeleteInstallPackageSubSystem(global::TaskManager.API.Shared.REQMs.VersionsREQMs.DeleteInstallPackageSubSystemREQM reqm)
            {
                var arguments = new object[] { reqm };
                // Delete methods in this class return Task<bool>, holding whatever boolean the
                // response body carries.
                return (Task<bool>) requestBuilder.BuildRestResultFuncForMethod("DeleteInstallPackageSubSystem", new Type[] { typeof(global::TaskManager.API.Shared.REQMs.VersionsREQMs.DeleteInstallPackageSubSystemREQM),  })(Client, arguments);
            }

            /// <inheritdoc />
            public System.Threading.Tasks.Task<global::TaskManager.API.Client.Models.InstallPackageSubSystemVM> UpdateInstallPackageSubSystemComplete(global::TaskManager.API.Shared.REQMs.VersionsREQMs.CompleteInstallPackageSubSystemREQM reqm)
            {
                var arguments = new object[] { reqm };
                // The task's InstallPackageSubSystemVM is read from the response rather than built
                // from the request object.
                return (Task<global::TaskManager.API.Client.Models.InstallPackageSubSystemVM>) requestBuilder.BuildRestResultFuncForMethod("UpdateInstallPackageSubSystemComplete", new Type[] { typeof(global::TaskManager.API.Shared.REQMs.VersionsREQMs.CompleteInstallPackageSubSystemREQM),  })(Client, arguments);
            }

            /// <inheritdoc />
            public System.Threading.Tasks.Task<global::System.Collections.Generic.List<global::TaskManager.API.Client.Models.InstallPackageCustomerVM>> GetInstallPackageCustomers()
            {
                var arguments = new object[] {  };
                // This is the third parameterless call, so empty arrays again select the
                // declaration with no parameters.
                return (Task<global::System.Collections.Generic.List<global::TaskManager.API.Client.Models.InstallPackageCustomerVM>>) requestBuilder.BuildRestResultFuncForMethod("GetInstallPackageCustomers", new Type[] {  })(Client, arguments);
            }

            /// <inheritdoc />
            public System.Threading.Tasks.Task<global::TaskManager.API.Client.Models.InstallPackageCustomerVM> AddUpdateInstallPackageCustomer(global::TaskManager.API.Shared.REQMs.VersionsREQMs.AddUpdateInstallPackageCustomerREQM reqm)
            {
                // Customer methods follow the sub-system ones, with add-or-update, delete and
                // complete, and each takes its own request type.
                var arguments = new object[] { reqm };
                return (Task<global::TaskManager.API.Client.Models.InstallPackageCustomerVM>) requestBuilder.BuildRestResultFuncForMethod("AddUpdateInstallPackageCustomer", new Type[] { typeof(global::TaskManager.API.Shared.REQMs.VersionsREQMs.AddUpdateInstallPackageCustomerREQM),  })(Client, arguments);
            }

            /// <inheritdoc />
            public System.Threading.Tasks.Task<bool> DeleteInstallPackageCustomer(global::TaskManager.API.Shared.REQMs.VersionsREQMs.DeleteInstallPackageCustomerREQM reqm)
            {
                var arguments = new object[] { reqm };
                // This follows DeleteInstallPackageSubSystem, but the Type array names the
                // customer request type.
                return (Task<bool>) requestBuilder.BuildRestResultFuncForMethod("DeleteInstallPackageCustomer", new Type[] { typeof(global::TaskManager.API.Shared.REQMs.VersionsREQMs.DeleteInstallPackageCustomerREQM),  })(Client, arguments);
            }

            /// <inheritdoc />
            public System.Threading.Tasks.Task<global::TaskManager.API.Client.Models.InstallPackageCustomerVM> UpdateInstallPackageCustomerComplete(global::TaskManager.API.Shared.REQMs.VersionsREQMs.CompleteInstallPackageCustomerREQM reqm)
            {
                var arguments = new object[] { reqm };
                // The result is the InstallPackageCustomerVM deserialized from the response.
                return (Task<global::TaskManager.API.Client.Models.InstallPackageCustomerVM>) requestBuilder.BuildRestResultFuncForMethod("UpdateInstallPackageCustomerComplete", new Type[] { typeof(global::TaskManager.API.Shared.REQMs.VersionsREQMs.CompleteInstallPackageCustomerREQM),  })(Client, arguments);
            }

            /// <inheritdoc />
            public System.Threading.Tasks.Task<global::System.Collections.Generic.List<global::TaskManager.API.Client.Models.Shared.SubSystemVM>> GetSubSystems(global::TaskManager.API.Shared.DTO.IDS projects)
            {
                // projects is an IDS object, the same type the IUserRest filter methods take.
                var arguments = new object[] { projects };
                // The list items are SubSystemVM from Models.Shared, a different type from
                // InstallPackageSubSystemVM above.
                return (Task<global::System.Collections.Generic.List<global::TaskManager.API.Client.Models.Shared.SubSystemVM>>) requestBuilder.BuildRestResultFuncForMethod("GetSubSystems", new Type[] { typeof(global::TaskManager.API.Shared.DTO.IDS),  })(Client, arguments);
            }

            /// <inheritdoc />
            System.Threading.Tasks.Task<bool>global::TaskManager.API.Client.Interfaces.IVersionREST.DeleteInstallPackage(global::TaskManager.API.Shared.REQMs.VersionsREQMs.DeleteInstallPackageREQM reqm)
            {
                // This explicit IVersionREST implementation is what interface callers reach, and
                // it builds the same request as the public DeleteInstallPackage.
                var arguments = new object[] { reqm };
                // Both copies must stay in step, or results would depend on whether the caller
                // holds the interface or the class.
                return (Task<bool>) requestBuilder.BuildRestResultFuncForMethod("DeleteInstallPackage", new Type[] { typeof(global::TaskManager.API.Shared.REQMs.VersionsREQMs.DeleteInstallPackageREQM),  })(Client, arguments);
            }

            /// <inheritdoc />
            System.Threading.Tasks.Task<global::System.Collections.Generic.List<global::TaskManager.API.Client.Models.Versions.InstallPackageTaskVM>>global::TaskManager.API.Client.Interfaces.IVersionREST.GetInstallPackageTasks(global::TaskManager.API.Shared.REQMs.VersionsREQMs.GetInstallPackageTasksREQM reqm)
            {
                var arguments = new object[] { reqm };
                // This repeats the public GetInstallPackageTasks with the same name, Type array
                // and cast.
                return (Task<global::System.Collections.Generic.List<global::TaskManager.API.Client.Models.Versions.InstallPackageTaskVM>>) requestBuilder.BuildRestResultFuncForMethod("GetInstallPackageTasks", new Type[] { typeof(global::TaskManager.API.Shared.REQMs.VersionsREQMs.GetInstallPackageTasksREQM),  })(Client, arguments);
            }

            /// <inheritdoc />
            System.Threading.Tasks.Task<global::System.Collections.Generic.List<global::TaskManager.API.Client.Models.InstallPackageVM>>global::TaskManager.API.Client.Interfaces.IVersionREST.GetInstallPackages()
            {
                // The arrays are empty here as in the public version, so the parameterless
                // declaration is chosen.
                var arguments = new object[] {  };
                return (Task<global::System.Collections.Generic.List<global::TaskManager.API.Client.Models.InstallPackageVM>>) requestBuilder.BuildRestResultFuncForMethod("GetInstallPackages", new Type[] {  })(Client, arguments);
            }

            /// <inheritdoc />
            System.Threading.Tasks.Task<global::TaskManager.API.Client.Models.InstallPackageVM>global::TaskManager.API.Client.Interfaces.IVersionREST.CreateUpdateInstallPackage(global::TaskManager.API.Shared.REQMs.VersionsREQMs.CreateUpdateInstallPackageREQM reqm)
            {
                var arguments = new object[] { reqm };
                // The cast to Task<InstallPackageVM> must match the interface's return type, as in
                // the public method.
                return (Task<global::TaskManager.API.Client.Models.InstallPackageVM>) requestBuilder.BuildRestResultFuncForMethod("CreateUpdateInstallPackage", new Type[] { typeof(global::TaskManager.API.Shared.REQMs.VersionsREQMs.CreateUpdateInstallPackageREQM),  })(Client, arguments);
            }

            /// <inheritdoc />
            System.Threading.Tasks.Task<global::System.Collections.Generic.List<global::TaskManager.API.Client.Models.InstallPackageSubSystemVM>>global::TaskManager.API.Client.Interfaces.IVersionREST.GetInstallPackageSubSystems()
            {
                var arguments = new object[] {  };
                // This is the interface path for the sub-system list; the public twin above sends
                // the same request.
                return (Task<global::System.Collections.Generic.List<global::TaskManager.API.Client.Models.InstallPackageSubSystemVM>>) requestBuilder.BuildRestResultFuncForMethod("GetInstallPackageSubSystems", new Type[] {  })(Client, arguments);
            }

            /// <inheritdoc />
            System.Threading.Tasks.Task<global::TaskManager.API.Client.Models.InstallPackageSubSystemVM>global::TaskManager.API.Client.Interfaces.IVersionREST.AddUpdateInstallPackageSubSystem(global::TaskManager.API.Shared.REQMs.VersionsREQMs.UpdateInstallPackageSubSystemREQM reqm)
            {
                var arguments = new object[] { reqm };
                // The Type array again names UpdateInstallPackageSubSystemREQM, matching the
                // interface parameter.
                return (Task<global::TaskManager.API.Client.Models.InstallPackageSubSystemVM>) requestBuilder.BuildRestResultFuncForMethod("AddUpdateInstallPackageSubSystem", new Type[] { typeof(global::TaskManager.API.Shared.REQMs.VersionsREQMs.UpdateInstallPackageSubSystemREQM),  })(Client, arguments);
            }

            /// <inheritdoc />
            System.Threading.Tasks.Task<bool>global::TaskManager.API.Client.Interfaces.IVersionREST.DeleteInstallPackageSubSystem(global::TaskManager.API.Shared.REQMs.VersionsREQMs.DeleteInstallPackageSubSystemREQM reqm)
            {
                var arguments = new object[] { reqm };
                // The boolean from the response body is passed straight through to the caller.
                return (Task<bool>) requestBuilder.BuildRestResultFuncForMethod("DeleteInstallPackageSubSystem", new Type[] { typeof(global::TaskManager.API.Shared.REQMs.VersionsREQMs.DeleteInstallPackageSubSystemREQM),  })(Client, arguments);
            }

            /// <inheritdoc />
            System.Threading.Tasks.Task<global::TaskManager.API.Client.Models.InstallPackageSubSystemVM>global::TaskManager.API.Client.Interfaces.IVersionREST.UpdateInstallPackageSubSystemComplete(global::TaskManager.API.Shared.REQMs.VersionsREQMs.CompleteInstallPackageSubSystemREQM reqm)
            {
                var arguments = new object[] { reqm };
                // The interface path for completing a sub-system builds the same request as the
                // public method.
                return (Task<global::TaskManager.API.Client.Models.InstallPackageSubSystemVM>) requestBuilder.BuildRestResultFuncForMethod("UpdateInstallPackageSubSystemComplete", new Type[] { typeof(global::TaskManager.API.Shared.REQMs.VersionsREQMs.CompleteInstallPackageSubSystemREQM),  })(Client, arguments);
            }

            /// <inheritdoc />
            System.Threading.Tasks.Task<global::System.Collections.Generic.List<global::TaskManager.API.Client.Models.InstallPackageCustomerVM>>global::TaskManager.API.Client.Interfaces.IVersionREST.GetInstallPackageCustomers()
            {
                var arguments = new object[] {  };
                // This is parameterless, so both arrays are empty as in the public
                // GetInstallPackageCustomers.
                return (Task<global::System.Collections.Generic.List<global::TaskManager.API.Client.Models.InstallPackageCustomerVM>>) requestBuilder.BuildRestResultFuncForMethod("GetInstallPackageCustomers", new Type[] {  })(Client, arguments);
            }

            /// <inheritdoc />
            System.Threading.Tasks.Task<global::TaskManager.API.Client.Models.InstallPackageCustomerVM>global::TaskManager.API.Client.Interfaces.IVersionREST.AddUpdateInstallPackageCustomer(global::TaskManager.API.Shared.REQMs.VersionsREQMs.AddUpdateInstallPackageCustomerREQM reqm)
            {
                var arguments = new object[] { reqm };
                // The AddUpdateInstallPackageCustomerREQM type in the array must match the
                // interface parameter for the lookup to succeed.
                return (Task<global::TaskManager.API.Client.Models.InstallPackageCustomerVM>) requestBuilder.BuildRestResultFuncForMethod("AddUpdateInstallPackageCustomer", new Type[] { typeof(global::TaskManager.API.Shared.REQMs.VersionsREQMs.AddUpdateInstallPackageCustomerREQM),  })(Client, arguments);
            }

            /// <inheritdoc />
            System.Threading.Tasks.Task<bool>global::TaskManager.API.Client.Interfaces.IVersionREST.DeleteInstallPackageCustomer(global::TaskManager.API.Shared.REQMs.VersionsREQMs.DeleteInstallPackageCustomerREQM reqm)
            {
                var arguments = new object[] { reqm };
                // The Task<bool> result comes from the response body, as in the public delete
                // method.
                return (Task<bool>) requestBuilder.BuildRestResultFuncForMethod("DeleteInstallPackageCustomer", new Type[] { typeof(global::TaskManager.API.Shared.REQMs.VersionsREQMs.DeleteInstallPackageCustomerREQM),  })(Client, arguments);
            }

            /// <inheritdoc />
            System.Threading.Tasks.Task<global::TaskManager.API.Client.Models.InstallPackageCustomerVM>global::TaskManager.API.Client.Interfaces.IVersionREST.UpdateInstallPackageCustomerComplete(global::TaskManager.API.Shared.REQMs.VersionsREQMs.CompleteInstallPackageCustomerREQM reqm)
            {
                var arguments = new object[] { reqm };
                // The cast names InstallPackageCustomerVM, the declared result of the interface
                // method.
                return (Task<global::TaskManager.API.Client.Models.InstallPackageCustomerVM>) requestBuilder.BuildRestResultFuncForMethod("UpdateInstallPackageCustomerComplete", new Type[] { typeof(global::TaskManager.API.Shared.REQMs.VersionsREQMs.CompleteInstallPackageCustomerREQM),  })(Client, arguments);
            }

            /// <inheritdoc />
            System.Threading.Tasks.Task<global::System.Collections.Generic.List<global::TaskManager.API.Client.Models.Shared.SubSystemVM>>global::TaskManager.API.Client.Interfaces.IVersionREST.GetSubSystems(global::TaskManager.API.Shared.DTO.IDS projects)
            {
                var arguments = new object[] { projects };
                // This is the interface path for GetSubSystems, taking the same IDS argument and
                // returning the same SubSystemVM list as the public method.
                return (Task<global::System.Collections.Generic.List<global::TaskManager.API.Client.Models.Shared.SubSystemVM>>) requestBuilder.BuildRestResultFuncForMethod("GetSubSystems", new Type[] { typeof(global::TaskManager.API.Shared.DTO.IDS),  })(Client, arguments);
            }
        }
    }
}
#pragma warning restore
