/*
 * Runs one external task as a child process behind a small progress window and ends the launcher
 * with an exit code that reports how the task ended. The constructor reads string flags ("1", "2"
 * and so on), configures the Process and calls StartTask, which starts it, sets its priority and,
 * when output is redirected, begins asynchronous line reads. Output lines arrive on pool threads
 * in mTask_OutputDataReceived, which answers yes/no prompts via WriteInput and passes each line to
 * UpdateOutputTextbox, where a percentage, if present, drives the progress bar. The Exited event,
 * the 2-second poll timer, the Cancel button and stderr output all end in RaiseClose, and
 * frmLauncher_FormClosing then picks the final Environment.ExitCode from the shared flags.
 */
using System;
using System.Drawing;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Threading;
using System.Diagnostics;

namespace TaskLauncher
{
    public partial class frmLauncher : Form
    {
        /// <summary>
        /// Values match the Win32 nCmdShow codes taken by ShowWindow; Maximize and ShowMaximized
        /// share 3, and the code below passes the Hide value 0 directly.
        /// </summary>
        public enum WindowState : int
        {
            Hide = 0,
            ShowNormal = 1,
            ShowMinimized = 2,
            ShowMaximized = 3,
            Maximize = 3,
            ShowNormalNoActivate = 4,
            Show = 5,
            Minimize = 6,
            ShowMinNoActivate = 7,
            ShowNoActivate = 8,
            Restore = 9,
            ShowDefault = 10,
            ForceMinimized = 11,
        }
        [DllImport("user32.dll")]
        static extern bool ShowWindow(IntPtr hWnd, uint pWindowState);

        /// <summary>
        /// Used with Invoke so UpdateOutputTextbox can re-enter itself on the UI thread.
        /// </summary>
        public delegate void UpdateTextBox(string eData);

        /// <summary>
        /// Used with Invoke so RaiseClose can re-enter itself on the UI thread.
        /// </summary>
        public delegate void RaiseCloseUpdate();

        /// <summary>
        /// Exit codes the launcher reports in place of the task's own code: 0 on immediate exit, -1
        /// on a launcher failure, -2 when the task is cut short, -3 and -4 when a restart prompt
        /// was accepted or refused.
        /// </summary>
        private int EXIT_CODE_OK = 0;
        private int EXIT_CODE_ERROR = -1;
        private int EXIT_CODE_CLOSED_BEFORE_FINISH = -2;
        private int EXIT_CODE_REQUESTED_RESTART = -3;
        private int EXIT_CODE_REQUESTED_RESTART_DENIED = -4;

        private Process mTask = new Process();
        /// <summary>
        /// Holds the priority flag "0" to "4" from the command line; StartTask maps it to a
        /// ProcessPriorityClass.
        /// </summary>
        private string mPriority = "1";
        private bool mImmediateExit = false;
        private bool mHideLauncher = false;
        private bool mCanRedirectStreams = false;
        private bool mSayYesToAll = false;
        private bool mAllowRestart = false;
        /// <summary>
        /// Set from output-reading threads when a restart prompt is answered; read later by
        /// mTask_Exited and frmLauncher_FormClosing to choose the exit code.
        /// </summary>
        private bool mRequestedRestart = false;
        private bool mRequestedRestartedDenied = false;
        /// <summary>
        /// Set by the Cancel button before it kills the task, so the exit and closing handlers
        /// report -2 rather than the killed task's code.
        /// </summary>
        private bool mRequestClose = false;
        private bool mClosing = false;
        /// <summary>
        /// Takes the first run of digits followed by "%" or " percent complete", ignoring case:
        /// "Stage 3: 42 percent complete" yields 42, because "3" is not followed by either suffix.
        /// </summary>
        private Regex mPercentComplete = new Regex("[0-9]+(?=%)|[0-9]+(?= percent complete)", RegexOptions.Compiled | RegexOptions.IgnoreCase);

        /// <summary>
        /// Starting values only; the constructor recomputes all four sizes from the laid-out
        /// controls.
        /// </summary>
        private int mFormFullHeight = 349;
        private int mFormFullWidth = 494;
        private int mFormStartHeight = 159;
        private int mFormStartWidth = 494;

        private int mintAnimationIndex = 0;
        /// <summary>
        /// One Icon per ImageList frame, built in the constructor so the form's title-bar icon can
        /// animate with the picture box.
        /// </summary>
        private Icon[] mAnimatedIcons = new Icon[9];
        private bool mForwardAnimation = true;

        //Constructor
        public frmLauncher(string pTaskName, string pTaskPath, string pArgs, string pPriority, string pShellExecute, string pExitAfterStart, 
                           string pCanRedirectStreams, string pSayYesToAll, string pAllowRestart)
        {
            try
            {
                InitializeComponent();
                // The start size is the compact layout from the designer, with the output log
                // below the visible area.
                mFormStartHeight = this.Height;
                mFormStartWidth = this.Width;
                // Full height reaches 48 pixels past the log box; with the designer values that is
                // 154 + 145 + 48 = 347.
                mFormFullHeight = txtOutput.Location.Y + txtOutput.Height + 48;
                mFormFullWidth = this.Width;
                // Calling CreateGraphics makes the text box create its window handle, which
                // InvokeRequired and Invoke in UpdateOutputTextbox depend on.
                txtOutput.CreateGraphics();
                FormClosing += new FormClosingEventHandler(frmLauncher_FormClosing);

                try
                {
                    Bitmap lvBitmap = null;
                    Icon lvIcon = null;
                    //Setup task icon animation array
                    for (int i = 0; i < imageAnimation.Images.Count; i++)
                    {
                        lvBitmap = new Bitmap(imageAnimation.Images[i]);
                        // GetHicon turns each frame into a native icon handle so it can serve as
                        // the form icon.
                        lvIcon = System.Drawing.Icon.FromHandle(lvBitmap.GetHicon());
                        mAnimatedIcons[i] = lvIcon;
                    }
                    pbTaskIcon.Image = imageAnimation.Images[0];
                    this.Icon = mAnimatedIcons[0];
                }
                catch (Exception ex) { }

                // An empty task name gives a generic window title; otherwise the name is appended
                // to the title.
                if (pTaskName == "")
                {
                    this.Text = "Synodex Task Launcher";
                }
                else
                {
                    this.Text = "Synodex HDD Monitor: " + pTaskName;
                }
                
                lblTask.Text = pTaskName;
                // lblTask is AutoSize, so lblProgress is moved to begin right where the task name
                // ends.
                lblProgress.Location = new Point((lblTask.Location.X + lblTask.Width), lblProgress.Location.Y);

                //Setup the task's process
                mTask.StartInfo.FileName = pTaskPath;
                mTask.StartInfo.Arguments = pArgs;

                // Only the exact string "1" enables shell execution; any other value, null
                // included, disables it.
                if (pShellExecute == "1")     { mTask.StartInfo.UseShellExecute = true; }
                else                          { mTask.StartInfo.UseShellExecute = false; }

                // Stream redirection works only without shell execution, so both flags must allow
                // it; otherwise the View Log button is hidden because no output can be captured.
                if (!mTask.StartInfo.UseShellExecute && pCanRedirectStreams == "1")
                {
                    mCanRedirectStreams = true;
                    mTask.StartInfo.RedirectStandardOutput = true;
                    mTask.StartInfo.RedirectStandardError = true;
                    mTask.StartInfo.RedirectStandardInput = true;
                }
                else
                {
                    mCanRedirectStreams = false;
                    btnViewLog.Visible = false;
                }

                if (pSayYesToAll == "1")      { mSayYesToAll = true; }
                else                          { mSayYesToAll = false; }

                // These handlers fire only after BeginOutputReadLine and BeginErrorReadLine are
                // called in StartTask.
                mTask.OutputDataReceived += new DataReceivedEventHandler(mTask_OutputDataReceived);

                mTask.ErrorDataReceived += new DataReceivedEventHandler(mTask_ErrorDataReceived);

                mTask.Exited += new EventHandler(mTask_Exited);

                mPriority = pPriority;

                if (pAllowRestart == "1")     { mAllowRestart = true; }
                else                          { mAllowRestart = false; }

                // "1" closes the launcher right after starting the task, "2" keeps it open but
                // never shows it, and any other value shows it; with "1" mHideLauncher keeps its
                // false default.
                if (pExitAfterStart == "1")
                {
                    mImmediateExit = true;
                }
                else if (pExitAfterStart == "2")
                {
                    mImmediateExit = false;
                    mHideLauncher = true;
                }
                else
                {
                    mImmediateExit = false;
                    mHideLauncher = false;
                }

                // When the launcher itself is shown, the task is started without a window of its
                // own, so progress is seen only in this form.
                if (!mHideLauncher)
                {
                    mTask.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
                    mTask.StartInfo.CreateNoWindow = true;
                }

                //Run the task
                StartTask();
                                
            }
            catch (Exception ex)
            {
                // Any setup or start failure is shown and then ends the launcher with code -1.
                MessageBox.Show(ex.Message, "Task Launcher Error");
                Environment.ExitCode = EXIT_CODE_ERROR;
                this.Close();
            }
        }

        /// <summary>
        /// Lets callers learn whether the "2" mode was chosen, in which case the form is kept
        /// hidden.
        /// </summary>
        public bool GetHideInterface()
        {
            return mHideLauncher;
        }

        /// <summary>
        /// Allow us to access the Close() method from other threads
        /// </summary>
        public void RaiseClose()
        {
            // Exit and data events run on pool threads, so the call is marshalled to the UI thread
            // before Close.
            if (this.InvokeRequired)
            {
                this.Invoke(new RaiseCloseUpdate(RaiseClose));
                return;
            }
            this.Close();
        }

        /// <summary>
        /// Form closing event - set exit code and clean up
        /// </summary>
        public void frmLauncher_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Mono's Application.Exit raises FormClosing again on the open form.
            if (mClosing) return;
            // Set first so the body runs once per launcher even if closing is raised again.
            mClosing = true;

            try
            {
                // In immediate-exit mode the task is left running and the launcher reports success
                // without touching it.
                if (mImmediateExit)
                {
                    Environment.ExitCode = EXIT_CODE_OK;
                }
                else
                {
                    tsAnimateIcon.Stop();
                    //If the task is still running, close it
                    if (!mTask.HasExited)
                    {
                        // Asks the task to close by messaging its main window; a task without a
                        // window is not ended by this.
                        mTask.CloseMainWindow();
                    }

                    //If the form was closed from the cancel button, we already set the exit code.
                    if (!mRequestClose)
                    {
                        // Exit code priority: accepted restart (-3), refused restart (-4), the
                        // task's own code if it has ended, otherwise -2 for a task still running.
                        if (mRequestedRestart)
                        {
                            Environment.ExitCode = EXIT_CODE_REQUESTED_RESTART;

                            //Now restart in 5 seconds
                            Process.Start("shutdown", "/r /t 5");
                        }
                        else if (mRequestedRestartedDenied)
                        {
                            Environment.ExitCode = EXIT_CODE_REQUESTED_RESTART_DENIED;
                        }
                        else if (mTask.HasExited)
                        {
                            Environment.ExitCode = mTask.ExitCode;
                        }
                        else
                        {
                            Environment.ExitCode = EXIT_CODE_CLOSED_BEFORE_FINISH;
                        }
                    }
                    else
                    {
                        Environment.ExitCode = EXIT_CODE_CLOSED_BEFORE_FINISH;
                    }

                    // Ends the message loop for the whole application, not just this form.
                    Application.Exit();
                }
                
            }
            catch (Exception ex) { }
        }

        /// <summary>
        /// Starts processing the command.
        /// </summary>
        public void StartTask()
        {
            try
            {
                mTask.Start();
                // Caps the task's maximum working set at its minimum working set. A task that has
                // already finished (diskperf and lodctr are quick) has none to cap.
                try { mTask.MaxWorkingSet = mTask.MinWorkingSet; }
                catch (InvalidOperationException) { }

                if (mImmediateExit)
                {
                    // With immediate exit, the form closes at once and frmLauncher_FormClosing
                    // sets code 0.
                    RaiseClose();
                }
                else
                {
                    //Set process timer
                    tsCheckForExit.Start();

                    //Try to set process priority
                    try
                    {
                    // Maps "0" to "4" onto BelowNormal through RealTime; any other value falls
                    // back to Normal, and a task that already ended throws
                    // InvalidOperationException, which is ignored.
                    if (mPriority == "0") { mTask.PriorityClass = ProcessPriorityClass.BelowNormal; }
                    else if (mPriority == "1") { mTask.PriorityClass = ProcessPriorityClass.Normal; }
                    else if (mPriority == "2") { mTask.PriorityClass = ProcessPriorityClass.AboveNormal; }
                    else if (mPriority == "3") { mTask.PriorityClass = ProcessPriorityClass.High; }
                    else if (mPriority == "4") { mTask.PriorityClass = ProcessPriorityClass.RealTime; }
                    else { mTask.PriorityClass = ProcessPriorityClass.Normal; }
                    }
                    catch (InvalidOperationException) { }

                    if (mCanRedirectStreams)
                    {
                        // Asynchronous reads must start after Start and only when the streams are
                        // redirected; they raise one event per line received.
                        mTask.BeginOutputReadLine();
                        mTask.BeginErrorReadLine();
                    }

                    try
                    {
                        // A short wait gives the task time to create its main window before the
                        // handle is read and hidden with code 0 (Hide).
                        Thread.Sleep(80);
                        if (!mTask.HasExited && !mHideLauncher) { ShowWindow(mTask.MainWindowHandle, 0); }

                        if (!mHideLauncher)
                        {
                            // The launcher stays invisible in "2" mode; otherwise it is brought
                            // forward once the task is running.
                            this.Activate();
                            this.Show();
                        }
                    }
                    catch (Exception ex) { }
                }

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Task Launcher Error");
                Environment.ExitCode = EXIT_CODE_ERROR;
                this.Close();
            }
        }

        /// <summary>
        /// Hides Form.ShowDialog so a task that has already ended returns Cancel without showing
        /// the modal window; errors also return Cancel.
        /// </summary>
        protected DialogResult ShowDialog()
        {
            try
            {
                if (!mTask.HasExited)
                {
                    return base.ShowDialog();
                }

                return DialogResult.Cancel;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Task Launcher Error");
                return DialogResult.Cancel;
            }
        }

        /// <summary>
        /// Event that fires after the process exits
        /// </summary>
        public void mTask_Exited(object sender, EventArgs e)
        {
            try
            {
                // Same ordering as frmLauncher_FormClosing without the refused-restart case;
                // frmLauncher_FormClosing sets the code again when it runs.
                if (mRequestedRestart)
                {
                    Environment.ExitCode = EXIT_CODE_REQUESTED_RESTART;
                }
                else if (mRequestClose)
                {
                    Environment.ExitCode = EXIT_CODE_CLOSED_BEFORE_FINISH;
                }
                else
                {
                    Environment.ExitCode = mTask.ExitCode;
                }

                RaiseClose();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Error");
                Environment.ExitCode = EXIT_CODE_ERROR;
                RaiseClose();
            }
        }

        /// <summary>
        /// Used for sending input to the command
        /// </summary>
        public void WriteInput(string pValue)
        {
            try
            {
                // Writes only when standard input was redirected and the task is still running;
                // otherwise the answer is silently dropped.
                if (mTask.StartInfo.RedirectStandardInput && !mTask.HasExited)
                {
                    mTask.StandardInput.WriteLine(pValue);
                    // Flushing sends the answer at once, since the task is waiting on its prompt.
                    mTask.StandardInput.Flush();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Error");
                Environment.ExitCode = EXIT_CODE_ERROR;
                mTask.CloseMainWindow();
                // A failed write ends both the task and the launcher with code -1.
                RaiseClose();
            }
        }

        /// <summary>
        /// Updates the output textbox on the form from multiple threads
        /// </summary>
        /// <param name="eData"></param>
        public void UpdateOutputTextbox(string eData)
        {
            // Stays 0 unless the matched digits parse.
            int lvPercent = 0;

            try
            {
                //If this is a cross-thread call we have to invoke
                if (txtOutput.InvokeRequired)
                {
                    // Invoke blocks the reading thread until the UI thread has appended the line,
                    // so lines appear in arrival order.
                    txtOutput.Invoke(new UpdateTextBox(this.UpdateOutputTextbox), new object[] { eData });
                }
                else
                {
                    // Blank or whitespace-only lines are not logged.
                    if (eData.Trim() != "")
                    {
                        txtOutput.AppendText(eData + Environment.NewLine);

                        //Now see if we can update our completion indicator
                        Match lvMatch = mPercentComplete.Match(eData);
                        if (lvMatch.Success)
                        {
                            if (Int32.TryParse(lvMatch.Value, out lvPercent))
                            {
                                // Values outside 0 to 100, such as "250%", are logged but leave
                                // the progress bar unchanged.
                                if (lvPercent >= 0 && lvPercent <= 100)
                                {
                                    pbTaskCompletion.Value = lvPercent;
                                    pbTaskCompletion.Visible = true;
                                }
                            }
                        }
                    }
                }
                
            }
            catch (Exception ex) { }
            
        }

        /// <summary>
        /// Event that fires when data comes in.
        /// This is used to capture headless commands output and send any input that might be needed.
        /// </summary>
        public void mTask_OutputDataReceived(object sender, DataReceivedEventArgs eData)
        {
            try
            {
                // Data is null on the event raised when the output stream ends, so nothing is
                // written or logged then.
                if (eData != null && eData.Data != null)
                {
                    //Check for restart question
                    if (eData.Data.Contains("system restarts") || eData.Data.Contains("schedule this volume"))
                    {
                        // A restart prompt is accepted only when both restart and yes-to-all are
                        // allowed; the flag set here decides between exit codes -3 and -4.
                        if (mAllowRestart && mSayYesToAll)
                        {
                            WriteInput("Y");
                            mRequestedRestart = true;
                        }
                        else
                        {
                            WriteInput("N");
                            mRequestedRestartedDenied = true;
                        }
                    }
                    //Check for dismount question
                    else if (eData.Data.Contains("dismounted") || eData.Data.Contains("force a dismount"))
                    {
                        // Dismount prompts depend only on yes-to-all; no exit-code flag is
                        // recorded for them.
                        if (mSayYesToAll)           { WriteInput("Y"); }
                        else                        { WriteInput("N"); }
                    }

                    //Update output textbox
                    UpdateOutputTextbox(eData.Data);
                }
            }
            catch (Exception ex) { }
        }

        /// <summary>
        /// Event that fires when error data comes in from a task.
        /// We use this to capture error info.
        /// </summary>
        public void mTask_ErrorDataReceived(object sender, DataReceivedEventArgs eData)
        {
            try
            {
                // Any error-stream event ends a running task and reports -2; the launcher then
                // closes whether or not the task had already finished.
                if (!mTask.HasExited)
                {
                    mTask.CloseMainWindow();
                    Environment.ExitCode = EXIT_CODE_CLOSED_BEFORE_FINISH;
                }

                RaiseClose();

                Application.Exit();
            }
            catch (Exception ex)
            {
                RaiseClose();

                Application.Exit();
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                if (!mTask.HasExited)
                {
                    // Set before the kill so the exit and closing handlers report -2 rather than
                    // the killed task's own code.
                    mRequestClose = true;
                    mTask.CloseMainWindow();
                    // Kill follows CloseMainWindow so a task that ignores the close request is
                    // still stopped.
                    mTask.Kill();
                    Environment.ExitCode = EXIT_CODE_CLOSED_BEFORE_FINISH;
                }

                RaiseClose();
            }
            catch (Exception ex)
            {
                // On failure a second kill is attempted, the error shown and code -1 set; a hidden
                // launcher exits the application directly instead of closing the form.
                try
                {
                    mTask.Kill();
                }
                catch (Exception ex2)
                {}

                MessageBox.Show(ex.Message, "Error");
                Environment.ExitCode = EXIT_CODE_ERROR;
                if (!mHideLauncher) { RaiseClose(); }
                else { Application.Exit(); }
            }
        }
        private void tsCheckForExit_Tick(object sender, EventArgs e)
        {
            //For tasks whose exit event is not raised
            try
            {
                // Every 2 seconds, a task that has ended passes its own exit code on and ends the
                // launcher.
                if (mTask.HasExited)
                {
                    Environment.ExitCode = mTask.ExitCode;
                    if (!mHideLauncher) { RaiseClose(); }
                    else { Application.Exit(); }
                }

                // Acts only while the start style is Normal and flips it to Hidden, so it runs at
                // most once before the condition turns false.
                if (!mHideLauncher && mTask.StartInfo.WindowStyle == ProcessWindowStyle.Normal)
                {
                    mTask.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
                    //Also check to see if we need to hide a rogue task window
                    try
                    { if (!mTask.HasExited && !mHideLauncher) { ShowWindow(mTask.MainWindowHandle, 0); } }
                    catch (Exception ex2) { }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Task Launcher Error");
                Environment.ExitCode = EXIT_CODE_ERROR;
                RaiseClose();

            }
        }

        /// <summary>
        /// Ping-pongs through the frames every 50 ms: with 8 frames the index runs 0 to 7, steps to
        /// 8, is clamped back to 7 and reversed, so each end frame is shown twice in a row.
        /// </summary>
        private void tsAnimateIcon_Tick(object sender, EventArgs e)
        {
            try
            {
                //Check bounds
                if (mintAnimationIndex < 0)
                {
                    mintAnimationIndex = 0;
                    mForwardAnimation = true;
                }
                if (mintAnimationIndex >= imageAnimation.Images.Count)
                {
                    mintAnimationIndex = imageAnimation.Images.Count - 1;
                    mForwardAnimation = false;
                }

                pbTaskIcon.Image = imageAnimation.Images[mintAnimationIndex];
                // Shares the index with the picture box, so the title-bar icon and the image stay
                // on the same frame.
                this.Icon = mAnimatedIcons[mintAnimationIndex];

                //Move index
                if (mForwardAnimation) { mintAnimationIndex++; }
                else { mintAnimationIndex--; }
            }
            catch (Exception ex) { }
        }

        private void btnViewLog_Click(object sender, EventArgs e)
        {
            try
            {
                // The button caption doubles as the toggle state between the compact and full
                // sizes worked out in the constructor.
                if (btnViewLog.Text == "View Log")
                {
                    btnViewLog.Text = "Hide Log";
                    this.Height = mFormFullHeight;
                    this.Width = mFormFullWidth;
                }
                else
                {
                    btnViewLog.Text = "View Log";
                    this.Height = mFormStartHeight;
                    this.Width = mFormStartWidth;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Task Launcher Error");
            }
        }
    }
}
