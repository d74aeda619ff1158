/*
 * A rock-paper-scissors player that chooses each hand from its last two round results. It keeps
 * the result from two rounds back in its own field, while the base class supplies the latest
 * result and hand. After a fixed opening hand, each decision either repeats the last hand or moves
 * to its stronger or weaker neighbour.
 */
using RowShamBow;
using System;

namespace LanroLix
{
    public partial class DorreTec : Player
    {
        /// <summary>
        /// Result from the round before base.MyLastResult. It trails by one decision because it is
        /// overwritten only in the finally below.
        /// </summary>
        private Result MyLastResult2;

        protected override Hand Think()
        {
            // Before any rival hand is recorded, the opener returns outside the try, so
            // MyLastResult2 keeps its constructor seed.
            if (this.RivalLast == Hand.Zero)
            {
                return Hand.石头;
            }
            try
            {
                // The older result and the newer result pick the reply together. For example, Win
                // followed by Win moves to MyLast.Stronger.
                switch (this.MyLastResult2)
                {
                    case Result.Same:
                        {
                            if (base.MyLastResult == Result.Win)
                            {
                                return base.MyLast;
                            }
                            return base.MyLast.Stronger;
                        }
                    case Result.Win:
                        {
                            if (base.MyLastResult == Result.Win)
                            {
                                return base.MyLast.Stronger;
                            }
                            return base.MyLast.Weaker;
                        }
                    case Result.Lost:
                        {
                            if (base.MyLastResult == Result.Win)
                            {
                                return base.MyLast;
                            }
                            return base.MyLast.Weaker;
                        }
                    case Result.None:
                        {
                            if (base.MyLastResult == Result.Lost)
                            {
                                return base.MyLast.Weaker;
                            }
                            return base.MyLast.Stronger;
                        }
                }
                // Reached only for a Result value that no case handles. The finally still records
                // the latest result.
                throw new ApplicationException();
            }
            finally
            {
                // This runs after the return value is computed, so the switch saw the older result
                // first.
                MyLastResult2 = base.MyLastResult;
            }
        }

        public override string ToString()
        {
            return "小华";
        }

        public DorreTec()
        {
            // Seeding Same makes the first decision after the opener follow the Same branch: keep
            // the last hand after a win, otherwise move to the stronger one.
            MyLastResult2 = Result.Same;
        }
    }
}
