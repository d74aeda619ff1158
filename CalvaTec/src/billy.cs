/*
 * Picks a Hand each round from the last result and from the recorded history of both sides' hands.
 * Billy's Think stores the last pair in Rivals and Mys. Its coreThink then asks Search3 for an
 * earlier repeat of the latest two rounds, falling back to a rule on MyLastResult. Billy2
 * overrides Think and Search3 so that it changes searches after a long run of Same results.
 * BillyKiller carries its own copy of that other search plus console logging, and RandomPlayer
 * picks at random.
 */
using System;
using System.Collections.Generic;
using RowShamBow;

namespace CalvaTec
{
    public class Billy : Player
    {
        protected override Hand Think()
        {
            // A Zero RivalLast counts as no earlier round: nothing is recorded but x still rises
            // to 1. In later calls the lists therefore hold x entries inside coreThink, and
            // Rivals[x - 1] equals RivalLast.
            if (RivalLast == Hand.Zero)
            {
                x++;
                return Hand.石头;
            }
            else
            {
                Rivals.Add(RivalLast);
                Mys.Add(MyLast);
                Hand res = coreThink();
                // x rises only after coreThink, because Search3 indexes the lists by the count
                // before this increment.
                x++;
                return res;
            }
        }

        protected virtual Hand coreThink()
        {
            Hand h;
            // Short-circuiting skips Search3 while x is below 3: Rivals[x - 2] would fail at x =
            // 1, and the loop finds nothing at x = 2. A Zero from Search3 also leads to the
            // fallback.
            if (x < 3 || (h = Search3()) == Hand.Zero)
            {
                // Keep a winning hand, move to MyLast.Weaker after a loss, and to MyLast.Stronger
                // on any other result, Same included.
                switch (MyLastResult)
                {
                    case Result.Win:
                        return MyLast;
                    case Result.Lost:
                        return MyLast.Weaker;
                    default:
                        return MyLast.Stronger;
                }
            }
            else
                return h;
        }

        protected virtual Hand Search3()
        {
            Hand rs = RivalLast.Stronger;
            Hand rw = RivalLast.Weaker;
            Hand r1 = Rivals[x - 2];
            Hand rs1 = Rivals[x - 2].Stronger;
            Hand rw1 = Rivals[x - 2].Weaker;

            Hand ms = MyLast.Stronger;
            Hand mw = MyLast.Weaker;
            Hand m1 = Mys[x - 2];
            Hand ms1 = Mys[x - 2].Stronger;
            Hand mw1 = Mys[x - 2].Weaker;

            // Compares earlier window pairs (k - 2, k - 1), newest first, with the latest rounds
            // (x - 2, x - 1), then answers from round k that followed. With x = 5 the windows
            // tried are rounds 2 and 3, then 1 and 2, then 0 and 1, predicting from rounds 4, 3
            // and 2.
            int k = x - 1;

            while (k >= 2)
            {
                // A window matches as is, with every hand shifted Stronger, or with every hand
                // shifted Weaker. The first match at the newest k wins, and the exact test comes
                // first.
                if (Rivals[k - 2] == r1 && Mys[k - 2] == m1
                    && Rivals[k - 1] == RivalLast && Mys[k - 1] == MyLast)
                    return Rivals[k].Stronger;
                if (Rivals[k - 2] == rs1 && Mys[k - 2] == ms1
                    && Rivals[k - 1] == rs && Mys[k - 1] == ms)
                    return Rivals[k];
                if (Rivals[k - 2] == rw1 && Mys[k - 2] == mw1
                    && Rivals[k - 1] == rw && Mys[k - 1] == mw)
                    return Rivals[k].Weaker;

                k--;
            }
            return Hand.Zero;
        }

        /// <summary>
        /// Rivals and Mys run in parallel: index i holds both hands of the same recorded round.
        /// </summary>
        protected List<Hand> Rivals = new List<Hand>();
        protected List<Hand> Mys = new List<Hand>();
        /// <summary>
        /// x counts Think calls, including the first one that records nothing.
        /// </summary>
        protected int x = 0;
    }

    public class Billy2 : Billy
    {
        /// <summary>
        /// sameCount is the current run of Same results. maxSameCount keeps the longest run and is
        /// never lowered, so once it passes 4 the switch in Search3 is permanent.
        /// </summary>
        int sameCount = 0;
        int maxSameCount = 0;
        protected override Hand Think()
        {
            if (MyLastResult == Result.Same)
            {
                sameCount++;
                if (sameCount > maxSameCount)
                    maxSameCount = sameCount;
            }
            else
                sameCount = 0;
            return base.Think();
        }

        protected override Hand Search3()
        {
            // Five Same results in a row, for example, raise maxSameCount to 5 and select
            // Search3BillyKiller.
            if (maxSameCount <= 4)
                return base.Search3();
            else
                return Search3BillyKiller();
        }

        private Hand Search3BillyKiller()
        {
            Hand rs = RivalLast.Stronger;
            Hand rw = RivalLast.Weaker;
            Hand r1 = Rivals[x - 2];
            Hand rs1 = Rivals[x - 2].Stronger;
            Hand rw1 = Rivals[x - 2].Weaker;

            Hand ms = MyLast.Stronger;
            Hand mw = MyLast.Weaker;
            Hand m1 = Mys[x - 2];
            Hand ms1 = Mys[x - 2].Stronger;
            Hand mw1 = Mys[x - 2].Weaker;

            int k = x - 1;

            while (k >= 2)
            {
                // Same windows as Billy.Search3, but the answer comes from this player's own hand
                // in round k: Mys[k].Weaker, Mys[k].Stronger or Mys[k] for the exact,
                // Stronger-shifted and Weaker-shifted matches.
                if (Rivals[k - 2] == r1 && Mys[k - 2] == m1
                    && Rivals[k - 1] == RivalLast && Mys[k - 1] == MyLast)
                    return Mys[k].Weaker;
                if (Rivals[k - 2] == rs1 && Mys[k - 2] == ms1
                    && Rivals[k - 1] == rs && Mys[k - 1] == ms)
                    return Mys[k].Stronger;
                if (Rivals[k - 2] == rw1 && Mys[k - 2] == mw1
                    && Rivals[k - 1] == rw && Mys[k - 1] == mw)
                    return Mys[k];

                k--;
            }
            return Hand.Zero;
        }
    }

    public class BillyKiller : Player
    {
        protected override Hand Think()
        {
            if (RivalLast == Hand.Zero)
            {
                x++;
                return Hand.石头;
            }
            else
            {
                // Logs x, the rival's hand and how it compares with this player's hand under
                // Hand's own operators.
                if (RivalLast > MyLast)
                    Console.WriteLine(x + ":" + RivalLast + " > " + MyLast);
                else if (RivalLast < MyLast)
                    Console.WriteLine(x + ":" + RivalLast + " < " + MyLast);
                else
                    Console.WriteLine(x + ":" + RivalLast + " = " + MyLast);

                Rivals.Add(RivalLast);
                Mys.Add(MyLast);
                Hand res = coreThink();
                x++;
                return res;
            }
        }

        private Hand coreThink()
        {
            Hand h;
            if (x < 3 || (h = Search3()) == Hand.Zero)
            {
                switch (MyLastResult)
                {
                    case Result.Win:
                        return MyLast;
                    case Result.Lost:
                        return MyLast.Weaker;
                    default:
                        return MyLast.Stronger;
                }
            }
            else
            {
                return h;
            }
        }

        /// <summary>
        /// Same search and answers as Billy2.Search3BillyKiller, over this class's own lists.
        /// </summary>
        private Hand Search3()
        {
            Hand rs = RivalLast.Stronger;
            Hand rw = RivalLast.Weaker;
            Hand r1 = Rivals[x - 2];
            Hand rs1 = Rivals[x - 2].Stronger;
            Hand rw1 = Rivals[x - 2].Weaker;

            Hand ms = MyLast.Stronger;
            Hand mw = MyLast.Weaker;
            Hand m1 = Mys[x - 2];
            Hand ms1 = Mys[x - 2].Stronger;
            Hand mw1 = Mys[x - 2].Weaker;

            int k = x - 1;

            while (k >= 2)
            {
                if (Rivals[k - 2] == r1 && Mys[k - 2] == m1
                    && Rivals[k - 1] == RivalLast && Mys[k - 1] == MyLast)
                    return Mys[k].Weaker;
                if (Rivals[k - 2] == rs1 && Mys[k - 2] == ms1
                    && Rivals[k - 1] == rs && Mys[k - 1] == ms)
                    return Mys[k].Stronger;
                if (Rivals[k - 2] == rw1 && Mys[k - 2] == mw1
                    && Rivals[k - 1] == rw && Mys[k - 1] == mw)
                    return Mys[k];

                k--;
            }
            return Hand.Zero;
        }

        /// <summary>
        /// Private lists and counter, separate from Billy's, kept under the same indexing rules.
        /// </summary>
        private List<Hand> Rivals = new List<Hand>();
        private List<Hand> Mys = new List<Hand>();
        private int x = 0;
    }

    public class RandomPlayer : Player
    {
        protected override Hand Think()
        {
            // With no rival hand yet, open with Hand.石头; afterwards ran.Next(3) gives each of the
            // three hands an equal chance.
            if (RivalLast == Hand.Zero)
                return Hand.石头;

            switch (ran.Next(3))
            {
                case 0: return Hand.剪刀;
                case 1: return Hand.石头;
                default: return Hand.布;
            }
        }

        private Random ran = new Random();

    }
}
