// Stands in for Unity Gaming Services core (Unity.Services.Core): the two internal interfaces that the
// bundled Environments component implements.
namespace Unity.Services.Core.Internal
{
    public interface IServiceComponent
    {
    }
}

namespace Unity.Services.Core.Environments.Internal
{
    public interface IEnvironments
    {
        string Current { get; }
    }
}
