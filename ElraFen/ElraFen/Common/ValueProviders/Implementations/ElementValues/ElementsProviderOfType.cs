/*
 * Supplies, through the value-provider interface, the elements a collector helper returns from a
 * Revit document for the type fixed at construction.
 */
using System;
using System.Collections.Generic;

using ElraFen.Common.ValueProviders.Interfaces;

using Autodesk.Revit.DB;
using ElraFen.ElementUtils;

namespace ElraFen.Common.ValueProviders.Implementations.ElementValues
{
    public class ElementsProviderOfType : IValueProvider<Document, List<Element>>
    {
        Type _type;
        public ElementsProviderOfType(Type type)
        {
            this._type = type;
        }

        public List<Element> Provide(Document doc)
        {
            // Nothing is cached here, so each call runs the helper again.
            return CollectorUtils.GetElementsOfCategoryClass(doc, _type);
        }
    }
}
