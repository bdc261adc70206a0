/*
 * Runs the add-in's ribbon commands against the host model: Start maps each Command value to a
 * private handler, and each handler returns the host's Result. ModifyElements,
 * CreateSharedParameters and LoadMaterials change the model inside their own transactions, while
 * ExportXml only reads the model and writes a file. DataLoadConfiguration and LoadMaterials share
 * state through a small text file in the user's application data: the first stores a chosen path,
 * and the second reads it back in a later call. CreateSharedParameters binds the Csph parameter
 * that LoadMaterials sets, so materials get no value until that binding exists.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Serialization;
using Application = Autodesk.Revit.ApplicationServices.Application;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using ElraFen.ElementUtils;
using ElraFen.Revit.UValue.ExportData;
using ElraFen.Revit.UValue.KValue;
using ElraFen.Revit.UValue.Properties;
using ElraFen.Revit.UValue.UValue;
using Localization = Ac.Mui.Localization;

namespace ElraFen.Revit.UValue
{
    /// <summary>
    /// Runs the add-in's model commands on the host's active document.
    /// </summary>
    public class Core
    {
        /// <summary>
        /// Each value maps to exactly one private handler in Start.
        /// </summary>
        public enum Command
        {
            ModifyElements,
            CreateSharedParameters,
            DataLoadConfiguration,
            LoadMaterials,
            ExportXML
        }

        /// <summary>
        /// The handlers read the active document from this handle when they run, rather than
        /// keeping one document from construction.
        /// </summary>
        private readonly UIApplication _application;

        /// <summary>
        /// Only stores the handle; nothing is read from the host until a command starts.
        /// </summary>
        public Core(UIApplication application)
        {
            _application = application;
        }

        /// <summary>
        /// Whether the licence lets the commands run.
        /// </summary>
        public bool StartProtected()
        {
            // The licence library is asked again on each call, and nothing is cached here.
            return CheckCurrentPackageAndSoftware.Check();
        }

        public Result Start(Command command)
        {
            switch (command)
            {
                case Command.ModifyElements:
                    return ModifyElements();
                case Command.CreateSharedParameters:
                    return CreateSharedParameters();
                case Command.DataLoadConfiguration:
                    return DataLoadConfiguration();
                case Command.LoadMaterials:
                    return LoadMaterials();
                case Command.ExportXML:
                    return ExportXml();
                // Reached only by values outside the enum, such as a cast integer; the document is
                // not touched.
                default:
                    return Result.Failed;
            }
        }

        /// <summary>
        /// Calculates ke and ki of the selected elements' types, or of every type when nothing is
        /// selected, in one transaction.
        /// </summary>
        private Result ModifyElements()
        {
            UIDocument uiDocument = _application.ActiveUIDocument;
            Document document = uiDocument.Document;
            // Each selected id is turned into its element; an empty selection gives an empty list,
            // which is passed on as it is.
            List<Element> selected = uiDocument.Selection.GetElementIds().Select(document.GetElement).ToList();
            using var transaction = new Transaction(document, "U-Value");
            transaction.Start();
            // When the calculator reports false, every change it made inside the transaction is
            // rolled back, so a cancelled run leaves the model as it was.
            if (!Calculator.Calculate(document, selected))
            {
                transaction.RollBack();
                return Result.Cancelled;
            }
            transaction.Commit();
            return Result.Succeeded;
        }

        /// <summary>
        /// The add-in's own folder under the user's application data.
        /// </summary>
        private static string DataFolder =>
            Directory.CreateDirectory(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData),
                Resources.ApplicationData_ProductF74, Resources.ApplicationData_SubProductF74)).FullName;

        /// <summary>
        /// The small text file that keeps the path of the material data file between sessions.
        /// </summary>
        internal static string MaterialDataConfiguration => Path.Combine(DataFolder, "MaterialDataFile.txt");

        /// <summary>
        /// Binds ke and ki (type parameters of the calculated categories) and Csph (instance
        /// parameter of materials) from the group "U-Value" of the shared parameter file, creating
        /// the file in the add-in's folder where the application has none. Bound ones stay as they are.
        /// </summary>
        private Result CreateSharedParameters()
        {
            Application application = _application.Application;
            Document document = _application.ActiveUIDocument.Document;
            // Without a shared parameter file the application points at one in the add-in's
            // folder, so OpenSharedParameterFile below has a file to open.
            if (string.IsNullOrEmpty(application.SharedParametersFilename))
            {
                string file = Path.Combine(DataFolder, "SharedParameters.txt");
                // A file already there is kept, so definitions written in earlier sessions are
                // found again instead of being wiped.
                if (!File.Exists(file)) File.WriteAllText(file, "");
                application.SharedParametersFilename = file;
            }
            DefinitionFile definitionFile = application.OpenSharedParameterFile();
            // Looking the group up first means running the command twice creates no second group.
            DefinitionGroup group = definitionFile.Groups.get_Item("U-Value") ?? definitionFile.Groups.Create("U-Value");

            // Each host category is fetched from the document's settings, so the type bindings of
            // ke and ki cover all five categories.
            CategorySet hostCategories = application.Create.NewCategorySet();
            foreach (BuiltInCategory category in Utils.HostCategories)
                hostCategories.Insert(document.Settings.Categories.get_Item(category));
            CategorySet materials = application.Create.NewCategorySet();
            materials.Insert(document.Settings.Categories.get_Item(BuiltInCategory.OST_Materials));

            // Inserting bindings changes the document, so it needs an open transaction; new
            // definitions go into the shared file, which the transaction does not cover.
            using var transaction = new Transaction(document, "Create Shared Parameters");
            transaction.Start();
            Bind(document, group, "ke", application.Create.NewTypeBinding(hostCategories));
            Bind(document, group, "ki", application.Create.NewTypeBinding(hostCategories));
            Bind(document, group, "Csph", application.Create.NewInstanceBinding(materials));
            transaction.Commit();
            return Result.Succeeded;
        }

        private static void Bind(Document document, DefinitionGroup group, string name, ElementBinding binding)
        {
            // An existing definition of that name is reused whatever its type; only a missing one
            // is created, as a plain number.
            Definition definition = group.Definitions.get_Item(name) ?? group.Definitions.Create(new ExternalDefinitionCreationOptions(name, ParameterType.Number));
            // An already bound definition keeps its old categories even when the set passed in
            // differs.
            if (!document.ParameterBindings.Contains(definition))
                document.ParameterBindings.Insert(definition, binding);
        }

        private Result DataLoadConfiguration()
        {
            // Text files are offered first, the format LoadMaterials reads, but any file can be
            // chosen.
            using var dialog = new OpenFileDialog { Title = Localization.GetString("ribbonButtonDataLoadConfiguration"), Filter = "Text files (*.txt)|*.txt|All files (*.*)|*.*" };
            // Dismissing the dialog writes nothing, so an earlier configuration stays in force.
            if (dialog.ShowDialog() != DialogResult.OK) return Result.Cancelled;
            ConfigureMaterialData(dialog.FileName);
            return Result.Succeeded;
        }

        internal static void ConfigureMaterialData(string path)
        {
            // Overwrites the configuration with the bare path; the path is checked only when
            // materials are loaded.
            File.WriteAllText(MaterialDataConfiguration, path);
        }

        private Result LoadMaterials()
        {
            // A missing configuration gives an empty path, which File.Exists reports as missing,
            // so it ends in the same warning as a configured file that no longer exists; Trim
            // drops a trailing line break.
            string path = File.Exists(MaterialDataConfiguration) ? File.ReadAllText(MaterialDataConfiguration).Trim() : "";
            if (!File.Exists(path))
            {
                MessageBox.Show(Localization.GetString("messageNoMaterialData"), CurrentPackage.Package.DisplayName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return Result.Cancelled;
            }
            LoadMaterials(_application.ActiveUIDocument.Document, path);
            return Result.Succeeded;
        }

        /// <summary>
        /// Sets Csph on each material named in the file, one "name;Csph" a line (invariant culture);
        /// other lines, and materials without Csph, are passed over.
        /// </summary>
        internal static void LoadMaterials(Document document, string path)
        {
            var values = new Dictionary<string, double>();
            foreach (string line in File.ReadAllLines(path))
            {
                // Splitting at the last ';' lets names contain semicolons: "Glass; clear;0.84"
                // gives the name "Glass; clear" and Csph 0.84. A line with no ';' (-1) or starting
                // with one (0) is skipped, and a later line for the same name overwrites an
                // earlier one.
                int separator = line.LastIndexOf(';');
                // Invariant culture requires a dot as the decimal sign; "0,84" fails to parse and
                // its line is dropped.
                if (separator > 0 && double.TryParse(line.Substring(separator + 1), NumberStyles.Float, CultureInfo.InvariantCulture, out double csph))
                    values[line.Substring(0, separator).Trim()] = csph;
            }

            using var transaction = new Transaction(document, "Load Materials");
            transaction.Start();
            foreach (Element material in new FilteredElementCollector(document).OfClass(typeof(Material)))
            {
                // Names are matched exactly and case-sensitively; names from the file are trimmed,
                // material names are not.
                if (values.TryGetValue(material.Name, out double csph))
                    material.GetParameter("Csph")?.Set(csph);
            }
            // One transaction covers every material, so the whole load is committed at once.
            transaction.Commit();
        }

        private Result ExportXml()
        {
            // DefaultExt adds .xml when the user types a name without an extension.
            using var dialog = new SaveFileDialog { Title = Localization.GetString("ribbonButtonExportXml"), Filter = "XML files (*.xml)|*.xml", DefaultExt = "xml" };
            if (dialog.ShowDialog() != DialogResult.OK) return Result.Cancelled;
            ExportWindowTypes(_application.ActiveUIDocument.Document, dialog.FileName);
            return Result.Succeeded;
        }

        /// <summary>
        /// Writes each window and door type of the document, with its thermal values, under the root
        /// element "WindowTypes".
        /// </summary>
        internal static void ExportWindowTypes(Document document, string path)
        {
            // Windows and doors are collected together through an OR of two category filters.
            var openings = new LogicalOrFilter(new ElementFilter[]
            {
                new ElementCategoryFilter(BuiltInCategory.OST_Windows), new ElementCategoryFilter(BuiltInCategory.OST_Doors)
            });
            // OfClass(FamilySymbol) keeps types and not placed instances; the category then picks
            // the label, OperableWindow for windows and NonSlidingDoor for the doors that make up
            // the rest.
            List<WindowType> windowTypes = new FilteredElementCollector(document).OfClass(typeof(FamilySymbol)).WherePasses(openings)
                .Select(symbol => new WindowType(symbol.UniqueId, symbol.Category.Id.IntegerValue == (int)BuiltInCategory.OST_Windows ? "OperableWindow" : "NonSlidingDoor")
                {
                    Name = symbol.Name,
                    Description = symbol.GetParameter(BuiltInParameter.ALL_MODEL_DESCRIPTION)?.AsString(),
                    uvalue = new ExportData.UValue("WPerSquareMeterK", Number(symbol, BuiltInParameter.ANALYTICAL_HEAT_TRANSFER_COEFFICIENT)),
                    SolarHeatGainCoeff = new List<SolarHeatGainCoeff> { new("Fraction", "0", Number(symbol, BuiltInParameter.ANALYTICAL_SOLAR_HEAT_GAIN_COEFFICIENT)) },
                    transmittance = new Transmittance("Fraction", Number(symbol, BuiltInParameter.ANALYTICAL_VISUAL_LIGHT_TRANSMITTANCE))
                }).ToList();

            // The writer overwrites any file at the path and flushes when it is disposed at the
            // end of the method.
            using var writer = new StreamWriter(path);
            new XmlSerializer(typeof(List<WindowType>), new XmlRootAttribute("WindowTypes")).Serialize(writer, windowTypes);
        }

        private static string Number(Element element, BuiltInParameter parameter)
        {
            // The type's value is in the host's internal units and is written with a dot decimal
            // sign; a missing parameter gives null, which the export classes' setters ignore, so
            // that element is written with empty text.
            return element.GetParameter(parameter)?.AsDouble().ToString(CultureInfo.InvariantCulture);
        }
    }
}
