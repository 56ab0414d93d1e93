using System;
using System.Collections.Generic;
using System.IO;
using Newtonsoft.Json;
using NortaLix.Uplpad.POCO;

namespace NortaLix.Uplpad.Service
{
    /// <summary>
    /// The upload queue, kept as a JSON list in a file beside the program so that queued tasks
    /// outlive the window.
    /// </summary>
    public static class TaskHandler
    {
        public static readonly string QueueFilePath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "tasks.json");

        public static void AddTask(Task task)
        {
            List<Task> tasks = File.Exists(QueueFilePath)
                ? JsonConvert.DeserializeObject<List<Task>>(File.ReadAllText(QueueFilePath))
                : new List<Task>();
            tasks.Add(task);
            File.WriteAllText(QueueFilePath, JsonConvert.SerializeObject(tasks, Formatting.Indented));
        }
    }
}
