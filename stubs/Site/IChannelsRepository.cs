// Stand-in for the Site module's channel repository, which is not part of this module.
// UserCardsManager takes it in its constructor and calls nothing on it, so it has no members; the
// class lets the container create UserCardsManager.
using Volo.Abp.DependencyInjection;

namespace QuaviNia.XTime.Site.Site
{
    public interface IChannelsRepository
    {
    }

    public class ChannelsRepository : IChannelsRepository, ITransientDependency
    {
    }
}
