/*
 * Ribbon command that runs Core's element-modification step with manual transaction and manual
 * regeneration modes. If StartProtected returns false or an exception is thrown and shown in a
 * dialog, the command returns Cancelled instead of Start's result.
 */
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;

using Ac.Gui.Forms;
using System;

namespace ElraFen.Revit.UValue.Commands
{
    [Transaction(TransactionMode.Manual)]
    [Regeneration(RegenerationOption.Manual)]    
    [Journaling(JournalingMode.UserCommandOnly)]

    public class ModifyElements : IExternalCommand
    {
        public Result Execute(ExternalCommandData commandData, ref string message,
            ElementSet elements)
        {
            try
            {
                var oCore = new Core(commandData.Application);
                if (oCore.StartProtected())
                    return oCore.Start(Core.Command.ModifyElements);
            }
            catch (Exception exception)
            {
                ExceptionHandler.Show(exception);
            }

            return Result.Cancelled;
        }
    }
}
