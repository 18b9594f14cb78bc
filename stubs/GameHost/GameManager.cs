// Stand-in for the game's GameLogic.GameManager / PlayerSaveData: the player's save data, an in-memory store a test or the
// example fills, fresh after Frames.Reset.
using System.Collections.Generic;

namespace GameLogic
{
    public partial class GameManager
    {
        public static GameManager Instance { get; private set; } = new GameManager();

        static GameManager()
        {
            UnityEngine.Frames.Resetting += () => Instance = new GameManager();
        }

        public PlayerSaveData savedData = new PlayerSaveData();
    }

    public partial class PlayerSaveData
    {
        public SavedValue<int> diamond = new SavedValue<int>();
        public SavedValue<int> cassette = new SavedValue<int>();

        /// <summary>The ids of the functions the player has unlocked.</summary>
        public List<int> unlockFunctions = new List<int>();
    }

    /// <summary>A saved amount the screens read through Value.</summary>
    public class SavedValue<T>
    {
        public T Value;
    }

    /// <summary>The data a host grid view hands each of its cells.</summary>
    public interface ICellItemData
    {
    }
}
