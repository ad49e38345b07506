using System;
using System.Threading;

namespace Telvibex.Common.App.Interaction.Provider
{
    /// <summary>
    /// Once started, raises OnConnectionHaveToCheck every given number of seconds, on a thread of
    /// the thread pool.
    /// </summary>
    public class ServiceConnectionWatchProvider : IDisposable
    {
        private readonly TimeSpan _interval;
        private Timer _timer;

        public ServiceConnectionWatchProvider(int seconds)
        {
            _interval = TimeSpan.FromSeconds(seconds);
        }

        public event Action OnConnectionHaveToCheck;

        public void Start()
        {
            _timer = new Timer(delegate { OnConnectionHaveToCheck?.Invoke(); }, null, _interval, _interval);
        }

        public void Dispose()
        {
            _timer?.Dispose();
        }
    }
}
