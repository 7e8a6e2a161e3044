using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace PesterOuya
{
    /// <summary>
    /// One store button: its caption, where it sits and the texture that shows whether it has
    /// the focus. Game1 swaps ButtonTexture between the two states every frame.
    /// </summary>
    public class ButtonSprite
    {
        public SpriteFont Font;
        public Vector2 Position;
        public Vector2 TextureScale = Vector2.One;
        public Vector2 TextOffset;
        public string Text = string.Empty;
        public Texture2D ButtonTexture;
        public Texture2D ButtonActive;
        public Texture2D ButtonInactive;

        public void Initialize(SpriteFont font, Texture2D active, Texture2D inactive)
        {
            Font = font;
            ButtonActive = active;
            ButtonInactive = inactive;
            // A new button has no focus until the focus manager gives it one.
            ButtonTexture = inactive;
        }
    }
}
