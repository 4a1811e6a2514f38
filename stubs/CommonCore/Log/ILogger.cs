// Stand-in for the common core's logger interface, which can't be had here.
namespace JaldeMex.Common.CommonCore.Log
{
    public interface ILogger
    {
        void LogError(string format, params object[] args);
    }
}
