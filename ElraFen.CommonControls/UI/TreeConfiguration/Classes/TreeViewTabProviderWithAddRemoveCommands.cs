/*
 * Gives a tab provider add and remove commands whose availability comes from two caller-supplied
 * predicates, while the add and remove work itself goes to the base class.
 */
using ElraFen.Wpf.Extensions.Base;
using ElraFen.Wpf.Extensions.EventsHandlers.WeakAction;

namespace ElraFen.CommonControls.UI.TreeConfiguration.Classes
{
    public class TreeViewTabProviderWithAddRemoveCommands : TreeViewTabProviderWithAddRemove
    {
        private readonly WeakFunc<bool> _canAddTab;
        private readonly WeakFunc<bool> _canRemoveTab;

        public TreeViewTabProviderWithAddRemoveCommands(WeakAction<TreeViewTabProviderWithAddRemove> addTabAction, WeakAction<TreeViewTabProviderWithAddRemove> removeTabAction, WeakFunc<bool> canAddTab, WeakFunc<bool> canRemoveTab) : base(addTabAction, removeTabAction)
        {
            _canAddTab = canAddTab;
            _canRemoveTab = canRemoveTab;

            // Each command passes its parameter to the base class's RemoveTab or AddTab and asks
            // its predicate every time can-execute is queried.
            _removeTabCommand = new RelayCommand(param => RemoveTab(param), param => _canRemoveTab.Execute());
            _addTabCommand = new RelayCommand(param => AddTab(param), param => _canAddTab.Execute());
        }
    }
}
