/*
 * Drives MatchStudyForm through reflection, the way Program.Main opens it. The tests check Main's
 * exit code when no id is given, the window's title, tab count and icon, and what the private save
 * handler adds to the upload queue file. All the tests share the one tasks.json beside the
 * program, so the assembly attribute below turns off parallel test runs.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Newtonsoft.Json;
using NortaLix;
using NortaLix.Uplpad.POCO;
using NortaLix.Uplpad.Service;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace NortaLix.Tests
{
    /// <summary>
    /// The window as Program opens it. The local-folder job needs the consultation server stand-in
    /// listening where App.config points (tests/run.sh starts it).
    /// </summary>
    public class MatchStudyFormTests
    {
        private static T Field<T>(MatchStudyForm form, string name)
        {
            // GetField returns null for a name it can't find, so renaming the field makes this
            // line throw NullReferenceException.
            return (T)typeof(MatchStudyForm).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);
        }

        /// <summary>
        /// Returns how many times DelegateAddTaskComplete fired during one click, where 0 means
        /// nothing was queued. An exception from the handler reaches the caller wrapped in
        /// TargetInvocationException.
        /// </summary>
        private static int Save(string folder)
        {
            MatchStudyForm form = new MatchStudyForm("HZ42");
            Field<TextBox>(form, "txtDicomFilePath").Text = folder;
            int raised = 0;
            form.DelegateAddTaskComplete += (sender, e) => raised++;
            typeof(MatchStudyForm).GetMethod("btnSave_Click", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, new object[] { null, EventArgs.Empty });
            return raised;
        }

        private static List<Task> Queue()
        {
            // Reads the queue the same way TaskHandler.AddTask does, so a missing file counts as
            // an empty queue.
            return File.Exists(TaskHandler.QueueFilePath)
                ? JsonConvert.DeserializeObject<List<Task>>(File.ReadAllText(TaskHandler.QueueFilePath))
                : new List<Task>();
        }

        [Fact]
        public void StartNeedsAnIdAndOpensTheWindowWithItsThreeTabsAndIcon()
        {
            MethodInfo main = typeof(MatchStudyForm).Assembly.GetType("NortaLix.Program").GetMethod("Main", BindingFlags.Static | BindingFlags.NonPublic);
            // With no arguments Main returns 1 before it loads the cache or opens any window.
            Assert.Equal(1, main.Invoke(null, new object[] { new string[0] }));

            using (MatchStudyForm form = new MatchStudyForm("HZ42"))
            {
                Assert.Equal("关联影像", form.Text);
                Assert.Equal(3, Field<TabControl>(form, "tab").TabCount);
                Assert.Equal(16, form.Icon.Width);
            }
        }

        [Fact]
        public void LocalFolderIsRegisteredAndQueuedAfterTheTasksBeforeIt()
        {
            // File.Delete does not throw on a missing file; the delete lets the count below start
            // from zero.
            File.Delete(TaskHandler.QueueFilePath);
            string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            File.WriteAllText(Path.Combine(folder, "1.dcm"), "image");

            // Saving the same folder twice must queue two tasks, and their zip names must differ,
            // because each name carries a new Guid.
            Assert.Equal(1, Save(folder));
            Assert.Equal(1, Save(folder));

            List<Task> queue = Queue();
            Assert.Equal(2, queue.Count);
            Assert.NotEqual(queue[0].FileName, queue[1].FileName);
            Task task = queue[1];
            Assert.StartsWith("HZ42", task.FileName);
            Assert.EndsWith(".zip", task.FileName);
            // The server id is expected to equal the zip name without ".zip", for example
            // "HZ42_<guid>".
            Assert.Equal(task.FileName.Replace(".zip", ""), task.ServerId);
            Assert.Equal(folder, task.OriginalDirectory);
            Assert.Equal(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, task.FileName), task.GeneratedZipFilePath);
            Assert.Equal("new", task.Status);
        }

        [Fact]
        public void BlankOrMissingFolderQueuesNothing()
        {
            // Other tests may have left tasks in the shared queue, so only the change in the count
            // is checked.
            int before = Queue().Count;
            Assert.Equal(0, Save(""));
            // Both a blank path and a folder that does not exist must be turned down without
            // raising the event.
            Assert.Equal(0, Save(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"))));
            Assert.Equal(before, Queue().Count);
        }
    }
}
