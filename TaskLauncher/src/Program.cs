using System;
using System.Windows.Forms;

namespace TaskLauncher
{
    static class Program
    {
        /// <summary>
        /// The monitor passes quoted fields in this order: [0] tool, [1] tool arguments, [2] priority,
        /// [3] status text, [4] shell execute, [5] exit after start, [6] redirect streams,
        /// [7] say yes to all, [8] allow restart. Fields it leaves out mean "0".
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            Func<int, string> field = i => i < args.Length ? args[i] : "0";
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            frmLauncher f = new frmLauncher(field(3), field(0), field(1), field(2), field(4), field(5), field(6), field(7), field(8));
            // Exit-after-start and a failed start close the form inside its constructor.
            if (f.IsDisposed)
                return;
            if (f.GetHideInterface())
                Application.Run();
            else
                Application.Run(f);
        }
    }
}
