/*
 * Ribbon command that starts Core's XML export for the active application. Core.Start supplies the
 * command result, and manual transaction mode leaves transactions to the called code.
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

    public class ExportXml : IExternalCommand
    {
        #region Implementation of IExternalCommand

        public Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements)
        {
            try
            {
                var oCore = new Core(commandData.Application);
                // StartProtected gates the export. When it returns false, or an exception is
                // caught and shown in a dialog, the command ends as Cancelled.
                if (oCore.StartProtected())
                    return oCore.Start(Core.Command.ExportXML);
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
