using System;
using System.Linq;
using Autodesk.Revit.ApplicationServices;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using ElraFen.Revit.UValue;
using ElraFen.Revit.UValue.Applications;
using ElraFen.Revit.UValue.Commands;
using ElraFen.Revit.UValue.Menu;
using ElraFen.Utilities.AppDomainUtils;
using Xunit;

// The add-in's progress window and configuration file are shared by every test.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ElraFen.Tests
{
    /// <summary>
    /// Builds documents in the host's units (feet, kg per cubic foot) from metric values.
    /// </summary>
    public class Model
    {
        /// <summary>
        /// Metres in one foot. A width in metres is divided by it, and a density in kilograms per
        /// cubic metre is multiplied by its cube, so 2400 becomes about 67.96 per cubic foot.
        /// </summary>
        public const double Foot = 0.3048;
        public readonly Document Document = new();
        public readonly Application Application = new();

        /// <summary>Whether new types get ke and ki of their own (else only Create Shared Parameters gives them).</summary>
        public bool TypeParameters = true;

        public Material Material(string name, double? csph, double? density)
        {
            var material = new Material(Document, name);
            // A null Csph or density leaves out that parameter, or the whole structural asset so
            // that StructuralAssetId stays null; tests use this for layers that should give zero
            // and for the insulation layer.
            if (csph != null) new Parameter(material, "Csph", StorageType.Double, csph.Value);
            if (density != null)
            {
                var asset = new PropertySetElement(Document, name);
                new Parameter(asset, "Density", StorageType.Double, density.Value * Math.Pow(Foot, 3), BuiltInParameter.PHY_MATERIAL_PARAM_STRUCTURAL_DENSITY);
                material.StructuralAssetId = asset.Id;
            }
            return material;
        }

        /// <summary>A type with ke, ki and Type Comments; layers from the exterior face, widths in metres.</summary>
        public HostObjAttributes Type(BuiltInCategory category, params (double Width, Material Material, MaterialFunctionAssignment Function)[] layers)
        {
            // A 0.3 m layer is stored as about 0.984 ft, so the command under test has to convert
            // back to metres to match the metric expectations.
            var structure = new CompoundStructure(layers.Select(l => new CompoundStructureLayer(l.Width / Foot, l.Function, l.Material.Id)));
            var type = new HostObjAttributes(Document, category.ToString(), category, structure);
            if (TypeParameters)
            {
                // These are created without a value, so HasValue stays false until a command
                // stores a number; tests use this to tell calculated types from skipped ones.
                new Parameter(type, "ke", StorageType.Double);
                new Parameter(type, "ki", StorageType.Double);
            }
            // Existing text, so the trace check can see that the command adds after it rather than
            // replacing it.
            new Parameter(type, "Type Comments", StorageType.String, "earlier;");
            return type;
        }

        /// <summary>
        /// Wraps the document and the ids of the selected elements in a UIApplication and runs the
        /// command through Core, not through an IExternalCommand's Execute.
        /// </summary>
        public Result Start(Core.Command command, params Element[] selected) =>
            new Core(new UIApplication(new UIDocument(Document, selected.Select(e => e.Id)), Application)).Start(command);

        /// <summary>
        /// Throws a NullReferenceException where the element has no parameter of that name, and
        /// gives 0 where it has one without a value.
        /// </summary>
        public static double Value(Element element, string name) => element.LookupParameter(name).AsDouble();
    }

    public class AddInTests
    {
        private const MaterialFunctionAssignment Structure = MaterialFunctionAssignment.Structure;
        private readonly Model _model = new();

        [Fact]
        public void LicenceRefused_NoRibbonAndEveryCoreCommandCancels()
        {
            var host = new UIControlledApplication();
            // In this test setup the startup returns Failed and adds no tab or panel.
            Assert.Equal(Result.Failed, new StartUp().OnStartup(host));
            Assert.Empty(host.Tabs);
            Assert.Empty(host.Panels);

            var wall = _model.Type(BuiltInCategory.OST_Walls, (0.3, _model.Material("Concrete", 1000, 2400), Structure));
            var data = new ExternalCommandData { Application = new UIApplication(new UIDocument(_model.Document), new Application()) };
            string message = "";
            // Run directly, each of these five commands still returns Cancelled, and the unset ke
            // shows that ModifyElements wrote nothing.
            IExternalCommand[] commands = { new ModifyElements(), new CreateSharedParameters(), new DataLoadConfiguration(), new LoadMaterials(), new ExportXml() };
            foreach (IExternalCommand command in commands)
                Assert.Equal(Result.Cancelled, command.Execute(data, ref message, new ElementSet()));
            Assert.False(wall.LookupParameter("ke").HasValue);
        }

        [Fact]
        public void CreateMenu_OneButtonForEachCommandOfTheAddIn()
        {
            var host = new UIControlledApplication();
            CreateMenu.Create(host);

            // Every button points at the add-in's own assembly file and at a type in it that
            // implements IExternalCommand, so the host could load each command.
            RibbonPanel panel = Assert.Single(host.Panels);
            Assert.Equal(new[] { panel.TabName }, host.Tabs);
            Assert.Equal(8, panel.Items.Count);
            foreach (PushButtonData button in panel.Items)
            {
                Assert.Equal(typeof(Core).Assembly.Location, button.AssemblyName);
                Assert.True(typeof(IExternalCommand).IsAssignableFrom(typeof(Core).Assembly.GetType(button.ClassName)), button.ClassName);
                Assert.DoesNotContain("ribbon", button.Text);
            }
        }

        [Fact]
        public void ModifyElements_WideTypesSearchATenthOfAMetreAndNarrowOnesHalfTheirWidth()
        {
            Material concrete = _model.Material("Concrete", 1000, 2400), brick = _model.Material("Brick", 800, 1800);
            var wide = _model.Type(BuiltInCategory.OST_Walls, (0.3, concrete, Structure));
            var narrow = _model.Type(BuiltInCategory.OST_Walls, (0.05, brick, Structure), (0.1, concrete, Structure));

            Assert.Equal(Result.Succeeded, _model.Start(Core.Command.ModifyElements));

            // The wide type is 0.3 m thick and searches 0.1 m from each face into concrete: 1000 ×
            // 2400 × 0.1 = 240000 on both sides.
            Assert.Equal(1000 * 2400 * 0.1, Model.Value(wide, "ke"), 6);
            Assert.Equal(1000 * 2400 * 0.1, Model.Value(wide, "ki"), 6);
            // The narrow type is 0.15 m thick, so it searches 0.075 m. From the exterior that is
            // all 0.05 m of brick plus 0.025 m of concrete (72000 + 60000), and from the interior
            // 0.075 m of concrete (180000).
            Assert.Equal(800 * 1800 * 0.05 + 1000 * 2400 * 0.025, Model.Value(narrow, "ke"), 6);
            Assert.Equal(1000 * 2400 * 0.075, Model.Value(narrow, "ki"), 6);
            string trace = wide.LookupParameter("Type Comments").AsString();
            // The trace follows the earlier comment after a newline and starts with the search
            // depth and the ki sum.
            Assert.StartsWith("earlier;\n Search Depth = 0.1 ki = ( (1000 * 2400*0.1) )", trace);
        }

        [Fact]
        public void ModifyElements_InsulationEndsAFace()
        {
            Material concrete = _model.Material("Concrete", 1000, 2400), insulation = _model.Material("Wool", null, null);
            var wall = _model.Type(BuiltInCategory.OST_Walls, (0.05, concrete, Structure),
                (0.1, insulation, MaterialFunctionAssignment.Insulation), (0.15, concrete, Structure));

            _model.Start(Core.Command.ModifyElements);

            // The layers total 0.3 m, so the depth is 0.1 m. From the exterior the insulation
            // stops the search after 0.05 m of concrete (120000); from the interior, 0.1 m of the
            // 0.15 m concrete counts (240000).
            Assert.Equal(1000 * 2400 * 0.05, Model.Value(wall, "ke"), 6);
            Assert.Equal(1000 * 2400 * 0.1, Model.Value(wall, "ki"), 6);
        }

        [Fact]
        public void ModifyElements_EmptySelectionCalculatesEveryHostTypeAndASelectionOnlyItsTypes()
        {
            Material concrete = _model.Material("Concrete", 1000, 2400);
            var types = new[] { BuiltInCategory.OST_Walls, BuiltInCategory.OST_Floors, BuiltInCategory.OST_Roofs, BuiltInCategory.OST_StructuralFoundation, BuiltInCategory.OST_Ceilings }
                .Select(c => _model.Type(c, (0.3, concrete, Structure))).ToList();
            // GetCategory gives null for INVALID, so this type has no category and must stay
            // uncalculated.
            var other = _model.Type(BuiltInCategory.INVALID, (0.3, concrete, Structure));
            // An instance of a sixth wall type; the command has to reach the type through the
            // instance's type id.
            var selectedWall = new HostObject(_model.Document, _model.Type(BuiltInCategory.OST_Walls, (0.3, concrete, Structure)));

            _model.Start(Core.Command.ModifyElements, selectedWall);
            // With a selection, only the selected element's type is calculated, and the five other
            // types keep ke without a value.
            Assert.All(types, t => Assert.False(t.LookupParameter("ke").HasValue));
            Assert.Equal(240000, Model.Value(_model.Document.GetElement(selectedWall.GetTypeId()), "ke"), 6);

            _model.Start(Core.Command.ModifyElements);
            // With nothing selected, every wall, floor, roof, foundation and ceiling type is
            // calculated.
            Assert.All(types, t => Assert.Equal(240000, Model.Value(t, "ki"), 6));
            Assert.False(other.LookupParameter("ke").HasValue);
        }

        [Fact]
        public void ModifyElements_ALayerWithoutCsphOrDensityGivesZero()
        {
            var noCsph = _model.Type(BuiltInCategory.OST_Walls, (0.3, _model.Material("Plain", null, 2400), Structure));
            var noDensity = _model.Type(BuiltInCategory.OST_Floors, (0.3, _model.Material("Light", 1000, null), Structure));

            _model.Start(Core.Command.ModifyElements);

            foreach (var type in new[] { noCsph, noDensity })
            {
                Assert.True(type.LookupParameter("ke").HasValue);
                // ke and ki are still written, but they hold 0 because a layer lacking Csph or
                // density contributes nothing.
                Assert.Equal(0, Model.Value(type, "ke"));
                Assert.Equal(0, Model.Value(type, "ki"));
            }
        }

        [Fact]
        public void HelpAndUpdateAddresses()
        {
            Assert.Equal("https://www.product-help.example/products/u-value/e-help", EHelpWeb.GetHelpURL());
            // InitAppDomain with a fourth argument changes the address GetHelpURL gives; the
            // finally block calls it again with null whether or not the assertion fails.
            ConfigAppDomain.InitAppDomain("en", "ElraFen", "UValue", "https://help.example/u-value");
            try
            {
                Assert.Equal("https://help.example/u-value", EHelpWeb.GetHelpURL());
            }
            finally
            {
                ConfigAppDomain.InitAppDomain("en", "ElraFen", "UValue", null);
            }
            // The update address is expected to stay the same regardless of the InitAppDomain
            // calls above.
            Assert.Equal("http://www.product-updates.example/U-Value-download-page/", commandUpdate.GetUpdateURL());
        }
    }
}
