// Stand-in for the host's API (Autodesk Revit, Autodesk.Revit.DB): the model's document, elements,
// parameters and element collector, with only the members this project calls. Lengths are in feet,
// as the host keeps them. Tests and the host example fill a document through the public constructors.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Autodesk.Revit.DB
{
    public enum StorageType { None, Integer, Double, String, ElementId }

    public enum BuiltInCategory { INVALID = -1, OST_Walls, OST_Floors, OST_Roofs, OST_Ceilings, OST_StructuralFoundation }

    public enum BuiltInParameter { INVALID = -1, PHY_MATERIAL_PARAM_STRUCTURAL_DENSITY }

    public class ElementId : IEquatable<ElementId>
    {
        public ElementId(int id) { IntegerValue = id; }

        public int IntegerValue { get; }

        public bool Equals(ElementId other) => other is not null && other.IntegerValue == IntegerValue;
        public override bool Equals(object obj) => Equals(obj as ElementId);
        public override int GetHashCode() => IntegerValue;
        public override string ToString() => IntegerValue.ToString();
    }

    public class Document
    {
        private readonly List<Element> _elements = new();
        private readonly Dictionary<BuiltInCategory, Category> _categories = new();

        internal IEnumerable<Element> Elements => _elements;

        internal ElementId Add(Element element)
        {
            _elements.Add(element);
            return new ElementId(_elements.Count);
        }

        internal Category GetCategory(BuiltInCategory category)
        {
            if (category == BuiltInCategory.INVALID) return null;
            if (!_categories.TryGetValue(category, out Category result))
                _categories[category] = result = new Category(category);
            return result;
        }

        public Element GetElement(ElementId id) => _elements.FirstOrDefault(e => e.Id.Equals(id));
    }

    public class Category
    {
        internal Category(BuiltInCategory category)
        {
            Id = new ElementId((int)category);
            Name = category.ToString();
        }

        public ElementId Id { get; }
        public string Name { get; }
    }

    public class Element
    {
        internal readonly List<Parameter> Parameters = new();

        public Element(Document document, string name = "", BuiltInCategory category = BuiltInCategory.INVALID)
        {
            Document = document;
            Name = name;
            Category = document.GetCategory(category);
            UniqueId = Guid.NewGuid().ToString();
            Id = document.Add(this);
        }

        public Document Document { get; }
        public ElementId Id { get; }
        public string UniqueId { get; }
        public string Name { get; set; }
        public Category Category { get; }

        public Parameter LookupParameter(string name) => Parameters.FirstOrDefault(p => p.Name == name);
        public Parameter get_Parameter(BuiltInParameter parameter) => Parameters.FirstOrDefault(p => p.BuiltIn == parameter);
    }

    public class ElementType : Element
    {
        public ElementType(Document document, string name = "", BuiltInCategory category = BuiltInCategory.INVALID)
            : base(document, name, category) { }
    }

    public class FamilySymbol : ElementType
    {
        public FamilySymbol(Document document, string name = "", BuiltInCategory category = BuiltInCategory.INVALID)
            : base(document, name, category) { }
    }

    public abstract class MEPModel { }

    public class FamilyInstance : Element
    {
        public FamilyInstance(Document document, MEPModel mepModel = null, BuiltInCategory category = BuiltInCategory.INVALID)
            : base(document, "", category)
        {
            MEPModel = mepModel;
        }

        public MEPModel MEPModel { get; }
    }

    /// <summary>
    /// One named value of an element, attached to it when constructed; Set fails (false) on a value
    /// of another storage type.
    /// </summary>
    public class Parameter
    {
        private object _value;

        public Parameter(Element element, string name, StorageType storageType, BuiltInParameter builtIn = BuiltInParameter.INVALID)
        {
            Element = element;
            Name = name;
            StorageType = storageType;
            BuiltIn = builtIn;
            element.Parameters.Add(this);
        }

        internal Element Element { get; }
        internal string Name { get; }
        internal BuiltInParameter BuiltIn { get; }

        public StorageType StorageType { get; }
        public bool HasValue => _value != null;

        public double AsDouble() => _value is double value ? value : 0;
        public string AsString() => _value as string;

        public bool Set(double value) => StorageType == StorageType.Double && Store(value);
        public bool Set(string value) => StorageType == StorageType.String && Store(value);

        private bool Store(object value)
        {
            _value = value;
            return true;
        }
    }

    public class FilteredElementCollector : IEnumerable<Element>
    {
        private readonly Document _document;
        private readonly List<Func<Element, bool>> _filters = new();

        public FilteredElementCollector(Document document)
        {
            _document = document;
        }

        private FilteredElementCollector Where(Func<Element, bool> filter)
        {
            _filters.Add(filter);
            return this;
        }

        public FilteredElementCollector OfClass(Type type) => Where(type.IsInstanceOfType);

        public IEnumerator<Element> GetEnumerator() => _document.Elements.Where(e => _filters.All(f => f(e))).ToList().GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }
}

namespace Autodesk.Revit.DB.Mechanical
{
    public class MechanicalFitting : MEPModel
    {
        public MechanicalFitting(PartType partType) { PartType = partType; }

        public PartType PartType { get; }
    }
}
