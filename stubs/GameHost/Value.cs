// Stand-in for the game server's pbs.Value / ValuePair: a named value of a club's or player's metadata.
namespace pbs
{
    public partial class Value
    {
        public long VInt64;
    }

    public partial class ValuePair
    {
        public string Name;
        public Value Value;
    }
}
