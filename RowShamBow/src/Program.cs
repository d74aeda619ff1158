/*
 * Finds every concrete Player subclass in this assembly, picks two of them by class name from the
 * command line, and plays them against each other for the given number of rounds. Main checks the
 * three arguments through Find and int.TryParse. Any failure prints a usage line naming every
 * known player and returns 1. Otherwise Play runs the match and its one result line is printed.
 */
using System;
using System.Linq;

namespace RowShamBow
{
    /// <summary>
    /// The start: plays two players, named by class, against each other for a number of rounds.
    /// </summary>
    public static class Program
    {
        /// <summary>
        /// Built once by reflection. Both Find and the usage line read it, so a new concrete
        /// subclass becomes playable with no other change.
        /// </summary>
        private static Type[] players = typeof(Player).Assembly.GetTypes()
            .Where(t => t.IsSubclassOf(typeof(Player)) && !t.IsAbstract).ToArray();

        public static int Main(string[] args)
        {
            Type t1 = null, t2 = null;
            int rounds = 0;
            // The checks short-circuit in order, and t1, t2 and rounds are assigned inside the
            // condition, so the first failed check leads straight to usage. A negative round count
            // parses and plays no rounds.
            if (args.Length != 3 || (t1 = Find(args[0])) == null || (t2 = Find(args[1])) == null
                || !int.TryParse(args[2], out rounds))
            {
                Console.WriteLine("usage: RowShamBow <player1> <player2> <rounds>; players: "
                    + string.Join(", ", players.Select(t => t.Name)));
                return 1;
            }
            Console.WriteLine(Play((Player)Activator.CreateInstance(t1),
                (Player)Activator.CreateInstance(t2), rounds));
            return 0;
        }

        private static Type Find(string name)
        {
            // Exact, case-sensitive match on the short class name, and the first match wins.
            return players.FirstOrDefault(t => t.Name == name);
        }

        /// <summary>
        /// Each player gets the rival's hand of the round before, Zero in the first round.
        /// </summary>
        public static string Play(Player player1, Player player2, int rounds)
        {
            IPlayer p1 = player1, p2 = player2;
            Hand h1 = Hand.Zero, h2 = Hand.Zero;
            int wins1 = 0, wins2 = 0, same = 0;
            for (int i = 0; i < rounds; i++)
            {
                // next1 is kept aside so that p2 sees player1's hand from the previous round.
                // Assigning h1 first would show p2 the hand just chosen.
                Hand next1 = p1.GetNext(h2);
                h2 = p2.GetNext(h1);
                h1 = next1;
                // Hand's operators decide the round. When neither hand is greater, the round
                // counts as same.
                if (h1 > h2)
                    wins1++;
                else if (h2 > h1)
                    wins2++;
                else
                    same++;
            }
            return player1 + " " + wins1 + ", " + player2 + " " + wins2 + ", same " + same;
        }
    }
}
