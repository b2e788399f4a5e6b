/*
 * Drives frmHDD's start-up through load and checks the trial prompt, the licence refusal, and how
 * the worst drive status sets the title, the icon and the toast. Trial state lives in Profile and
 * carries over between tests, so the test that clears the trial mark sets it back in its finally
 * block.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using HDD_Monitor;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The program's start as Program.Main does it: new frmHDD(), then load.
    /// </summary>
    public class StartTests
    {
        /// <summary>
        /// Shared by both drives in each test, so the two drives get the same two threshold
        /// entries.
        /// </summary>
        static readonly byte[] THRESHOLDS = DriveFile.Thresholds(new[] { 5, 36 }, new[] { 194, 0 });

        [Fact]
        public void WithTheTrialMarkTheTrialWindowShowsTheTimeLeftAndContinueFillsTheDriveList()
        {
            Profile.SetTrialMark(true);
            Profile.ClearData();
            new DriveFile().Drive(0, "FIRST DISK", "A1", DriveFile.Attributes(new[] { 5, 100, 0 }, new[] { 194, 100, 30 }), THRESHOLDS)
                           .Drive(1, "SECOND DISK", "B2", DriveFile.Attributes(new[] { 5, 100, 0 }, new[] { 194, 100, 31 }), THRESHOLDS);
            frmHDD lForm = new frmHDD();
            string lPrompt = null;
            // The returned timer answers the trial form when it opens: it records the prompt text
            // and clicks Continue, which lets load carry on instead of blocking on the modal
            // window.
            Timer lContinue = Private.Answer<frmTrial>(t =>
            {
                lPrompt = Private.Get<RichTextBox>(t, "txtPrompt").Text;
                Private.Get<Button>(t, "btnContinueExit").PerformClick();
            });
            try
            {
                Assert.True(lForm.load(false));
                Assert.Contains("You have 13 days 23 hours remaining", lPrompt);
                Assert.EndsWith(" Trial", lForm.Text);

                ListView lDrives = Private.Get<ListView>(lForm, "lstHDD");
                // The list fills after load returns, so the count is polled until both drives
                // appear.
                Assert.True(Private.WaitFor(() => lDrives.Items.Count == 2));
                Assert.Equal("FIRST DISK", lDrives.Items[0].Text);
            }
            finally
            {
                // Stopping the answering timer and closing the form in finally keeps a failed
                // assert from leaving either of them behind for the next test.
                lContinue.Stop();
                Window.Close(lForm);
            }
        }

        [Fact]
        public void WithoutTheTrialMarkLoadEndsAtTheLicenceCheck()
        {
            Profile.SetTrialMark(false);
            List<string> lDialogs = new List<string>();
            frmHDD lForm = new frmHDD();
            Timer lAnswer = Private.CloseDialogs(lDialogs);
            try
            {
                // With the mark cleared, load returns false; two dialogs are recorded, and the
                // second one names the expired trial.
                Assert.False(lForm.load(false));
                Assert.Equal(2, lDialogs.Count);
                Assert.Contains("Trial Expired", lDialogs[1]);
            }
            finally
            {
                lAnswer.Stop();
                Window.Close(lForm);
                // Restores the mark so that later tests start in the trial state.
                Profile.SetTrialMark(true);
            }
        }

        [Theory]
        [InlineData("PredictFailure=1", "Status - Predicted to Fail", 3)]
        [InlineData("", "Status - OK", 1)]
        public void WorstStatusChoosesTheIconTitleAndWhetherTheToastStaysOpen(string pSecondDrive, string pTitle, int pIcon)
        {
            byte[] lAttributes = DriveFile.Attributes(new[] { 5, 100, 0 }, new[] { 194, 100, 30 });
            frmHDD lForm = Window.Start(new DriveFile().Drive(0, "FIRST DISK", "A1", lAttributes, THRESHOLDS).Drive(1, "SECOND DISK", "B2", lAttributes, THRESHOLDS, pSecondDrive));
            try
            {
                // For the PredictFailure row the title starts "Status - Predicted to Fail" and
                // large icon 3 is used; for the empty row it is "Status - OK" with icon 1.
                Assert.StartsWith(pTitle, lForm.Text);
                Assert.Same(Private.Get<System.Drawing.Icon[]>(lForm, "mLargeIcons")[pIcon], lForm.Icon);
                // A predicted failure asks for a toast that stays; the weekly one closes itself.
                tstStatus lToast = Application.OpenForms.OfType<tstStatus>().Single();
                // With icon 3 the hide timer must be off so the toast stays open; with icon 1 it
                // must be running.
                Assert.Equal(pIcon != 3, Private.Get<Timer>(lToast, "tsHideForm").Enabled);
            }
            finally
            {
                Window.Close(lForm);
            }
        }
    }
}
