/*
 * Tests assorted library helpers: element and function providers, calculated-parameter entries and
 * their GUID checks, bookkeeping of inserted elements, line equality, radiator symbol text and
 * elbow detection. Each test builds its elements in the Document held by its own instance, which
 * xUnit creates anew for every test, so elements never carry over between tests.
 */
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Mechanical;
using ElraFen.Common.ValueProviders.Implementations.ElementValues;
using ElraFen.ElementExtentions.StorageClasses;
using ElraFen.Geometry;
using ElraFen.MepUtils;
using ElraFen.Revit.Extentions.Calculate.Heating;
using ElraFen.Revit.Extentions.Common.Controls.SortMarkClasses.HellperClasses;
using Tallenex.Revit.FramingDimensioning.Common.Providers;
using Xunit;

namespace ElraFen.Tests
{
    public class LibraryTests
    {
        private readonly Document _document = new();

        [Fact]
        public void ElementsProviderOfType_CollectsAnewOnEachCall()
        {
            // The provider is built once and must re-query the document on each Provide call. The
            // ElementType created below must be excluded because it is not a FamilyInstance.
            var provider = new ElementsProviderOfType(typeof(FamilyInstance));
            var first = new FamilyInstance(_document);
            new ElementType(_document);

            Assert.Equal(new[] { first }, provider.Provide(_document));
            var second = new FamilyInstance(_document);
            // The second instance appears without a new provider, which shows that results are not
            // cached.
            Assert.Equal(new[] { first, second }, provider.Provide(_document));
        }

        [Fact]
        public void FuncProvider_CallsTheFunctionEachTime()
        {
            int calls = 0;
            // Each call increments the counter, so the results 1 and then 2 prove the function
            // runs on every Provide rather than once.
            var provider = new FuncProvider<int>(() => ++calls);

            Assert.Equal(1, provider.Provide());
            Assert.Equal(2, provider.Provide());
        }

        [Fact]
        public void AdditionalCalculatedParamInfoUtils_EntriesAndExactMatch()
        {
            var byConfiguration = AdditionalCalculatedParamInfoUtils.ConstructByConfigurationParamInfo();
            var createShared = AdditionalCalculatedParamInfoUtils.ConstructCreateSharedParamParamInfo();
            var sortMark = AdditionalCalculatedParamInfoUtils.ConstructSortMarkNumberParameterData();

            Assert.True(byConfiguration.Uid.IsByConfigParam());
            Assert.Equal("<Select Predefined Configuration with Parameter>", byConfiguration.Name);
            Assert.True(createShared.Uid.IsCreateSharedParamGuid());
            Assert.Equal("<Create New Shared Parameter>", createShared.Name);
            Assert.True(sortMark.Uid.IsCalculatedSortMarkParamGuid());
            Assert.Equal("Sort Mark Number", sortMark.Name);
            Assert.Equal(StorageType.Integer, sortMark.ParamStorageType);
            Assert.True(sortMark.IsReadOnly);

            // Each check is exact. A lowercased uid fails, so case matters, and a braced uid
            // fails. Null returns false instead of throwing, and one entry's uid does not match
            // another entry's check.
            Assert.False(byConfiguration.Uid.ToLowerInvariant().IsByConfigParam());
            Assert.False(("{" + createShared.Uid + "}").IsCreateSharedParamGuid());
            Assert.False(((string)null).IsCalculatedSortMarkParamGuid());
            Assert.False(sortMark.Uid.IsByConfigParam());
        }

        [Fact]
        public void InsertedElementData_DeleteRemovesOnlyTheFirstMatch()
        {
            var data = new InsertedElementData();
            var related = new Element(_document);
            var inserted = new Element(_document);
            var first = data.AddItem(related, inserted);
            var other = data.AddItem(related, new Element(_document));
            // The same related and inserted pair is added twice, with a different entry in
            // between.
            var second = data.AddItem(related, inserted);

            Assert.Same(inserted, first.InsertedElement);
            Assert.Same(related, first.RelatedElement);
            // Only the first matching entry goes, leaving other and second in insertion order.
            data.Delete(inserted);
            Assert.Equal(new[] { other, second }, data.Items);
        }

        [Fact]
        public void LineComparer_EqualReversedAndDifferentLines()
        {
            var comparer = new LineComparer();
            XYZ a = new(0, 0, 0), b = new(10, 0, 0), c = new(10, 5, 0);

            // An offset of 1e-12 in z is within the comparer's tolerance.
            Assert.True(comparer.Equals(Line.CreateBound(a, b), Line.CreateBound(new XYZ(0, 0, 1e-12), b)));
            Assert.Equal(comparer.GetHashCode(Line.CreateBound(a, b)), comparer.GetHashCode(Line.CreateBound(a, b)));
            Assert.True(comparer.Equals(Line.CreateBound(a, b), Line.CreateBound(b, a)));
            // Distinct hashes before comparing, so a reversed line must also produce the same hash
            // code to collapse into one.
            Assert.Single(new[] { Line.CreateBound(a, b), Line.CreateBound(b, a) }.Distinct(comparer));
            // A line sharing only one endpoint is not equal.
            Assert.False(comparer.Equals(Line.CreateBound(a, b), Line.CreateBound(a, c)));
        }

        [Fact]
        public void RadiatorSymbolInfo_ToStringNamesSymbolPowerAndLength()
        {
            var symbol = new FamilySymbol(_document);
            var info = new RadiatorSymbolInfo(symbol, 1500, 2);

            // Power and length appear exactly as passed, after the symbol's Id.
            Assert.Equal($"symbolId={symbol.Id};Power=1500;Length=2", info.ToString());
        }

        [Fact]
        public void ElbowUtils_IsElbowOnlyForMechanicalElbows()
        {
            Assert.True(ElbowUtils.IsElbow(new FamilyInstance(_document, new MechanicalFitting(PartType.Elbow))));
            Assert.False(ElbowUtils.IsElbow(new FamilyInstance(_document, new MechanicalFitting(PartType.Tee))));
            // A family instance without a mechanical fitting is not an elbow, and null returns
            // false instead of throwing.
            Assert.False(ElbowUtils.IsElbow(new FamilyInstance(_document)));
            Assert.False(ElbowUtils.IsElbow(null));
        }
    }
}
