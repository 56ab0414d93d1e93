using System;
using System.Windows.Forms;

namespace NortaLix
{
    static class Program
    {
        /// <summary>
        /// Opens 关联影像 for the consultation whose id is the first argument, after reading the
        /// received studies under the current directory into the cache.
        /// </summary>
        [STAThread]
        static int Main(string[] args)
        {
            if (args.Length < 1 || string.IsNullOrWhiteSpace(args[0]))
            {
                Console.Error.WriteLine("用法: NortaLix.exe <会诊ID>");
                return 1;
            }
            CacheData.CacheImage.Load(Environment.CurrentDirectory);
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new MatchStudyForm(args[0]));
            return 0;
        }
    }
}
