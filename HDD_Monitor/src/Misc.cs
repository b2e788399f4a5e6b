/*
 * Starts the monitor's form and reports whether the foreground window covers the screen. Main
 * reads an optional first argument and lets the form's load decide whether to go on. It then runs
 * a message loop either with no main form (startup mode) or with the form as main window.
 * isFullScreen compares the foreground window's rectangle with the primary screen size from
 * user32, and any failure yields false.
 */
using System;
using System.Management;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace HDD_Monitor
{
	internal static class Program
	{
		/// <summary>
		/// Punto di ingresso principale dell'applicazione.
		/// </summary>
		[STAThread]
		static void Main(string[] args)
		{
            bool startup = false;

            // Only the first argument is checked and case is ignored, so "-STARTUP" also selects
            // startup mode; further arguments are ignored.
            if (args.Length > 0)
            {
                if(args[0].Equals("-startup", StringComparison.OrdinalIgnoreCase))
                    startup = true;
                          
                else
                    startup = false;
            }
			Application.EnableVisualStyles();
			Application.SetCompatibleTextRenderingDefault(false);

            frmHDD f = new frmHDD();
            // When load returns false no message loop starts, Main returns and the process ends.
            if (f.load(startup))
            {
                // Run() without a form does not tie the loop to f, so closing f does not end the
                // application.
                if (startup)
                    Application.Run();
                else
                    Application.Run(f);
            }
		}
	}
    public static class swForegroundWindowState
    {
        [StructLayout(LayoutKind.Sequential)]
        private struct AppPoint
        {
            public int x;
            public int y;
        }

        [DllImport("user32.dll")]
        static extern IntPtr GetForegroundWindow();

        [DllImport("user32.dll")]
        static extern int GetSystemMetrics(int nIndex);

        [DllImport("user32.dll")]
        static extern bool GetWindowRect(IntPtr hWnd, ref AppRectangle pRect);


        public static bool isFullScreen()
        {
            try
            {
                // Indices 1 and 0 are SM_CYSCREEN and SM_CXSCREEN; a zero result means the size
                // could not be read.
                var screenHeight = GetSystemMetrics(1);
                var screenWidth = GetSystemMetrics(0);

                if (screenWidth != 0 && screenHeight != 0)
                {
                    var handle = GetForegroundWindow();

                    if (handle.ToInt32() != 0)
                    {
                        AppRectangle AppRect = new AppRectangle();

                        if (GetWindowRect(handle, ref AppRect))
                        {
                            // Only size is compared, not position; with >= a 1936x1096 window on a
                            // 1920x1080 screen still counts as full screen.
                            if (AppRect.Bottom - AppRect.Top >= (screenHeight) && AppRect.Right - AppRect.Left >= (screenWidth)  )
                            {
                                return true;
                            }
                            else
                            {
                                return false;
                            }
                        }
                        else
                        {
                            return false;
                        }
                    }
                    else
                    {
                        return false;
                    }

                }
                else
                {
                    return false;
                }
            }
            catch(Exception)
            {
                return false;
             }
        }
    }
}
