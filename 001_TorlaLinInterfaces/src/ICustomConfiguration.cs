/*
 * Declares the contract that classes exported by CustomConfiguresAdapterAttribute implement to
 * configure an adapter.
 */
using TalvaLio.Model;

namespace TorlaLinInterfaces
{
    public interface ICustomConfiguration
    {
        bool Configure(IAdapter adapter, object args);
    }
}
