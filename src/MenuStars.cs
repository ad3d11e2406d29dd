/*
 * Draws an animated star background with light trails, using a fixed pool of 1500 stars. Stars are
 * recycled through a queue: each update wakes up to two of them and sends any that die back to the
 * queue. Each frame, the stars are drawn into one render target over a dimmed copy of the last
 * frame. That result is then copied to a second target for the next frame and shown on screen.
 * LoadContent runs 600 updates first so the sky starts full, and then starts the title music.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
namespace EchoSpace
{
class MenuStars : GameScreen
{

 MusicPlayer music_player;
 Star [] stars;
 Queue<Star> stars_available;

 Texture2D blursTexture;
 Texture2D starsTexture;

 /// <summary>
 /// The star image from the previous frame, kept so it can be dimmed and drawn under the next
 /// frame's stars.
 /// </summary>
 RenderTarget2D renderTargetStarsPrevious;
 RenderTarget2D renderTargetStars;
 Rectangle fullScreenRect;

 Color color_blur_effect;
 Color color_blur_add;
 Color color_stars_add;



 public MenuStars()
 {
  TransitionOnTime = System.TimeSpan.FromSeconds(0.5);
  TransitionOffTime = System.TimeSpan.FromSeconds(0.5);
 }

 public override void LoadContent()
 {
  base.LoadContent();


  renderTargetStars = new RenderTarget2D(GraphicsDevice, GraphicsDevice.Viewport.Width, GraphicsDevice.Viewport.Height, false, GraphicsDevice.PresentationParameters.BackBufferFormat, GraphicsDevice.PresentationParameters.DepthStencilFormat);
  renderTargetStarsPrevious = new RenderTarget2D(GraphicsDevice, GraphicsDevice.Viewport.Width, GraphicsDevice.Viewport.Height, false, GraphicsDevice.PresentationParameters.BackBufferFormat, GraphicsDevice.PresentationParameters.DepthStencilFormat);

  starsTexture = new Texture2D(GraphicsDevice, GraphicsDevice.Viewport.Width, GraphicsDevice.Viewport.Height);
  blursTexture = new Texture2D(GraphicsDevice, GraphicsDevice.Viewport.Width, GraphicsDevice.Viewport.Height);

  fullScreenRect = new Rectangle(0, 0, GraphicsDevice.Viewport.Width, GraphicsDevice.Viewport.Height);

  color_blur_add = new Color(220, 220, 220, 220);

  color_stars_add = new Color(255, 255, 255, 125);

  color_blur_effect = new Color(255, 255, 255, 255);

 // All stars are made once here, and the queue begins with every one of them.
 int num_stars = 1500;
  stars = new Star[num_stars];
  stars_available = new Queue<Star> ();
  for(int i = 0; i < num_stars; i++)
  {
   stars[i] = new Star(this);
   stars_available.Enqueue(stars[i]);
  }

  // 600 updates at two new stars each can wake up to 1200 stars before the first frame.
  for(int j = 600; j > 0; j--)
  {
   UpdateStars();
  }

  music_player = new MusicPlayer(content);
  music_player.Play("titlemusic");
 }

 public override void UnloadContent()
 {
  base.UnloadContent();
  // Also unloads whatever the music player loaded through this content manager.
  content.Unload();
  renderTargetStars.Dispose();
  renderTargetStarsPrevious.Dispose();
  starsTexture.Dispose();
  blursTexture.Dispose();
 }

 public void add_star()
 {
  // When every star is already in use, no new star is added.
  if(stars_available.Count > 0)
  {
   Star s = stars_available.Dequeue();
   s.restart();
  }
 }

 public override void Update(GameTime gameTime, bool otherScreenHasFocus,
                                                   bool coveredByOtherScreen)
 {
  // Passes false instead of coveredByOtherScreen, so the base update is never told this screen is
  // covered.
  base.Update(gameTime, otherScreenHasFocus, false);
  UpdateStars();
 }

 protected void UpdateStars()
 {
  int count = 2;
  for(int i = count; i > 0; i--)
  {
   add_star();
  }

  foreach(Star s in stars)
  {
   if(!s.is_dead)
   {
    s.update();
    // A star is only queued again after it dies, so it cannot be dequeued while it is still
    // active.
    if(s.is_dead)
    {
     stars_available.Enqueue(s);
    }
   }
  }
 }

 public override void Draw(GameTime gameTime)
 {
  GraphicsDevice.Clear(Color.Black);

  SpriteBatch spriteBatch = ScreenManager.SpriteBatch;

  byte fade = TransitionAlpha;

  GraphicsDevice.SetRenderTarget(renderTargetStars);
  GraphicsDevice.Clear(Color.Transparent);

  spriteBatch.Begin(SpriteSortMode.Deferred, BlendState.AlphaBlend);
  // With alpha blending, the colour (220,220,220,220) scales the old frame by about 0.86 each
  // frame, so a trail falls to about half after 5 frames.
  spriteBatch.Draw(renderTargetStarsPrevious, fullScreenRect, color_blur_add);
  spriteBatch.End();

  spriteBatch.Begin(SpriteSortMode.Deferred, BlendState.AlphaBlend, null, null, null, null, ScreenManager.sprite_scale);
  foreach(Star s in stars)
  {
   if(!s.is_dead)
   {
    s.draw();
   }
  }
  spriteBatch.End();

  GraphicsDevice.SetRenderTarget(null);

  // Saves this frame's image as the base for the next frame's trails.
  GraphicsDevice.SetRenderTarget(renderTargetStarsPrevious);
  GraphicsDevice.Clear(Color.Transparent);

  spriteBatch.Begin(SpriteSortMode.Deferred, BlendState.AlphaBlend);
  spriteBatch.Draw(renderTargetStars, fullScreenRect, Color.White);
  spriteBatch.End();

  GraphicsDevice.SetRenderTarget(null);

  GraphicsDevice.Clear(Color.Transparent);

  spriteBatch.Begin(SpriteSortMode.Deferred, BlendState.AlphaBlend);
  spriteBatch.Draw(renderTargetStars, fullScreenRect, Color.White);
  spriteBatch.End();

  // The fade is 0 when the screen is fully shown and 255 while TransitionAlpha is 0.
  ScreenManager.FadeBackBufferToBlack(255 - TransitionAlpha);
 }
}
}
