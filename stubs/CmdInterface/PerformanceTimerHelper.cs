// Stand-in for the CAD host add-in's scope timer (assembly CmdInterface): times a scope and traces its duration.
using System;
using System.Diagnostics;

namespace CmdInterface
{
    public sealed class PerformanceTimerHelper : IDisposable
    {
        private readonly string m_scope;
        private readonly Stopwatch m_watch;

        public PerformanceTimerHelper(string scope, bool enabled)
        {
            m_scope = scope;
            if (enabled)
                m_watch = Stopwatch.StartNew();
        }

        public void Dispose()
        {
            if (m_watch == null)
                return;
            m_watch.Stop();
            Trace.WriteLine(m_scope + ": " + m_watch.ElapsedMilliseconds + " ms");
        }
    }

    /// <summary>Host event type; 002 only names it in an alias.</summary>
    public class Event
    {
    }
}
