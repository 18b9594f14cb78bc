// Stand-in for the game's QuaviNor.QuaviNorConfig: art is not in this repo, so an avatar or frame sprite is a blank sprite named for its id.
using UnityEngine;

namespace QuaviNor
{
    public partial class QuaviNorConfig
    {
        public static Sprite GetAvatarSprite(int id)
        {
            return Resources.Load<Sprite>("Avatar/avatar_" + id);
        }

        public static Sprite GetAvatarFrameSprite(int id)
        {
            return Resources.Load<Sprite>("AvatarFrame/avatar_frame_" + id);
        }
    }
}
