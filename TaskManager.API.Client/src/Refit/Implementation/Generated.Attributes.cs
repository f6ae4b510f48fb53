#pragma warning disable
namespace Refit.Implementation
{
    using System.Net.Http;
    using TaskManager.API.Shared;
    using TaskManager.API.Shared.DTO;
    using TaskManager.API.Shared.Entities;
    using TaskManager.API.Shared.Filters;
    using TaskManager.API.Shared.Models;
    using TaskManager.API.Shared.Models.Reports;
    using TaskManager.API.Shared.REQMs;

    /// <inheritdoc />
    [global::System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::TaskManager.API.ClientRefitInternalGenerated.Preserve]
    [global::System.Reflection.Obfuscation(Exclude=true)]
    [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]

    internal static partial class Generated
    {
    }
}
#pragma warning restore
