using Lorrania.BusinessObjects;
using Lorrania.BusinessObjects.Enums;
using Xunit;

namespace Lorrania.Tests.BusinessObjects
{
    /// <summary>
    /// Enum lookups the program rests on: the user code category codes the cache loads the HR
    /// type lists by, and the grain direction an operation stores as a nullable bool.
    /// </summary>
    public class EnumLookupTests
    {
        [Fact]
        public void CategoryCodeIsReadFromTheMember()
        {
            Assert.Equal("002", EnumUtil.GetEnumAttributeValue(UserCodeCategories.HRBenefitsType, typeof(CategoryCodeAttribute)));
            Assert.Null(EnumUtil.GetEnumAttributeValue(GrainDirectionType.Vertical, typeof(CategoryCodeAttribute)));
        }

        [Fact]
        public void GrainDirectionRoundTripsThroughTheStoredBool()
        {
            QuoteAssembly assembly = new QuoteAssembly();
            assembly.GrainDirectionType = GrainDirectionType.Horizontal;
            Assert.False(assembly.GrainDirection.Value);
            assembly.GrainDirectionType = GrainDirectionType.None;
            Assert.Null(assembly.GrainDirection);
            assembly.GrainDirection = true;
            Assert.Equal(GrainDirectionType.Vertical, assembly.GrainDirectionType);
        }
    }
}
