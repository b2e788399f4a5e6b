/*
 * Checks a drive's uncorrectable sector count against configured limits and, when the count
 * reaches the maximum, records a warning, optionally emails it and adds history entries. Process
 * reads all thresholds and switches from swConfig, and hands logging and duplicate checks to
 * swStatusLogging. Whether an alert repeats depends on the value that alreadyLoggedGenericHigher
 * returns within pTimeLimit.
 */
namespace HDD_Monitor
{
   public static class swMonitorUncorrectableSectorCount
   {
      private const int ATTRIBUTE_TYPE = 3; //highest attribute type. Errors for both severe and warning logged with same attribute type.
      #region Process

      public static int Process(string pSerialNumber, string pModelNumber, int pCurrentCount, long pTimeLimit, ref bool pIsSevere)
      {
         // Cleared first so callers see false whenever monitoring is off or the count is under the
         // maximum.
         pIsSevere = false;
         if (swConfig.getMonitorUncorrectableSectorCount())
         {
            if (pCurrentCount >= swConfig.getMaxUncorrectableSectorCount())
            {
               // Severe margin is the SevereWarning percentage of the maximum, truncated; e.g. max
               // 10 and 5 percent give 0.5, which becomes 0.
               int vSevereBuffer = (int)((float)swConfig.getMaxUncorrectableSectorCount() / 100 * swConfig.getSevereWarning());
               // A floor of 2 keeps severe strictly above the plain warning level for small
               // maximums; with max 10 the severe level is 12.
               if (vSevereBuffer < 2)
               {
                  vSevereBuffer = 2;
               }
               vSevereBuffer = swConfig.getMaxUncorrectableSectorCount() + vSevereBuffer;

               string Msg = "";

               if (pCurrentCount >= vSevereBuffer)
               {
                  pIsSevere = true;
                  Msg += "Severe ";
               }
               else
               {
                  pIsSevere = false;
               }

               int vAlreadyLogged = swStatusLogging.alreadyLoggedGenericHigher(pSerialNumber, "Uncorrectable Sector Warning", pTimeLimit, ATTRIBUTE_TYPE, pCurrentCount, true);
               // Only results 0 and 1 add a log entry and send email; any other value skips
               // straight to the history entry.
               if (vAlreadyLogged == 1 || vAlreadyLogged == 0)
               {
                  swStatusLogging.addLogGenericHigher(pSerialNumber, "Uncorrectable Sector Warning", ATTRIBUTE_TYPE, pCurrentCount.ToString(), true);

                  //If email alert turned on, email following message.
                  string vFinalWarning = "";
                  // A result of 1 marks this alert as the last one, so the email is tagged as a
                  // final warning.
                  if (vAlreadyLogged == 1)
                  {
                     vFinalWarning = " *Final Warning*";
                  }

                  if (swConfig.getEmailAlert())
                  {
                     try
                     {
                        string Subject = "";
                        // Identifiers containing a backslash leave the serial number line out of
                        // the message.
                        if (pSerialNumber.Contains("\\"))
                        {
                           Subject = Msg + "Uncorrectable Sector Warning (" + pCurrentCount + ")." + System.Environment.NewLine +
                                               "Hard Drive Model Number: " + pModelNumber + System.Environment.NewLine;
                        }
                        else
                        {
                           Subject = Msg + "Uncorrectable Sector Warning (" + pCurrentCount + ")." + System.Environment.NewLine +
                                               "Hard Drive Model Number: " + pModelNumber + System.Environment.NewLine +
                                               "Hard Drive Serial Number: " + pSerialNumber;
                        }

                        swEmailAlert.send(Subject, swConfig.getToEmailAddress(), vFinalWarning);
                     }
                     catch (swCustomException exc)
                     {
                        frmCustomException frm = new frmCustomException(exc, "Error Processing Uncorrectable Sector Alert");
                        frm.ShowDialog();
                     }
                     catch (System.Exception exc)
                     {
                        frmCustomException frm = new frmCustomException(new swCustomException("An error was encountered while trying to process the uncorrectable sector alert.", "Process Uncorrectable Sector", exc, false), "Error Processing Alert");
                        frm.ShowDialog();
                     }
                  }

                  if (vAlreadyLogged == 0)
                  {
                     // The history entry with false is added only on a result of 0.
                     swStatusLogging.addHistoryLog(pSerialNumber, 198, pCurrentCount, false);
                  }
               }
               // A history entry with true is added whenever the count was checked, whether or not
               // an alert went out.
               swStatusLogging.addHistoryLog(pSerialNumber, 198, pCurrentCount, true);
               return vAlreadyLogged;
            }
            else
            {
               swStatusLogging.addHistoryLog(pSerialNumber, 198, pCurrentCount, true);
               // 4 is returned both below the maximum and when monitoring is turned off.
               return 4;
            }
         }
         return 4;
      }
      #endregion
   }
}
