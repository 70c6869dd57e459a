// Stand-in for the operating system's task scheduler, which is not rebuilt here; not the real
// thing. It only keeps the scheduled tasks in an XML file and lists, adds and removes them; it
// runs nothing.
using System;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace TaskScheduler
{
    /// <summary>
    /// The scheduled tasks kept in one file, one task element each. Attribute values round-trip
    /// exactly, quotes, spaces and line breaks included.
    /// </summary>
    public class TaskStore
    {
        private readonly string file;

        public TaskStore(string file)
        {
            this.file = file;
        }

        /// <summary>
        /// The tasks in the file, in the order they were added; none when there is no file.
        /// </summary>
        public ScheduledTask[] GetTasks()
        {
            if (!File.Exists(file))
                return new ScheduledTask[0];
            return XDocument.Load(file).Root.Elements("task").Select(e => new ScheduledTask
            {
                Name = (string)e.Attribute("name"),
                Start = (DateTime)e.Attribute("start"),
                Repeat = (TaskRepeat)Enum.Parse(typeof(TaskRepeat), (string)e.Attribute("repeat")),
                Program = (string)e.Attribute("program"),
                Arguments = (string)e.Attribute("arguments")
            }).ToArray();
        }

        /// <summary>
        /// Adds the task, replacing a task of the same name.
        /// </summary>
        public void Add(ScheduledTask task)
        {
            ScheduledTask[] tasks = GetTasks().Where(t => t.Name != task.Name).Concat(new[] { task }).ToArray();
            Write(tasks);
        }

        /// <summary>
        /// Removes the task of that name, if there is one.
        /// </summary>
        public void Remove(string name)
        {
            Write(GetTasks().Where(t => t.Name != name).ToArray());
        }

        private void Write(ScheduledTask[] tasks)
        {
            new XDocument(new XElement("tasks", tasks.Select(t => new XElement("task",
                new XAttribute("name", t.Name),
                new XAttribute("start", t.Start),
                new XAttribute("repeat", t.Repeat.ToString()),
                new XAttribute("program", t.Program),
                new XAttribute("arguments", t.Arguments))))).Save(file);
        }
    }
}
