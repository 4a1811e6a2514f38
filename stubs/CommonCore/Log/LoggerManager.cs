// Stand-in for the common core's logger manager, which can't be had here: each logger writes
// its errors to the standard error stream, after its own name.
namespace JaldeMex.Common.CommonCore.Log
{
    using System;

    public static class LoggerManager
    {
        public static ILogger Get(string name)
        {
            return new Logger(name);
        }

        private class Logger : ILogger
        {
            private readonly string _name;

            public Logger(string name)
            {
                _name = name;
            }

            public void LogError(string format, params object[] args)
            {
                Console.Error.WriteLine("{0}: {1}", _name, args.Length == 0 ? format : string.Format(format, args));
            }
        }
    }
}
