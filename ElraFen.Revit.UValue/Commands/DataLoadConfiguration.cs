/*
 * Ribbon command that passes the data-load configuration step to Core for the active application,
 * using manual transaction mode, so the called code must open any transaction it needs.
 */
using System;
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using ElraFen.Revit.UValue;

using Ac.Gui.Forms;
using Ac.Mui;

namespace ElraFen.Revit.UValue.Commands
{
#region Attributes

[Transaction(TransactionMode.Manual)]
[Journaling(JournalingMode.UserCommandOnly)]
#endregion

    public class DataLoadConfiguration : IExternalCommand
    {
        #region Implementation of IExternalCommand

        public Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements)
        {
            try
            {
                var oCore = new Core(commandData.Application);
                // The step runs only if StartProtected returns true. When it is false, or when an
                // exception is caught and shown, Cancelled is returned.
                if (oCore.StartProtected())
                    return oCore.Start(Core.Command.DataLoadConfiguration);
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
