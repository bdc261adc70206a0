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

    public enum BuiltInCategory { INVALID = -1, OST_Walls, OST_Floors, OST_Roofs, OST_Ceilings, OST_StructuralFoundation, OST_Windows, OST_Doors, OST_Materials }

    public enum BuiltInParameter
    {
        INVALID = -1, PHY_MATERIAL_PARAM_STRUCTURAL_DENSITY, ALL_MODEL_DESCRIPTION, ANALYTICAL_HEAT_TRANSFER_COEFFICIENT,
        ANALYTICAL_SOLAR_HEAT_GAIN_COEFFICIENT, ANALYTICAL_VISUAL_LIGHT_TRANSMITTANCE
    }

    public enum MaterialFunctionAssignment { None, Structure, Substrate, Insulation, Finish1, Finish2, Membrane }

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

        public Document()
        {
            Settings = new Settings(this);
            ParameterBindings = new BindingMap(this);
        }

        internal IEnumerable<Element> Elements => _elements;

        public Settings Settings { get; }
        public BindingMap ParameterBindings { get; }

        /// <summary>Undoes the changes of the open transaction, latest first; null while none is open.</summary>
        internal List<Action> Undo;

        internal void Modify(Action change, Action undo)
        {
            if (Undo == null) throw new InvalidOperationException("The document can be modified only inside an open transaction.");
            change();
            Undo.Insert(0, undo);
        }

        /// <summary>
        /// Elements are added without an open transaction and numbered 1, 2, 3 in creation order,
        /// whereas Revit allows any change to a document, creating elements included, only inside a
        /// transaction.
        /// </summary>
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
            BuiltIn = category;
            // Ids here are the enum values counted from 0, and names are enum names such as
            // OST_Walls; in Revit a built-in category's id is negative and its name is the display
            // name, such as Walls.
            Id = new ElementId((int)category);
            Name = category.ToString();
        }

        internal BuiltInCategory BuiltIn { get; }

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

        /// <summary>The element's type, set by the instances that have one.</summary>
        internal ElementId TypeId { get; set; }

        public ElementId GetTypeId() => TypeId ?? new ElementId(-1);

        /// <summary>The element's own parameter of that name, else one that a binding gives its category.</summary>
        public Parameter LookupParameter(string name) => Parameters.FirstOrDefault(p => p.Name == name) ?? Document.ParameterBindings.Bound(this, name);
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

    public class Material : Element
    {
        public Material(Document document, string name) : base(document, name, BuiltInCategory.OST_Materials) { }

        public ElementId StructuralAssetId { get; set; }
    }

    /// <summary>A set of material properties, such as a material's structural asset.</summary>
    public class PropertySetElement : Element
    {
        public PropertySetElement(Document document, string name) : base(document, name) { }
    }

    /// <summary>A placed wall, floor, roof, ceiling or foundation; its category is its type's.</summary>
    public class HostObject : Element
    {
        public HostObject(Document document, HostObjAttributes type)
            : base(document, "", type.Category?.BuiltIn ?? BuiltInCategory.INVALID)
        {
            TypeId = type.Id;
        }
    }

    /// <summary>The type of a host object, with its layers.</summary>
    public class HostObjAttributes : ElementType
    {
        private readonly CompoundStructure _structure;

        public HostObjAttributes(Document document, string name, BuiltInCategory category, CompoundStructure structure)
            : base(document, name, category)
        {
            _structure = structure;
        }

        public CompoundStructure GetCompoundStructure() => _structure;
    }

    /// <summary>Layers listed from the exterior face (index 0) to the interior one.</summary>
    public class CompoundStructure
    {
        private readonly List<CompoundStructureLayer> _layers;

        public CompoundStructure(IEnumerable<CompoundStructureLayer> layers)
        {
            _layers = layers.ToList();
        }

        public IList<CompoundStructureLayer> GetLayers() => _layers.ToList();
        public double GetWidth() => _layers.Sum(l => l.Width);
    }

    public class CompoundStructureLayer
    {
        public CompoundStructureLayer(double width, MaterialFunctionAssignment function, ElementId materialId)
        {
            Width = width;
            Function = function;
            MaterialId = materialId;
        }

        public double Width { get; }
        public MaterialFunctionAssignment Function { get; }
        public ElementId MaterialId { get; }
    }

    public abstract class ElementFilter
    {
        internal abstract bool Passes(Element element);
    }

    public class ElementCategoryFilter : ElementFilter
    {
        private readonly BuiltInCategory _category;

        public ElementCategoryFilter(BuiltInCategory category)
        {
            _category = category;
        }

        internal override bool Passes(Element element) => element.Category?.BuiltIn == _category;
    }

    public class LogicalOrFilter : ElementFilter
    {
        private readonly List<ElementFilter> _filters;

        public LogicalOrFilter(IList<ElementFilter> filters)
        {
            _filters = filters.ToList();
        }

        internal override bool Passes(Element element) => _filters.Any(f => f.Passes(element));
    }

    /// <summary>The elements a command was started with.</summary>
    public class ElementSet { }

    public enum TransactionStatus { Uninitialized, Started, Committed, RolledBack }

    /// <summary>Groups changes to a document: Commit keeps them, RollBack (or Dispose while started) undoes them.</summary>
    public class Transaction : IDisposable
    {
        private readonly Document _document;
        private TransactionStatus _status;

        /// <summary>
        /// The name is ignored here; in Revit it labels the change in the undo list.
        /// </summary>
        public Transaction(Document document, string name)
        {
            _document = document;
        }

        public TransactionStatus Start()
        {
            if (_document.Undo != null) throw new InvalidOperationException("Another transaction is open.");
            _document.Undo = new List<Action>();
            return _status = TransactionStatus.Started;
        }

        public TransactionStatus Commit()
        {
            // This commits even where Start was never called, while Revit's Commit throws when the
            // transaction has not been started.
            _document.Undo = null;
            return _status = TransactionStatus.Committed;
        }

        public TransactionStatus RollBack()
        {
            List<Action> undo = _document.Undo;
            _document.Undo = null;
            undo?.ForEach(u => u());
            return _status = TransactionStatus.RolledBack;
        }

        public void Dispose()
        {
            if (_status == TransactionStatus.Started) RollBack();
        }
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
    /// One named value of an element, attached to it when constructed with its first value; Set
    /// needs an open transaction and fails (false) on a value of another storage type.
    /// </summary>
    public class Parameter
    {
        private object _value;

        public Parameter(Element element, string name, StorageType storageType, object value = null, BuiltInParameter builtIn = BuiltInParameter.INVALID)
        {
            _value = value;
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
            object old = _value;
            Element.Document.Modify(() => _value = value, () => _value = old);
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
        public FilteredElementCollector WhereElementIsElementType() => Where(e => e is ElementType);
        public FilteredElementCollector WherePasses(ElementFilter filter) => Where(filter.Passes);

        /// <summary>
        /// Every element is enumerated when no filter was added, whereas Revit's collector throws
        /// unless at least one filter has been applied.
        /// </summary>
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
