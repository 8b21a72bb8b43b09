/*
 * Checks the routing-option getters and setters on BoardRoutingOptions. Each value written reads
 * back, and numbers are kept as text under a key. Text that is missing, is not a whole number, or
 * is out of range reads as the matching default. xUnit builds a new instance per test, so no
 * stored values carry over between tests.
 */
using ActiveRouteOptions.Common;
using ActiveRouter;
using PCB;
using Xunit;

namespace ActiveRouteOptions.Tests
{
    public class RoutingOptionsHelperTests
    {
        private readonly BoardRoutingOptions options = new BoardRoutingOptions();

        [Fact]
        public void SetValuesReadBack()
        {
            // A negative spacing is accepted and read back, unlike the meander percent tested
            // below.
            options.SetIncreaseSpacing(-5);
            options.SetDiffPairMaxAmplitude(11);
            options.SetDiffPairMinSpace(12);
            options.SetDiffPairBumpHeight(13);
            options.SetSingleEndedMaxAmplitude(14);
            options.SetSingleEndedMinSpace(15);
            options.SetMeanderControlPercent(100);
            options.SetDiffPairCornerStyle(EnumCornerStyle.Radial);
            options.SetSingleEndedCornerStyle(EnumCornerStyle.NinetyDegrees);

            Assert.Equal(-5, options.GetIncreaseSpacing());
            Assert.Equal(11, options.GetDiffPairMaxAmplitude());
            Assert.Equal(12, options.GetDiffPairMinSpace());
            Assert.Equal(13, options.GetDiffPairBumpHeight());
            Assert.Equal(14, options.GetSingleEndedMaxAmplitude());
            Assert.Equal(15, options.GetSingleEndedMinSpace());
            Assert.Equal(100, options.GetMeanderControlPercent());
            Assert.Equal(EnumCornerStyle.Radial, options.GetDiffPairCornerStyle());
            Assert.Equal(EnumCornerStyle.NinetyDegrees, options.GetSingleEndedCornerStyle());
            // The raw text kept under "increaseSpacing" is the plain decimal form, so -5 is stored
            // as "-5".
            Assert.Equal("-5", options.GetState_Value("increaseSpacing"));
        }

        [Fact]
        public void AbsentOrUnparsableTextReadsAsDefault()
        {
            Assert.Equal(IPCB_BoardRoutingOptionsHelper.DefDiffPairMaxAmplitude, options.GetDiffPairMaxAmplitude());
            Assert.Equal(IPCB_BoardRoutingOptionsHelper.DefMeanderControlPercent, options.GetMeanderControlPercent());
            Assert.Equal(IPCB_BoardRoutingOptionsHelper.DefDiffPairCornerStyle, options.GetDiffPairCornerStyle());

            // Text is written straight under the keys. The decimal "1.5" and the grouped "1,000"
            // both fail as whole numbers, and the member name "Radial" is not a form the
            // corner-style getter accepts, so all three read as defaults.
            options.SetState_Value("diffPairMinSpace", "1.5");
            options.SetState_Value("singleEndedMinSpace", "1,000");
            options.SetState_Value("diffPairCornerStyle", "Radial");

            Assert.Equal(IPCB_BoardRoutingOptionsHelper.DefDiffPairMinSpace, options.GetDiffPairMinSpace());
            Assert.Equal(IPCB_BoardRoutingOptionsHelper.DefSingleEndedMinSpace, options.GetSingleEndedMinSpace());
            Assert.Equal(IPCB_BoardRoutingOptionsHelper.DefDiffPairCornerStyle, options.GetDiffPairCornerStyle());
        }

        [Fact]
        public void OutOfRangeValuesReadAsDefault()
        {
            // The meander percent accepts 0 through 100: 0 reads back as itself, while 101 and -1
            // fall back to the default.
            options.SetMeanderControlPercent(0);
            Assert.Equal(0, options.GetMeanderControlPercent());
            options.SetMeanderControlPercent(101);
            Assert.Equal(IPCB_BoardRoutingOptionsHelper.DefMeanderControlPercent, options.GetMeanderControlPercent());
            options.SetMeanderControlPercent(-1);
            Assert.Equal(IPCB_BoardRoutingOptionsHelper.DefMeanderControlPercent, options.GetMeanderControlPercent());

            // EnumCornerStyle has three members, 0 to 2, so the casts 3 and -1 name no member and
            // read back as the default.
            options.SetDiffPairCornerStyle((EnumCornerStyle)3);
            Assert.Equal(IPCB_BoardRoutingOptionsHelper.DefDiffPairCornerStyle, options.GetDiffPairCornerStyle());
            options.SetSingleEndedCornerStyle((EnumCornerStyle)(-1));
            Assert.Equal(IPCB_BoardRoutingOptionsHelper.DefSingleEndedCornerStyle, options.GetSingleEndedCornerStyle());
        }
    }
}
