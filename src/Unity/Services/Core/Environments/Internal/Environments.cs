/*
 * Holds one Current string, readable by anyone but settable only inside this assembly.
 */
using Unity.Services.Core.Internal;

namespace Unity.Services.Core.Environments.Internal
{
    class Environments : IEnvironments, IServiceComponent
    {
        public string Current { get; internal set; }
    }
}
