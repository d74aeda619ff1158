/*
 * Plays a three-hand game where each Hand beats exactly one other in a cycle: 剪刀 beats 布, 石头 beats
 * 剪刀, and 布 beats 石头. A caller passes each Player the rival's previous hand through GetNext.
 * GetNext scores the last round from the player's side, then asks the subclass's Think for the
 * next hand, using MyLast, RivalLast and the stored results. Hand.Zero marks the opening round. On
 * Hand, the comparison operators mean "beats", not numeric order.
 */
using System;

namespace RowShamBow
{
    /// <summary>
    /// Subclasses only supply Think. Because the class derives from MarshalByRefObject, a Player
    /// can be called by reference from another application domain.
    /// </summary>
    abstract public class Player : MarshalByRefObject, IPlayer
    {
        abstract protected Hand Think();
        private Hand myLast;

        public Hand MyLast
        {
            get { return myLast; }
            private set { myLast = value; }
        }

        private Hand rivalLast;

        public Hand RivalLast
        {
            get { return rivalLast; }
            private set { rivalLast = value; }
        }

        private Result myLastResult;

        protected Result MyLastResult
        {
            get { return myLastResult; }
            private set { myLastResult = value; }
        }

        private Result rivalLastResult;

        protected Result RivalLastResult
        {
            get { return rivalLastResult; }
            private set { rivalLastResult = value; }
        }

        /// <summary>
        /// RivalLast is stored and the round is scored before Think runs, so Think sees the latest
        /// hands and results. After the opening round, MyLast must hold a real hand, or Weaker
        /// throws ApplicationException; so the first call should pass Hand.Zero.
        /// </summary>
        public Hand GetNext(Hand RivalLast)
        {
            this.RivalLast = RivalLast;
            // In the opening round nothing is scored, and the hand returned is always 石头.
            if (RivalLast == Hand.Zero)
            {
                MyLast=Think();//瞎想
                MyLast=Hand.石头;
                return MyLast;
            }
            // For example, MyLast 石头 against RivalLast 剪刀 gives 石头 > 剪刀, so this player records
            // Win.
            if (MyLast > RivalLast)
            {
                MyLastResult = Result.Win;
                RivalLastResult = Result.Lost;
            }
            else if (MyLast < RivalLast)
            {
                MyLastResult = Result.Lost;
                RivalLastResult = Result.Win;
            }
            else
            {
                MyLastResult = Result.Same;
                RivalLastResult = Result.Same;
            }
            MyLast=Think();//瞎想
            return MyLast;
        }

        public override string ToString()
        {
            return this.GetType().Name;
        }
    }

    public class PlayerA : Player
    {
        /// <summary>
        /// After a win it plays the rival's losing hand, after a loss it repeats its own hand, and
        /// after a tie it plays the hand that beats the tied one.
        /// </summary>
        protected override Hand Think()
        {
            if (RivalLast == Hand.Zero)
                return Hand.石头;//不可预知

            if (MyLast > RivalLast)
                return RivalLast;//需要不断变化

            if (MyLast < RivalLast)
                return MyLast;//保持进取

            return MyLast.Stronger;
        }
    }
    public class PlayerB : Player
    {
        protected override Hand Think()
        {
            if (RivalLast == Hand.Zero)
                return Hand.石头;//不可预知

            return RivalLast;//不断变化
        }
    }

    public class PlayerAKiller : Player
    {
        /// <summary>
        /// Traced against PlayerA's rules, each branch yields a hand that beats PlayerA's next one.
        /// For example, after a tie on 剪刀, PlayerA plays 石头 and this plays 布.
        /// </summary>
        protected override Hand Think()
        {
            if (RivalLast == Hand.Zero)
                return Hand.石头;//不可预知

            if (MyLast > RivalLast)
                return MyLast;//保持进取

            if (MyLast < RivalLast)
                return RivalLast;//需要不断变化

            return MyLast.Weaker;
        }
    }
    public class PlayerBKiller : Player
    {
        protected override Hand Think()
        {
            if (RivalLast == Hand.Zero)
                return Hand.石头;//不可预知

            // Against a rival that copies its last hand, this beats it: after this played 石头, the
            // rival plays 石头 and this plays 布.
            return MyLast.Stronger;//保持进取
        }
    }
    [Serializable]
    public struct Hand : IComparable
    {
        /// <summary>
        /// Values 1, 2 and 3 are the three hands; 0, the default, is Zero.
        /// </summary>
        private int value;

        private Hand(int value)
        {
            this.value = value;
        }
        private static Hand zero;

        public static Hand Zero
        {
            get { return Hand.zero; }
        }

        private static Hand h剪刀 = new Hand(1);

        public static Hand 剪刀
        {
            get { return Hand.h剪刀; }
        }


        private static Hand h石头 = new Hand(2);

        public static Hand 石头
        {
            get { return Hand.h石头; }
        }

        private static Hand h布 = new Hand(3);

        public static Hand 布
        {
            get { return Hand.h布; }
        }
        public Hand Stronger
        {
            get
            {
                switch (this.value)
                {
                    case 1: return h石头;
                    case 2: return h布;
                    case 3: return h剪刀;
                    // Zero has no Stronger or Weaker, so both properties throw on it.
                    default: throw new ApplicationException();
                }
            }
        }

        public Hand Weaker
        {
            get
            {
                switch (this.value)
                {
                    case 1: return h布;
                    case 2: return h剪刀;
                    case 3: return h石头;
                    default: throw new ApplicationException();
                }
            }
        }
        /// <summary>
        /// (b - a + 3) % 3 is 1 when b beats a, 2 when a beats b, and 0 on a tie. For example, with
        /// a=剪刀(1) and b=布(3), (3-1+3)%3 = 2, so 剪刀 is returned.
        /// </summary>
        public static Hand GetStronger(Hand a, Hand b)
        {
            int res = (b.value - a.value + 3) % 3;
            if (res == 2)
                return a;
            return b;
        }
        public static Hand GetWeaker(Hand a, Hand b)
        {
            int res = (b.value - a.value + 3) % 3;
            if (res == 2)
                return b;
            return a;
        }
        #region IComparable 成员

        /// <summary>
        /// Returns 1 when this beats obj, -1 when it loses, and 0 on a tie. For example, this=剪刀(1)
        /// and obj=布(3) give (1+1-3+3)%3-1 = 1. A null or any non-Hand throws ApplicationException.
        /// </summary>
        public int CompareTo(object obj)
        {
            if (obj is Hand)
                return (this.value + 1 - ((Hand)obj).value + 3) % 3 - 1;
            throw new ApplicationException();
        }

        public override bool Equals(object obj)
        {
            if (obj is Hand)
                return this.value == ((Hand)obj).value;
            return false;
        }

        public static bool operator ==(Hand a, Hand b)
        {
            return a.value == b.value;
        }
        public static bool operator !=(Hand a, Hand b)
        {
            return a.value != b.value;
        }


        /// <summary>
        /// Both &gt; and &lt; call a.Weaker or a.Stronger, so they throw when a is Zero.
        /// </summary>
        public static bool operator >(Hand a, Hand b)
        {
            return b.Equals(a.Weaker);
        }
        public static bool operator <(Hand a, Hand b)
        {
            return b.Equals(a.Stronger);
        }
        /// <summary>
        /// The == test runs first, so Zero &gt;= Zero is true without reaching the throwing
        /// operator.
        /// </summary>
        public static bool operator >=(Hand a, Hand b)
        {
            return a == b || a > b;
        }
        public static bool operator <=(Hand a, Hand b)
        {
            return a == b || a < b;
        }

        public override string ToString()
        {
            switch (this.value)
            {
                case 1: return "剪刀";
                case 2: return "石头";
                case 3: return " 布 ";
                default: return "Zero";
            }
        }
        public override int GetHashCode()
        {
            return this.value.GetHashCode();
        }

        #endregion
    }




    interface IPlayer
    {
        Hand GetNext(Hand RivalLast);
    }

    public enum Result
    {
        /// <summary>
        /// None stays in a player's results until its first scored round.
        /// </summary>
        None,
        Win,
        Same,
        Lost
    }
}
