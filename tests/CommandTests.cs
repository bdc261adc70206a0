/*
 * Runs the plugin's commands through _model.Start against an in-memory model and checks their
 * effects on parameters, the shared parameter file and the exported XML. xUnit builds a new
 * instance for every test, so each test gets its own culture switch, its own temporary shared
 * parameter file and its own snapshot of the material data configuration. Dispose undoes all
 * three. LoadMaterials is the shared path that feeds semicolon-separated lines to the Load
 * Materials command.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using System.Xml.Serialization;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using ElraFen.Revit.UValue;
using ElraFen.Revit.UValue.ExportData;
using Xunit;

namespace ElraFen.Tests
{
    /// <summary>
    /// Create Shared Parameters, Load Materials and Export XML, under a culture whose decimal
    /// separator is a comma.
    /// </summary>
    public class CommandTests : IDisposable
    {
        private const MaterialFunctionAssignment Structure = MaterialFunctionAssignment.Structure;
        private readonly Model _model = new() { TypeParameters = false };
        /// <summary>
        /// GetTempFileName creates an empty file. It serves as the shared parameter file and, in
        /// the export test, as the XML target, and Dispose deletes it.
        /// </summary>
        private readonly string _file = Path.GetTempFileName();
        private readonly CultureInfo _culture = Thread.CurrentThread.CurrentCulture;
        /// <summary>
        /// Snapshot taken before any test reconfigures material data, so Dispose can restore it.
        /// Null means no configuration file existed.
        /// </summary>
        private readonly string _materialData = File.Exists(Core.MaterialDataConfiguration) ? File.ReadAllText(Core.MaterialDataConfiguration) : null;

        public CommandTests()
        {
            // With de-DE, any parse or format that depends on the current culture would turn
            // "880.5" or "0.75" into different numbers, so the asserts below also check culture
            // handling.
            Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
            _model.Application.SharedParametersFilename = _file;
        }

        public void Dispose()
        {
            Thread.CurrentThread.CurrentCulture = _culture;
            File.Delete(_file);
            // When no configuration existed before, the one written during the test is deleted
            // rather than left behind.
            if (_materialData == null) File.Delete(Core.MaterialDataConfiguration);
            else File.WriteAllText(Core.MaterialDataConfiguration, _materialData);
        }

        /// <summary>
        /// Writes the lines to a temporary file, points the material data configuration at it, runs
        /// the command and deletes the file. This is why Dispose must restore the configuration.
        /// </summary>
        private Result LoadMaterials(params string[] lines)
        {
            string data = Path.GetTempFileName();
            File.WriteAllLines(data, lines);
            Core.ConfigureMaterialData(data);
            Result result = _model.Start(Core.Command.LoadMaterials);
            File.Delete(data);
            return result;
        }

        [Fact]
        public void CreateSharedParameters_BindsKeKiToHostTypesAndCsphToMaterialsOnce()
        {
            var wallType = _model.Type(BuiltInCategory.OST_Walls);
            var wall = new HostObject(_model.Document, wallType);
            var material = _model.Material("Concrete", null, 2400);

            // Running the command twice checks that a repeat adds no second binding or duplicate
            // file entry. The counts asserted below must stay at three.
            Assert.Equal(Result.Succeeded, _model.Start(Core.Command.CreateSharedParameters));
            Assert.Equal(Result.Succeeded, _model.Start(Core.Command.CreateSharedParameters));

            Assert.NotNull(wallType.LookupParameter("ke"));
            Assert.NotNull(wallType.LookupParameter("ki"));
            // ke and ki are expected on the type only, not on the wall instance, and Csph only on
            // materials.
            Assert.Null(wall.LookupParameter("ke"));
            Assert.NotNull(material.LookupParameter("Csph"));
            Assert.Null(wallType.LookupParameter("Csph"));
            Assert.Equal(3, _model.Document.ParameterBindings.Size);
            // In the shared parameter file, PARAM lines hold the name in the third tab-separated
            // field. Sorting makes the check independent of write order and also catches
            // duplicates.
            Assert.Equal(new[] { "Csph", "ke", "ki" }, File.ReadAllLines(_file).Where(l => l.StartsWith("PARAM")).Select(l => l.Split('\t')[2]).OrderBy(n => n));
        }

        [Fact]
        public void LoadMaterials_SetsCsphOfTheNamedMaterialsAndSkipsBadLines()
        {
            // The second Material argument is the starting Csph, or null for none, as the asserts
            // show. The third value enters the ke and ki products in the last test.
            Material concrete = _model.Material("Concrete", 1, 2400), brick = _model.Material("Brick", 1, 1800), steel = _model.Material("Steel", 1, 7850);
            Material glass = _model.Material("Glass", null, 2500);

            // Expected trace: "Concrete;880.5" sets 880.5 despite de-DE, and the empty line is
            // skipped. "Brick;much" does not parse, so Brick keeps 1. Glass has no Csph parameter,
            // so none is added, and "Unknown" matches no material. The command still reports
            // success.
            Assert.Equal(Result.Succeeded, LoadMaterials("Concrete;880.5", "", "Brick;much", "Glass;750", "Unknown;100"));

            Assert.Equal(880.5, Model.Value(concrete, "Csph"));
            Assert.Equal(1, Model.Value(brick, "Csph"));
            Assert.Equal(1, Model.Value(steel, "Csph"));
            Assert.Null(glass.LookupParameter("Csph"));
        }

        [Fact]
        public void ExportWindowTypes_WritesWindowAndDoorTypesThatReadBack()
        {
            var window = new FamilySymbol(_model.Document, "Triple 1200", BuiltInCategory.OST_Windows);
            new Parameter(window, "Description", StorageType.String, "Triple glazed", BuiltInParameter.ALL_MODEL_DESCRIPTION);
            new Parameter(window, "U", StorageType.Double, 0.75, BuiltInParameter.ANALYTICAL_HEAT_TRANSFER_COEFFICIENT);
            new Parameter(window, "g", StorageType.Double, 0.5, BuiltInParameter.ANALYTICAL_SOLAR_HEAT_GAIN_COEFFICIENT);
            new Parameter(window, "T", StorageType.Double, 0.7, BuiltInParameter.ANALYTICAL_VISUAL_LIGHT_TRANSMITTANCE);
            var door = new FamilySymbol(_model.Document, "Entrance", BuiltInCategory.OST_Doors);
            // A symbol of the walls category, which must be left out of the export.
            new FamilySymbol(_model.Document, "Not an opening", BuiltInCategory.OST_Walls);

            Core.ExportWindowTypes(_model.Document, _file);

            using var reader = new StreamReader(_file);
            var types = (List<WindowType>)new XmlSerializer(typeof(List<WindowType>), new XmlRootAttribute("WindowTypes")).Deserialize(reader);
            // Only the window and the door are exported, in creation order, with ID carrying the
            // element's UniqueId.
            Assert.Equal(new[] { window.UniqueId, door.UniqueId }, types.Select(t => t.ID));
            Assert.Equal(new[] { "OperableWindow", "NonSlidingDoor" }, types.Select(t => t.OpeningType));
            Assert.Equal(("Triple 1200", "Triple glazed"), (types[0].Name, types[0].Description));
            // Numbers are expected with a dot even under de-DE.
            Assert.Equal(("0.75", "WPerSquareMeterK"), (types[0].uvalue.UValueVal, types[0].uvalue.Unit));
            SolarHeatGainCoeff gain = Assert.Single(types[0].SolarHeatGainCoeff);
            Assert.Equal(("0.5", "Fraction", "0"), (gain.SolarHeatGainCoeffVal, gain.Unit, gain.SolarIncidentAngle));
            Assert.Equal(("0.7", "Fraction"), (types[0].transmittance.TransmittanceVal, types[0].transmittance.Unit));
            // The door has no U parameter and is exported as an empty string.
            Assert.Equal("", types[1].uvalue.UValueVal);
        }

        [Fact]
        public void SharedParametersMaterialsAndModifyElements_GiveTheLayersKeAndKi()
        {
            Material brick = _model.Material("Brick", null, 1800), concrete = _model.Material("Concrete", null, 2400);
            // Layers are (thickness, material, function): 0.05 of brick, then 0.25 of concrete.
            var wallType = _model.Type(BuiltInCategory.OST_Walls, (0.05, brick, Structure), (0.25, concrete, Structure));

            _model.Start(Core.Command.CreateSharedParameters);
            LoadMaterials("Brick;800", "Concrete;1000");
            Assert.Equal(Result.Succeeded, _model.Start(Core.Command.ModifyElements));

            // ke = 800·1800·0.05 + 1000·2400·0.05 = 72 000 + 120 000 = 192 000, so it covers the
            // brick and the first 0.05 of concrete. ki = 1000·2400·0.1 = 240 000, from 0.1 of
            // concrete. The last argument compares to six decimal places.
            Assert.Equal(800 * 1800 * 0.05 + 1000 * 2400 * 0.05, Model.Value(wallType, "ke"), 6);
            Assert.Equal(1000 * 2400 * 0.1, Model.Value(wallType, "ki"), 6);
        }
    }
}
