/*
 * Routes per-row actions on condition roots to a shared ConditionMain. Search, Duplicate and
 * Remove first make the given root the selected one and then call a ConditionMain operation that
 * takes no root, so it works on that selection. Edit switches to the first tab and selects the
 * root. IsAvailableScript is passed into AddConditionRoot, and Closing does nothing.
 */
using Prisarix.Core;
using Prisarix.Core.Entity;

namespace Prisarix.Search.Base
{
    public class ConditionConfigMain : NotifyBase
    {
        public ConditionMain ConditionMainInstance { get; set; }

        private bool _isAvailableScript;
        /// <summary>
        /// The view model keeps this in two-way sync with its own IsAvailableScript, and
        /// AddConditionRoot reads the value at call time.
        /// </summary>
        public bool IsAvailableScript
        {
            get { return this._isAvailableScript; }
            set { SetField(ref this._isAvailableScript, value); }
        }

        public ConditionConfigMain(ConditionMain conditionMain)
        {
            this.ConditionMainInstance = conditionMain;
        }

        public void Search(ConditionRoot conditionRoot)
        {
            // ExecuteSearch runs on the current selection (with no grid model), so the selection
            // has to be set before it.
            this.ConditionMainInstance.SelectedConditionRoot = conditionRoot;
            this.ConditionMainInstance.ExecuteSearch(null);
        }

        public void Edit(ConditionRoot conditionRoot)
        {   
            // The tab is switched before the root is selected, so the first tab is showing when
            // the selection changes.
            this.ConditionMainInstance.SelectedTabIndex      = 0;
            this.ConditionMainInstance.SelectedConditionRoot = conditionRoot;
        }

        public void Duplicate(ConditionRoot conditionRoot)
        {
            // DuplicateConditionRoot takes no root argument, so the selection must be set first or
            // the previously selected root would be copied.
            this.ConditionMainInstance.SelectedConditionRoot = conditionRoot;
            this.ConditionMainInstance.DuplicateConditionRoot();
        }

        public void Remove(ConditionRoot conditionRoot)
        {
            // Set first for the same reason: RemoveConditionRoot acts on whatever root is
            // currently selected.
            this.ConditionMainInstance.SelectedConditionRoot = conditionRoot;
            this.ConditionMainInstance.RemoveConditionRoot();
        }

        public void AddConditionRoot()
        {
            this.ConditionMainInstance.AddConditionRoot(this.IsAvailableScript);
        }

        public void Closing()
        {
        }
    }
}
