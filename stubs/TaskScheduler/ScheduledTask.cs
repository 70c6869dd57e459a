// Stand-in for the operating system's task scheduler, which is not rebuilt here; not the real
// thing. A scheduled task as the stand-in keeps it: a name, when it first runs and how often it
// repeats, and the program it starts with its arguments.
using System;

namespace TaskScheduler
{
    /// <summary>
    /// How often a scheduled task runs again after its start.
    /// </summary>
    public enum TaskRepeat
    {
        Daily,
        Weekly
    }

    /// <summary>
    /// One scheduled task.
    /// </summary>
    public class ScheduledTask
    {
        public string Name { get; set; }
        public DateTime Start { get; set; }
        public TaskRepeat Repeat { get; set; }
        public string Program { get; set; }
        public string Arguments { get; set; }
    }
}
