/*
 * Checks players by calling GetNext with the rival's previous hand, opening with Hand.Zero, and
 * comparing the hands returned. AgainstItsMirror plays a player against its own echo, Billy2 is
 * compared with Billy over six draws, and ProgramTests.Capture collects the text BillyKiller
 * writes while it plays.
 */
using System.Collections.Generic;
using CalvaTec;
using RowShamBow;
using Xunit;

namespace RowShamBow.Tests
{
    public class CalvaTecTests
    {
        // Feeding a player its own last hand makes every round a draw.
        private static List<Hand> AgainstItsMirror(Player player, int rounds)
        {
            List<Hand> hands = new List<Hand>();
            Hand last = Hand.Zero;
            for (int i = 0; i < rounds; i++)
                hands.Add(last = player.GetNext(last));
            return hands;
        }

        [Fact]
        public void BillyCountersTheRivalMoveThatFollowedTheSamePair()
        {
            // The mirrored rival went 石头, 布, 剪刀, each step one stronger. The search matches the
            // shifted pair and plays 布 against the expected 石头, where the rule for a draw would
            // have stepped up to 石头.
            Assert.Equal(new[] { Hand.石头, Hand.布, Hand.剪刀, Hand.布 }, AgainstItsMirror(new Billy(), 4));
        }

        [Fact]
        public void Billy2SwitchesToTheMirrorSearchAfterFiveDraws()
        {
            List<Hand> billy = AgainstItsMirror(new Billy(), 6);
            List<Hand> billy2 = AgainstItsMirror(new Billy2(), 6);
            // Both sequences must agree on the first five draws; only the sixth hand, played after
            // five draws, differs.
            Assert.Equal(billy.GetRange(0, 5), billy2.GetRange(0, 5));
            Assert.Equal(Hand.剪刀, billy[5]);
            Assert.Equal(Hand.石头, billy2[5]);
        }

        [Fact]
        public void BillyAndBillyKillerKeepAfterAWinAndStepWeakerAfterALoss()
        {
            foreach (Player player in new Player[] { new Billy(), new BillyKiller() })
                ProgramTests.Capture(() =>
                {
                    Assert.Equal(Hand.石头, player.GetNext(Hand.Zero));
                    // Against 剪刀 the kept 石头 wins, so 石头 stays; against 布 on the next line it
                    // loses and drops to 剪刀.
                    Assert.Equal(Hand.石头, player.GetNext(Hand.剪刀));
                    Assert.Equal(Hand.剪刀, player.GetNext(Hand.布));
                });
        }

        [Fact]
        public void BillyKillerWritesEachRound()
        {
            BillyKiller killer = new BillyKiller();
            string output = ProgramTests.Capture(() =>
            {
                killer.GetNext(Hand.Zero);
                killer.GetNext(Hand.剪刀);
            });
            // The opening call writes nothing; round 1 prints the rival's 剪刀 before its own 石头.
            Assert.Equal("1:剪刀 < 石头" + System.Environment.NewLine, output);
        }

        [Fact]
        public void RandomPlayerOpensWithRockThenPlaysAllThreeHands()
        {
            RandomPlayer player = new RandomPlayer();
            Assert.Equal(Hand.石头, player.GetNext(Hand.Zero));
            HashSet<Hand> seen = new HashSet<Hand>();
            // Two hundred draws make missing one of the three hands vanishingly unlikely.
            for (int i = 0; i < 200; i++)
                seen.Add(player.GetNext(Hand.石头));
            Assert.Equal(new HashSet<Hand> { Hand.剪刀, Hand.石头, Hand.布 }, seen);
        }
    }
}
