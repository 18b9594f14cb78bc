// Stand-in for the game's GameLogic.GameConfig: the item ids the screens compare prices with (stand-in values, matching the
// test and example tables).
namespace GameLogic
{
    public static partial class GameConfig
    {
        public const int Item_Material_Cassette_ID = 1001;
        public const int Item_Material_Diamond_ID = 1002;
        public const int Item_Material_Reputation_ID = 1003;
        public const int HiggsBoson = 1004;
    }
}
