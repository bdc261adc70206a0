// Stand-in for the host's API (Autodesk Revit, Autodesk.Revit.DB, .ApplicationServices, .Creation):
// shared parameter files and parameter bindings, with only the members this project calls. A bound
// parameter appears on every element of a bound category (a type binding on the element types, an
// instance binding on the other elements) and holds its own value on each.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Autodesk.Revit.DB;

namespace Autodesk.Revit.ApplicationServices
{
    /// <summary>The host application, shared by all its documents.</summary>
    public class Application
    {
        public string SharedParametersFilename { get; set; } = "";
        public Creation.Application Create { get; } = new();

        /// <summary>The shared parameter file named by SharedParametersFilename; null where there is none.</summary>
        public DefinitionFile OpenSharedParameterFile() =>
            File.Exists(SharedParametersFilename) ? new DefinitionFile(SharedParametersFilename) : null;
    }
}

namespace Autodesk.Revit.Creation
{
    public class Application
    {
        public CategorySet NewCategorySet() => new();
        public TypeBinding NewTypeBinding(CategorySet categories) => new(categories);
        public InstanceBinding NewInstanceBinding(CategorySet categories) => new(categories);
    }
}

namespace Autodesk.Revit.DB
{
    public enum ParameterType { Number }

    public class Settings
    {
        internal Settings(Document document) { Categories = new Categories(document); }

        public Categories Categories { get; }
    }

    public class Categories
    {
        private readonly Document _document;

        internal Categories(Document document) { _document = document; }

        public Category get_Item(BuiltInCategory category) => _document.GetCategory(category);
    }

    public class CategorySet
    {
        private readonly List<Category> _categories = new();

        public bool Insert(Category category)
        {
            if (Contains(category)) return false;
            _categories.Add(category);
            return true;
        }

        public bool Contains(Category category) => _categories.Contains(category);
    }

    public abstract class ElementBinding
    {
        protected ElementBinding(CategorySet categories) { Categories = categories; }

        public CategorySet Categories { get; }

        internal abstract bool Applies(Element element);
    }

    public class TypeBinding : ElementBinding
    {
        public TypeBinding(CategorySet categories) : base(categories) { }

        internal override bool Applies(Element element) => element is ElementType && Categories.Contains(element.Category);
    }

    public class InstanceBinding : ElementBinding
    {
        public InstanceBinding(CategorySet categories) : base(categories) { }

        internal override bool Applies(Element element) => element is not ElementType && Categories.Contains(element.Category);
    }

    /// <summary>The document's parameter bindings, one for each definition name.</summary>
    public class BindingMap
    {
        private readonly Document _document;
        private readonly Dictionary<string, ElementBinding> _bindings = new();

        internal BindingMap(Document document) { _document = document; }

        public int Size => _bindings.Count;

        public bool Contains(Definition definition) => _bindings.ContainsKey(definition.Name);

        public bool Insert(Definition definition, ElementBinding binding)
        {
            if (Contains(definition)) return false;
            _document.Modify(() => _bindings.Add(definition.Name, binding), () => _bindings.Remove(definition.Name));
            return true;
        }

        /// <summary>The element's new parameter where a binding of that name applies to it (every definition here is a number).</summary>
        internal Parameter Bound(Element element, string name) =>
            _bindings.TryGetValue(name, out ElementBinding binding) && binding.Applies(element) ? new Parameter(element, name, StorageType.Double) : null;
    }

    public class ExternalDefinitionCreationOptions
    {
        public ExternalDefinitionCreationOptions(string name, ParameterType type)
        {
            Name = name;
            Type = type;
        }

        public string Name { get; }
        public ParameterType Type { get; }
    }

    public abstract class Definition
    {
        public string Name { get; internal set; }
    }

    public class ExternalDefinition : Definition
    {
        public Guid GUID { get; internal set; }
        public ParameterType ParameterType { get; internal set; }
    }

    /// <summary>
    /// A shared parameter file: tab-separated lines "GROUP id name" and "PARAM guid name type
    /// group-id", written anew on each change.
    /// </summary>
    public class DefinitionFile
    {
        internal DefinitionFile(string filename)
        {
            Filename = filename;
            Groups = new DefinitionGroups(this);
            var groups = new Dictionary<string, DefinitionGroup>();
            foreach (string[] fields in File.ReadAllLines(filename).Select(l => l.Split('\t')))
            {
                // Only GROUP lines of three fields and PARAM lines of exactly five are read, and
                // Save writes five; shared parameter files written by Revit carry more PARAM
                // columns, so their definitions are skipped here.
                if (fields[0] == "GROUP" && fields.Length == 3)
                    Groups.Items.Add(groups[fields[1]] = new DefinitionGroup(this, fields[2]));
                else if (fields[0] == "PARAM" && fields.Length == 5)
                    groups[fields[4]].Definitions.Items.Add(new ExternalDefinition
                    {
                        GUID = Guid.Parse(fields[1]), Name = fields[2], ParameterType = (ParameterType)Enum.Parse(typeof(ParameterType), fields[3], true)
                    });
            }
        }

        public string Filename { get; }
        public DefinitionGroups Groups { get; }

        internal void Save()
        {
            var lines = new List<string> { "# Shared parameters", "*GROUP\tID\tNAME" };
            lines.AddRange(Groups.Items.Select((g, i) => $"GROUP\t{i + 1}\t{g.Name}"));
            lines.Add("*PARAM\tGUID\tNAME\tDATATYPE\tGROUP");
            lines.AddRange(Groups.Items.SelectMany((g, i) => g.Definitions.Items.Select(d => $"PARAM\t{d.GUID}\t{d.Name}\t{d.ParameterType.ToString().ToUpperInvariant()}\t{i + 1}")));
            File.WriteAllLines(Filename, lines);
        }
    }

    public class DefinitionGroups
    {
        private readonly DefinitionFile _file;
        internal readonly List<DefinitionGroup> Items = new();

        internal DefinitionGroups(DefinitionFile file) { _file = file; }

        public DefinitionGroup get_Item(string name) => Items.FirstOrDefault(g => g.Name == name);

        public DefinitionGroup Create(string name)
        {
            var group = new DefinitionGroup(_file, name);
            Items.Add(group);
            _file.Save();
            return group;
        }
    }

    public class DefinitionGroup
    {
        internal DefinitionGroup(DefinitionFile file, string name)
        {
            Name = name;
            Definitions = new Definitions(file);
        }

        public string Name { get; }
        public Definitions Definitions { get; }
    }

    public class Definitions
    {
        private readonly DefinitionFile _file;
        internal readonly List<ExternalDefinition> Items = new();

        internal Definitions(DefinitionFile file) { _file = file; }

        public Definition get_Item(string name) => Items.FirstOrDefault(d => d.Name == name);

        public Definition Create(ExternalDefinitionCreationOptions options)
        {
            var definition = new ExternalDefinition { GUID = Guid.NewGuid(), Name = options.Name, ParameterType = options.Type };
            Items.Add(definition);
            _file.Save();
            return definition;
        }
    }
}
