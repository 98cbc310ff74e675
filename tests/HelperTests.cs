/*
 * Checks three Helper members: the express-type list it reads, the mapping of province names to
 * codes whatever their letter case, and saving lines under a name and reading them back.
 */
using System.Linq;
using Xunit;

namespace JSON.GTA.Logistics.SFHaiWai.Tests
{
    public class HelperTests
    {
        [Fact]
        public void ExpressTypesAreReadFromTheShippedList()
        {
            var types = Helper.GetExpress();

            Assert.NotEmpty(types);
            Assert.Contains(types, type => type.Code == "24" && type.Name == "国际标快");
            Assert.All(types, type => Assert.DoesNotContain("\t", type.Name));
        }

        [Fact]
        public void ProvinceNamesBecomeCodesInAnyCase()
        {
            Assert.Equal("NY", Helper.GetProvinceCode("new York"));
            Assert.Equal("DC", Helper.GetProvinceCode("DISTRICT OF COLUMBIA"));
            // A name with no known code comes back unchanged.
            Assert.Equal("Ontario", Helper.GetProvinceCode("Ontario"));
        }

        [Fact]
        public void SavedLinesAreReadBack()
        {
            // The empty middle line must survive the round trip, so blank lines are kept.
            Helper.Save("HelperTests", "first", "", "third");

            Assert.Equal(new[] { "first", "", "third" }, Helper.Read("HelperTests"));
            // A name never saved reads back as null, not as an empty array.
            Assert.Null(Helper.Read("NeverSaved"));
        }
    }
}
