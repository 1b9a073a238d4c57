// Stand-in for the vendor's service kinds (Stimulsoft.Base.Services): the kind StiConfig.GetServices lists.
namespace Stimulsoft.Base.Services
{
    public enum StiLoadServiceType
    {
        Export
    }
}
