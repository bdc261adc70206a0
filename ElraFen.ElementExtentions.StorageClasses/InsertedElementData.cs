/*
 * Keeps pairs that link a related Revit element to an inserted element, and removes the first pair
 * whose inserted element has a given UniqueId.
 */
using Autodesk.Revit.DB;
using System.Collections.Generic;

namespace ElraFen.ElementExtentions.StorageClasses
{
    public class InsertedElementData
    {

        /// <summary>
        /// Public, so callers can set it to null; the AddItem overloads recreate it in that case.
        /// </summary>
        public List<InsertedElementDataItem> Items;

        public InsertedElementData()
        {
            Items = new();
        }

        public InsertedElementDataItem AddItem(Element RelatedElement, Element InsertedElement)
        {
            InsertedElementDataItem item = new();
            item.RelatedElement = RelatedElement;
            item.InsertedElement = InsertedElement;
            // Goes through the other overload so the null check applies here too.
            AddItem(item);
            return item;
        }
        public void AddItem(InsertedElementDataItem item)
        {
            if (Items == null)
            {
                Items = new();
            }
            Items.Add(item);
        }
        public void Delete(Element Inserted)
        {
            if (Items != null)
            {
                foreach (InsertedElementDataItem item in Items)
                {
                    // Compares by UniqueId, so another Element instance of the same model element
                    // still matches.
                    if (item.InsertedElement.UniqueId == Inserted.UniqueId)
                    {
                        Items.Remove(item);

                        // Removing during foreach invalidates the enumerator, so the loop must
                        // stop after the first removal.
                        break;
                    }
                }
            }
        }


    }

}
