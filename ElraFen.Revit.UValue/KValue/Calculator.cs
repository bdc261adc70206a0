/*
 * Computes ke and ki for wall, roof, floor, structural foundation and ceiling types and stores
 * them in each type's ke and ki parameters. Each value is the sum of specific heat × density ×
 * thickness over the layers nearest one face. Calculate picks the targets: with no elements it
 * takes every type of those categories, otherwise the distinct types of the selected host
 * elements. CalculateTypes loops over them with a progress bar and calls CalculateType, which
 * chooses a search depth from the structure width. It then runs GetInternalCValue and
 * GetExternalCValue, each of which stops at insulation or at the depth. The formula text is
 * appended to each type's Type Comments.
 */
using Autodesk.Revit.DB;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using ElraFen.Revit.UValue.UValue;
using ElraFen.Revit.UnitUtilities;
using ElraFen.ElementUtils;
using ElraFen.ProgressBar;

namespace ElraFen.Revit.UValue.KValue
{
    /// <summary>
    /// Holds no state; the static methods pass the structure, the depth and a running debug string
    /// between them.
    /// </summary>
    class Calculator
    {
        #region kValue Calculation Methods
        private void CalculateCValue(CompoundStructure oStructure, double searchDepth, out double C, Document document, bool external, double q, double cpk)
        {
            double lenAct = oStructure.GetWidth();


            C = 0;
            if (external)
            {

            }
        }

        /// <summary>
        /// The external calculation of the wall reads the compound structure from outside to inside,
        /// so the reverse is not the case
        /// </summary>
        static private bool GetExternalCValue(CompoundStructure oStructure, double searchDepth, Document document, ref string debug, out double C)
        {
            // Walks the layers from index 0, which in Revit's layer list is the exterior face. It
            // adds specific heat × density × thickness, with thickness in metres, until the
            // running thickness reaches searchDepth or an insulation layer is met. Example with
            // searchDepth 0.1: a 0.02 m layer with Csph 1000 and density 1800 adds 36000, and the
            // running thickness becomes 0.02. A following 0.15 m layer counts only its first 0.08
            // m, and the method returns true.
            debug += "\n Search Depth = " + Utils.debugDouble(searchDepth) + " ke = ( ";

            //totalized lenth of compound structure
            double lenParsedLayers = 0.0;
            //calculation results
            C = 0;

            // A false return makes CalculateType report failure, so CalculateTypes writes 0 to
            // both ke and ki.
            if (oStructure == null)
            {
                debug += " [no compound structure - exit]; ";
                return false;
            }

            // loop through layers of compound structure
            // outside as first (0 index)
            IList<CompoundStructureLayer> lst = oStructure.GetLayers();
            for (int i = 0; i < lst.Count; i++)
            {
                CompoundStructureLayer layer = lst[i];

                if (layer.MaterialId == null)
                {
                    debug += " [no material - exit]; ";
                    return false;
                }

                // The first insulation layer ends the sum with true, so layers behind it never
                // count. An insulation layer at index 0 gives C = 0.
                if (layer.Function != MaterialFunctionAssignment.Insulation)
                {
                    // Width is converted from Revit's internal length units to metres so it
                    // matches searchDepth and the metre constants.
                    double actWidth = layer.Width.DUT_METERS_FromApi();
                    //density of material
                    double valDensity = 0;
                    //specific heat of material
                    double valCs = 0;
                       
                    //GET PROPS
                    Material l_layerMaterial = CollectorUtils.GetElement(document, layer.MaterialId) as Material;
                    if (l_layerMaterial == null)
                    {
                        debug += " [no such material - exit]; ";
                        return false;
                    }

                    // Specific heat is read from the material's Csph parameter with no unit
                    // conversion. A material without that parameter fails the whole side.
                    Parameter paraSpecificHeat = l_layerMaterial.GetParameter("Csph");
                    if (paraSpecificHeat == null)
                    {
                        debug += " [no Csph - exit]; ";
                        return false;
                    }

                    // Density comes from the material's structural asset and is converted to kg/m³
                    // below.
                    Parameter paraDensity = GetDensityParameterForMaterial(document, l_layerMaterial);
                    if (paraDensity == null)
                    {
                        debug += " [no density - exit]; ";
                        return false;
                    }

                    //if value parameter is valid, place it into return
                    if (paraDensity != null && StorageType.Double == paraDensity.StorageType && paraDensity.HasValue)
                    {
                        valDensity = paraDensity.AsDouble();
                        valDensity = valDensity.DUT_KILOGRAMS_PER_CUBIC_METER_FromApi();
                    }

                    //if value parameter is valid, place it into return
                    if (paraSpecificHeat != null && StorageType.Double == paraSpecificHeat.StorageType && paraSpecificHeat.HasValue)
                    {
                        valCs = paraSpecificHeat.AsDouble();
                    }

                    //calculation parts
                    if ((actWidth + lenParsedLayers) <= searchDepth)
                    {
                        //whole part calculation
                        lenParsedLayers += actWidth;

                        // A layer that fits within the remaining depth counts at full width,
                        // including when it reaches searchDepth exactly, and the walk continues
                        // with the next layer.
                        C += ((valCs * valDensity * actWidth));

                        debug += "(" + Utils.debugDouble(valCs) + " * " + Utils.debugDouble(valDensity) + "*" + Utils.debugDouble(actWidth) + ") + ";
                    }
                    else
                    {
                        // rest of length need to be calculated
                        double l_rest = (searchDepth - lenParsedLayers);
                        // Only the part up to searchDepth counts, and returning here leaves all
                        // deeper layers out.
                        C += ((valCs * valDensity * l_rest));

                        debug += "(" + Utils.debugDouble(valCs) + " * " + Utils.debugDouble(valDensity) + "*" + Utils.debugDouble(l_rest) + ") )";

                        return true;
                    }
                }
                else
                {
                    //insulation
                    debug += " )";
                    return true;
                }
            }
            // Reached when every layer fits within searchDepth and none is insulation, so C covers
            // the whole structure.
            return true;
        }
        /// <summary>
        /// Gets density parameter from the structural asset of the material
        /// </summary>
        public static Autodesk.Revit.DB.Parameter GetDensityParameterForMaterial(Document document, Autodesk.Revit.DB.Material layerMaterial)
        {

            // Follows the material's StructuralAssetId to its PropertySetElement and returns that
            // element's structural density parameter. It returns null when the asset is missing or
            // isn't a property set. Any exception is swallowed and also gives null, so callers see
            // every failure as a missing density.
            Autodesk.Revit.DB.Parameter para = null;
            try
            {
                ElementId _elementIdStructural = layerMaterial.StructuralAssetId;
                if (_elementIdStructural != null)
                {
                    Element structuralAsset = CollectorUtils.GetElement(document, _elementIdStructural);
                    if (structuralAsset != null)
                    {
                        PropertySetElement _propertySetStructural = structuralAsset as PropertySetElement;
                        if (_propertySetStructural != null)
                        {
                            para = _propertySetStructural.GetParameter(BuiltInParameter.PHY_MATERIAL_PARAM_STRUCTURAL_DENSITY);
                        }
                    }
                }
            }
            catch
            {
            }
            return para;
        }
        /// <summary>
        /// The internal calculation of the wall reads the compound structure from inside to outside
        /// </summary>
        static private bool GetInternalCValue(CompoundStructure oStructure, double searchDepth, Document document, ref string debug, out double C)
        {
            // Mirrors GetExternalCValue but walks from the last layer back to index 0, that is,
            // from the interior face. The depth, insulation and failure rules are the same, and
            // the debug text is labelled ki instead of ke.
            debug += "\n Search Depth = " + Utils.debugDouble(searchDepth) + " ki = ( ";

            //totalized length of compound structure
            double lenParsedLayers = 0.0;
            //calculation results
            C = 0;

            if (oStructure == null)
            {
                debug += " [no compound structure - exit]; ";
                return false;
            }

            // loop through layers of compound structure
            // iterate it backwards
            IList<CompoundStructureLayer> lst = oStructure.GetLayers();
            for (int i = lst.Count - 1; i >= 0; i--)
            {
                CompoundStructureLayer layer = lst[i];

                if (layer.MaterialId == null)
                {
                    debug += " [no material - exit]; ";
                    return false;
                }

                if (layer.Function != MaterialFunctionAssignment.Insulation)
                {
                    double actWidth = layer.Width.DUT_METERS_FromApi();
                    //default values
                    double valDensity = 0;
                    double valCs = 0;

                    Autodesk.Revit.DB.Material l_layerMaterial = CollectorUtils.GetElement(document, layer.MaterialId) as Autodesk.Revit.DB.Material;
                    if (l_layerMaterial == null)
                    {
                        debug += " [no such material - exit]; ";
                        return false;
                    }

                    Parameter paraSpecificHeat = l_layerMaterial.GetParameter("Csph");
                    if (paraSpecificHeat == null)
                    {
                        debug += " [no Csph - exit]; ";
                        return false;
                    }

                    Parameter paraDensity = GetDensityParameterForMaterial(document, l_layerMaterial);
                    if (paraDensity == null)
                    {
                        debug += " [no density - exit]; ";
                        return false;
                    }

                    //if value parameter is valid, place it into return
                    if (paraDensity != null && StorageType.Double == paraDensity.StorageType && paraDensity.HasValue)
                    {
                        valDensity = paraDensity.AsDouble();
                        valDensity = valDensity.DUT_KILOGRAMS_PER_CUBIC_METER_FromApi();

                    }

                    //if value parameter is valid, place it into return
                    if (paraSpecificHeat != null && StorageType.Double == paraSpecificHeat.StorageType && paraSpecificHeat.HasValue)
                    {
                        valCs = paraSpecificHeat.AsDouble();
                    }

                    //Calculation parts
                    if ((actWidth + lenParsedLayers) <= searchDepth)
                    {
                        //whole part calculation
                        lenParsedLayers += actWidth;

                        C += ((valCs * valDensity * actWidth));

                        debug += "(" + Utils.debugDouble(valCs) + " * " + Utils.debugDouble(valDensity) + "*" + Utils.debugDouble(actWidth) + ") + ";
                    }
                    else
                    {
                        // rest of length need to be calculated
                        double l_rest = (searchDepth - lenParsedLayers);
                        // Same partial-layer rule as the exterior walk: only the remaining depth
                        // of this layer counts, then the walk stops.
                        C += ((valCs * valDensity * l_rest));

                        debug += "(" + Utils.debugDouble(valCs) + " * " + Utils.debugDouble(valDensity) + "*" + Utils.debugDouble(l_rest) + ") )";

                        return true;
                    }
                }
                else
                {
                    //insulation
                    debug += " )";
                    return true;
                }
            }
            return true;
        }
        #endregion

        /// <summary>
        /// An empty list means nothing was selected, so every matching type in the document is
        /// calculated. A non-empty list limits the run to the types of those elements.
        /// </summary>
        public static bool Calculate(Document document, List<Element> elements)
        {
            if (elements.Count > 0)
                return CalculateElements(elements, document);
            else
                return CalculateAll(document);
        }

        /// <summary>
        /// Collects element types, not placed instances, in the wall, roof, floor, structural
        /// foundation and ceiling categories, joined by a logical OR filter.
        /// </summary>
        public static bool CalculateAll(Document document)
        {
            FilteredElementCollector collector = new FilteredElementCollector(document);

            ElementCategoryFilter filterFloorType = new ElementCategoryFilter(BuiltInCategory.OST_Floors);
            ElementCategoryFilter filterWallType = new ElementCategoryFilter(BuiltInCategory.OST_Walls);
            ElementCategoryFilter filterRoofType = new ElementCategoryFilter(BuiltInCategory.OST_Roofs);
            ElementCategoryFilter filterFoundationType = new ElementCategoryFilter(BuiltInCategory.OST_StructuralFoundation);
            ElementCategoryFilter filterCeilingType = new ElementCategoryFilter(BuiltInCategory.OST_Ceilings);

            ElementFilter[] filters = new ElementFilter[] { filterWallType, filterRoofType, 
                filterFloorType, filterFoundationType, filterCeilingType
            };

            LogicalOrFilter filter = new LogicalOrFilter(filters);
            // Restricting to element types matters because the type elements own the compound
            // structures and the ke and ki parameters that are written.
            collector.WhereElementIsElementType();
            collector.WherePasses(filter);


            return CalculateTypes(collector.ToList<Element>(), document);
        }

        /// <summary>
        /// Keeps only host objects from the selection. If none remain, a warning is shown and false
        /// is returned without touching any type.
        /// </summary>
        public static bool CalculateElements(List<Element> elements, Document document)
        {
            //Collect only host objects
            List<Element> elementsHosts = Utils.FilterElements(elements);
            if (elementsHosts.Count == 0)
            {
                System.Windows.Forms.MessageBox.Show(Ac.Mui.Localization.GetString("messageNoElementsSelected"), CurrentPackage.Package.DisplayName,
                    System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                return false;
            }
            else
                return CalculateTypes(Utils.GetDistinctObjectTypes(elementsHosts), document);
        }

        /// <summary>
        /// Returns false with a warning only when the list is empty. Otherwise it returns true even
        /// if some types failed, because failures are recorded as 0 in ke and ki rather than
        /// reported.
        /// </summary>
        public static bool CalculateTypes(List<Element> elementTypes, Document document)
        {
            if (elementTypes.Count == 0)
            {
                System.Windows.Forms.MessageBox.Show(Ac.Mui.Localization.GetString("messageNoElementTypesSelected"), CurrentPackage.Package.DisplayName,
                    System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                return false;
            }
            Progress.SetStatus(Ac.Mui.Localization.GetString("messageCalculatingUValue"));
            Progress.ProgressInit(elementTypes.Count);
            // The foreach casts every entry to ElementType, so the list must hold only element
            // types.
            foreach (ElementType element in elementTypes)
            {
                Progress.ProgressNext();
                Parameter parKe = element.GetParameter("ke");
                Parameter parKi = element.GetParameter("ki");
                // A failed calculation writes 0 to both values, even when one side succeeded. A
                // type without a ke or ki parameter skips that value through the null-conditional
                // Set. Setting parameters needs an open transaction, which the caller has to
                // provide.
                if (!CalculateType(element, out double ke, out double ki, document))
                    ke = ki = 0;
                parKe?.Set(ke);
                parKi?.Set(ki);
            }

            return true;
        }

        /// <summary>
        /// Returns false with both outputs at 0 for non-host types or types with no compound
        /// structure. Otherwise it returns true only when both sides succeed.
        /// </summary>
        public static bool CalculateType(ElementType elementType, out double Cexternal, out double Cinternal, Document document)
        {
            //set defaults
            bool calculatedInternal = true;
            bool calculatedExternal = true;
            //define return value
            Cinternal = 0;
            Cexternal = 0;
            //create our debug message
            string debug = "";

            //gather compound structure
            if (!(elementType is HostObjAttributes))
                return false;

            HostObjAttributes hostObjAttributesWall = elementType as HostObjAttributes;
            
            if (hostObjAttributesWall == null)
                return false;

            CompoundStructure compoundStructure = hostObjAttributesWall.GetCompoundStructure();
            if (compoundStructure == null)
                return false;

            double currentCompStructureWidth = compoundStructure.GetWidth();
            currentCompStructureWidth = currentCompStructureWidth.DUT_METERS_FromApi();
            double searchDepth = Constants.element_max_width_to_search;

            // Structures wider than 0.2 m are searched 0.1 m deep from each face, leaving the
            // middle uncounted. Narrower ones are split at half width, so the two sides together
            // cover the whole structure. Example: a 0.3 m wall uses 0.1 m per side, and a 0.16 m
            // wall uses 0.08 m per side.
            if (currentCompStructureWidth > Constants.element_width_for_both_side_counting)
            {
                // deeper width - > both side counting
                calculatedInternal = GetInternalCValue(compoundStructure, searchDepth, document, ref debug, out Cinternal);

                debug += " = " + Cinternal.ToString();
                // The internal side is computed before the external one, so the debug text lists
                // ki before ke.
                calculatedExternal = GetExternalCValue(compoundStructure, searchDepth, document, ref debug, out Cexternal);

                debug += " = " + Cexternal.ToString();
            }
            else
            {
                //general case - otherwise both sides calculated with the same value
                double newDepth = (currentCompStructureWidth / 2);
                calculatedInternal = GetInternalCValue(compoundStructure, newDepth, document, ref debug, out Cinternal);
                debug += " = " + Cinternal.ToString();
                calculatedExternal = GetExternalCValue(compoundStructure, newDepth, document, ref debug, out Cexternal);
                debug += " = " + Cexternal.ToString();
                }

            // The formula text is appended to whatever Type Comments already holds, so each run
            // adds another copy. A failure to set it is swallowed and doesn't change the result.
            Parameter text = elementType.GetParameter("Type Comments");
            if (text != null)
            {
                //update value
                try
                {
                    string orig = text.AsString();
                    text.Set(orig + debug);
                }
                catch (Exception ex)
                {

                }
            }

            //everything calculated, otherwise it goes to default 0
            if (calculatedExternal && calculatedInternal)
                return true;
            else
                return false;

        }
    }

}
