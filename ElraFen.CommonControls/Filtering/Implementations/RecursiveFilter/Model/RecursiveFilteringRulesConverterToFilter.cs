/*
 * Turns a saved, nested filter set into a tree of composition filters. Each level builds a
 * composition from the set's boolean operation, adds the filter converted from each stored spec,
 * then recurses into every sub-set and adds the resulting composition as a child, so nesting in
 * the model becomes nesting in the filter. Any exception on the way is wrapped in an
 * InvalidOperationException.
 */
using ElraFen.BimCore.Filtering.ParameterFilters;
using ElraFen.Common.Filtering.Implementations;
using ElraFen.Common.Filtering.Interfaces;
using ElraFen.Common.Filtering.Model;
using ElraFen.CommonControls.Filtering.Implementations.Persistance;
using ElraFen.Repository.Data.Factory.Interfaces;
using System;
using System.Collections.Generic;
using System.Linq;

namespace ElraFen.CommonControls.Filtering.Implementations.RecursiveFilter.Model
{
    public static class RecursiveFilteringRulesConverterToFilter<TElement, TParameter>
    {
        /// <summary>
        /// Construct filter from set model
        /// </summary>
        public static IFilter<TElement> ConstructRecursiveFilter(RecursiveFilterSetModel model, List<IFilterBy<TElement, TParameter, object>> availableFilters, ICompositionFilter<TElement> filterComposition = null)
        {
            try
            {
                // A new composition is built at each level, so each sub-set joins its parent as
                // one child combined by its own boolean operation.
                filterComposition = ((IFactory<ICompositionFilter<TElement>, FilterBooleanOperation>)new CompositionElementFilterFactory<TElement>()).Construct(model.BooleanOperation);

                foreach (var filterSpec in model.Filters)
                {
                    var filter = (PersitedFilterWithBooleanOperationManager<TElement, TParameter>.ConvertToParameterValueFilter(availableFilters, filterSpec));
                    // A spec that converts to null is skipped instead of failing the set, so a set
                    // whose specs all skip gives an empty composition.
                    if (filter == null) continue;
                    filterComposition.Filters.Add(filter);
                }

                // A null RecursiveSets marks a leaf level, which holds only the converted filters.
                if (model.RecursiveSets != null)
                {
                    foreach (var rSet in model.RecursiveSets)
                    {
                        var compositionFilter = ConstructRecursiveFilter(rSet, availableFilters, filterComposition);
                        filterComposition.Filters.Add(compositionFilter);
                    }
                }

                return filterComposition;
            }
            catch(Exception ex)
            {
                // A set that cannot be converted must not pass as a filter that restricts nothing.
                throw new InvalidOperationException("The filter set could not be converted to a filter.", ex);
            }
        }
    }
}
