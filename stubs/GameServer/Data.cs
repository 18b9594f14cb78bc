// Stand-in for the game server's data types carried in the purchase messages; the game's screens may add members.
namespace purchase
{
    /// <summary>Items the player gets from a reply.</summary>
    public partial class GetItemInfo
    {
    }

    /// <summary>The player's state in one activity.</summary>
    public partial class ActivityData
    {
    }

    /// <summary>A product the player pays for with real money.</summary>
    public partial class Product
    {
    }
}
