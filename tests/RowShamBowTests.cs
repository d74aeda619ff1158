/*
 * Runs the program end to end through Main with console output captured, and checks Hand ordering
 * and individual player strategies. Capture swaps Console.Out for a StringWriter and always puts
 * the old writer back. Player tests call GetNext on one instance round by round, passing the
 * rival's last hand. That makes each assertion depend on the calls before it.
 */
using System;
using System.IO;
using RowShamBow;
using Xunit;

// The start and BillyKiller write to the console, which the tests capture one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace RowShamBow.Tests
{
    public class ProgramTests
    {
        /// <summary>
        /// Restoring in finally means a throwing action cannot leave later tests writing into this
        /// writer.
        /// </summary>
        public static string Capture(Action action)
        {
            TextWriter old = Console.Out;
            StringWriter writer = new StringWriter();
            Console.SetOut(writer);
            try
            {
                action();
            }
            finally
            {
                Console.SetOut(old);
            }
            return writer.ToString();
        }

        [Fact]
        public void TwoNamedPlayersGiveOneResultLine()
        {
            // PlayerBKiller plays the hand that beats its own last one, which PlayerB copies.
            int code = 0;
            // With 100 rounds the expected line holds exactly one tie, and PlayerB wins none.
            string output = Capture(() => code = Program.Main(new[] { "PlayerBKiller", "PlayerB", "100" }));
            Assert.Equal(0, code);
            Assert.Equal("PlayerBKiller 99, PlayerB 0, same 1" + Environment.NewLine, output);
        }

        [Fact]
        public void WrongArgumentsGiveUsageAndOne()
        {
            // Covers an unknown name, a non-numeric round count and a missing argument. Each must
            // reach the usage branch.
            foreach (string[] args in new[] { new[] { "Nobody", "PlayerA", "10" },
                new[] { "PlayerA", "PlayerB", "ten" }, new[] { "PlayerA", "PlayerB" } })
            {
                int code = 0;
                string output = Capture(() => code = Program.Main(args));
                Assert.Equal(1, code);
                Assert.StartsWith("usage:", output);
                // Confirms the usage text lists the discovered player names.
                Assert.Contains("DorreTec", output);
            }
        }

        [Fact]
        public void EveryPlayerPlaysEveryOtherOnEitherSide()
        {
            // Covers all 81 ordered pairs, each player against itself included. Only the exit code
            // is checked, not the score.
            string[] names = { "PlayerA", "PlayerB", "PlayerAKiller", "PlayerBKiller", "Billy", "Billy2",
                "BillyKiller", "RandomPlayer", "DorreTec" };
            foreach (string a in names)
                foreach (string b in names)
                {
                    // Starts at 1, so the assertion fails unless Main actually returns 0.
                    int code = 1;
                    Capture(() => code = Program.Main(new[] { a, b, "50" }));
                    Assert.Equal(0, code);
                }
        }
    }

    public class HandTests
    {
        [Fact]
        public void EachHandBeatsTheOneBelowItInTheCycle()
        {
            // Each entry is beaten by the next, wrapping around, so 剪刀 beats 布.
            Hand[] cycle = { Hand.剪刀, Hand.石头, Hand.布 };
            for (int i = 0; i < 3; i++)
            {
                Hand low = cycle[i], high = cycle[(i + 1) % 3];
                Assert.True(high > low);
                Assert.True(low < high);
                Assert.False(low > high);
                // A hand is never greater than itself, which is how Play detects a tie.
                Assert.False(low > low);
                Assert.Equal(high, low.Stronger);
                Assert.Equal(low, high.Weaker);
                Assert.Equal(1, high.CompareTo(low));
                Assert.Equal(-1, low.CompareTo(high));
                Assert.Equal(0, low.CompareTo(low));
                Assert.Equal(high, Hand.GetStronger(low, high));
                Assert.Equal(high, Hand.GetStronger(high, low));
                Assert.Equal(low, Hand.GetWeaker(low, high));
                Assert.Equal(low, Hand.GetWeaker(high, low));
                // With equal arguments, both GetStronger and GetWeaker return that hand.
                Assert.Equal(low, Hand.GetStronger(low, low));
                Assert.Equal(low, Hand.GetWeaker(low, low));
            }
        }

        [Fact]
        public void ZeroHasNoStrongerOrWeaker()
        {
            // Zero lies outside the cycle, so asking for its neighbours is expected to throw.
            Assert.Throws<ApplicationException>(() => Hand.Zero.Stronger);
            Assert.Throws<ApplicationException>(() => Hand.Zero.Weaker);
        }
    }

    public class PlayerTests
    {
        private class Probe : Player
        {
            /// <summary>
            /// Records MyLastResult at the moment Think runs, showing what the base class set
            /// before the hand is chosen.
            /// </summary>
            public Result Seen;

            protected override Hand Think()
            {
                Seen = MyLastResult;
                return Hand.布;
            }
        }

        [Fact]
        public void FirstRoundIsRockAndResultsComeBeforeThink()
        {
            Probe probe = new Probe();
            Assert.Equal(Hand.石头, probe.GetNext(Hand.Zero));
            Assert.Equal(Result.None, probe.Seen);
            // The result pairs Probe's previous hand with the rival hand passed now. 石头 against 剪刀
            // is Win, then 布 against 剪刀 is Lost, and 布 against 布 is Same.
            Assert.Equal(Hand.布, probe.GetNext(Hand.剪刀));
            Assert.Equal(Result.Win, probe.Seen);
            Assert.Equal(Hand.布, probe.GetNext(Hand.剪刀));
            Assert.Equal(Result.Lost, probe.Seen);
            Assert.Equal(Hand.布, probe.GetNext(Hand.布));
            Assert.Equal(Result.Same, probe.Seen);
        }

        [Fact]
        public void PlayerATakesRivalsHandAfterWinKeepsOwnAfterLossStepsUpAfterTie()
        {
            PlayerA a = new PlayerA();
            // Trace: it opens with 石头. Rival 剪刀 loses to it, so A takes 剪刀. Rival 石头 beats that,
            // so A keeps 剪刀. Rival 剪刀 ties, so A steps up to 石头.
            Assert.Equal(Hand.石头, a.GetNext(Hand.Zero));
            Assert.Equal(Hand.剪刀, a.GetNext(Hand.剪刀));
            Assert.Equal(Hand.剪刀, a.GetNext(Hand.石头));
            Assert.Equal(Hand.石头, a.GetNext(Hand.剪刀));
        }

        [Fact]
        public void PlayerBCopiesTheRival()
        {
            PlayerB b = new PlayerB();
            Assert.Equal(Hand.石头, b.GetNext(Hand.Zero));
            Assert.Equal(Hand.布, b.GetNext(Hand.布));
            Assert.Equal(Hand.剪刀, b.GetNext(Hand.剪刀));
        }

        [Fact]
        public void PlayerAKillerBeatsPlayerAAfterTheFirstRound()
        {
            // Only one round of fifty ties, and PlayerA wins none.
            Assert.Equal("PlayerAKiller 49, PlayerA 0, same 1",
                Program.Play(new PlayerAKiller(), new PlayerA(), 50));
        }
    }
}
