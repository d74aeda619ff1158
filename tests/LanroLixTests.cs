using LanroLix;
using RowShamBow;
using Xunit;

namespace RowShamBow.Tests
{
    public class LanroLixTests
    {
        [Fact]
        public void DorreTecFollowsItsLastTwoResults()
        {
            DorreTec d = new DorreTec();
            Assert.Equal("小华", d.ToString());
            Assert.Equal(Hand.石头, d.GetNext(Hand.Zero));
            Assert.Equal(Hand.石头, d.GetNext(Hand.剪刀)); // seeded same, then win: keep
            Assert.Equal(Hand.剪刀, d.GetNext(Hand.布));   // win, then loss: weaker
            Assert.Equal(Hand.布, d.GetNext(Hand.石头));   // loss, then loss: weaker
            Assert.Equal(Hand.布, d.GetNext(Hand.石头));   // loss, then win: keep
            Assert.Equal(Hand.剪刀, d.GetNext(Hand.石头)); // win, then win: stronger
        }
    }
}
