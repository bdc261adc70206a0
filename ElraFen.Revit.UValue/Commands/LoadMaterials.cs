/*
 * Ribbon command that runs Core's material-loading step under manual transaction mode, so any
 * transaction has to be opened by the code it calls.
 */
using System;
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using ElraFen.Revit.UValue;
using Ac.Mui;
using Ac.Gui.Forms;

namespace ElraFen.Revit.UValue.Commands
{
#region Attributes

[Transaction(TransactionMode.Manual)]
[Journaling(JournalingMode.UserCommandOnly)]
#endregion

    public class LoadMaterials : IExternalCommand
    {
        #region Implementation of IExternalCommand

        public Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements)
        {
            try
            {
                var oCore = new Core(commandData.Application);
                // Only a true result from StartProtected lets Start run and return its own result.
                // A false result, or a caught exception shown to the user in a dialog, yields
                // Cancelled.
                if (oCore.StartProtected())
                    return oCore.Start(Core.Command.LoadMaterials);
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
