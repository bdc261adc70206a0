/*
 * Ribbon command that runs Core's shared-parameter creation step for the active Revit application.
 * Transaction mode is manual, so any model change must be wrapped in a transaction by the code it
 * calls.
 */
using System;
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using ElraFen.Revit.UValue;

using Ac.Gui.Forms;

namespace ElraFen.Revit.UValue.Commands
{
#region Attributes

[Transaction(TransactionMode.Manual)]
[Journaling(JournalingMode.UserCommandOnly)]
#endregion

    public class CreateSharedParameters : IExternalCommand
    {
        #region Implementation of IExternalCommand

        public Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements)
        {
            try
            {
                var oCore = new Core(commandData.Application);
                // Start runs only when StartProtected returns true. A false result, or an
                // exception that is shown in a dialog, ends the command as Cancelled.
                if (oCore.StartProtected())
                    return oCore.Start(Core.Command.CreateSharedParameters);
            }
                #region Error processing

            catch (Exception ex)
            {
                ExceptionHandler.Show(ex);
            }

            #endregion

            return Result.Cancelled;
        }

        #endregion
    }
}
