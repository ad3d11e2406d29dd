/*
 * Shows a logo splash screen that fades in and out, waits a fixed number of frames, and then
 * exits. LoadContent loads the logo, then also loads menu textures, extra sprites and a font
 * through the same content manager, so they are cached before the menus need them. When this
 * screen unloads, it adds the title and menu screens and hands them that content manager.
 * Selecting or clicking cuts the countdown short.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Content;
namespace EchoSpace
{
class CribLogo : GameScreen
{

 Rectangle logo_rect;
 Vector2 logo_center;
 Texture2D logo_texture;
 int count_down_timer;

 public CribLogo()
 {
  TransitionOnTime = System.TimeSpan.FromSeconds(1);
  TransitionOffTime = System.TimeSpan.FromSeconds(1);
  // This counts frames, not seconds: UpdateFrame takes one off per call, so about 140 calls pass
  // before ExitScreen runs.
  count_down_timer = 140;
 }

 public override void LoadContent()
 {
  base.LoadContent();
  logo_texture = content.Load<Texture2D>("sprites\\selnero_logo");
  logo_center = new Vector2(logo_texture.Width / 2, logo_texture.Height / 2);
  // The rectangle's position is the grid centre. Draw uses logo_center as the origin, so the
  // texture's middle lands there, scaled to 256 by 256.
  logo_rect = new Rectangle(ScreenManager.grid_width / 2, ScreenManager.grid_height / 2,
                                                               256,
                                                               256);
  logo_rect.X += ScreenManager.sprite_translate;

  string [] menu_textures = new string [] 
  {"cancel", "cancel_highlight", "confirm_exit", "confirm_quit",
  "controls_mouse", "controls_pad", "credits", "credits_highlight",
   "easy", "easy_highlight", "exit_game",
 "exit_game_highlight", "hard", "hard_highlight", "instructions",
  "instructions_highlight", "medium", "medium_highlight", "ok",
 "ok_highlight", "orange_glow", "start_game", "start_game_highlight"};

  foreach(string ss in menu_textures)
  {
   // The loaded results are thrown away; these calls only fill the content manager's cache.
   content.Load<Texture2D>("menu\\" + ss);
  }

  content.Load<Texture2D>("sprites\\echospace_logo");
  content.Load<Texture2D>("sprites\\cursor_aim");

  content.Load<SpriteFont>("fonts\\game_font");
 }

 public override void UnloadContent()
 {
  base.UnloadContent();
  // The follow-up screens are queued here, so they appear only after this screen unloads.
  ScreenManager.AddScreen(new MenuTitle(content), null);
  ScreenManager.AddScreen(new Menu(content), null);


 }

 public override void HandleInput(InputState input)
 {
  PlayerIndex index;
  if(input.IsMenuSelect(ControllingPlayer, out index) || input.IsNewMouseLeftClick())
  {
   // Zeroing the timer makes the next UpdateFrame call ExitScreen.
   count_down_timer = 0;
  }
 }

 protected override void UpdateFrame()
 {
  base.UpdateFrame();
  if(count_down_timer == 0)
  {
   ExitScreen();
  }
  else
  {
   count_down_timer --;
  }
 }
 public override void Draw(GameTime gameTime)
 {
  SpriteBatch spritebatch = ScreenManager.SpriteBatch;

  spritebatch.Begin(SpriteSortMode.Deferred, BlendState.AlphaBlend, null, null, null, null, ScreenManager.sprite_scale);
  // Every channel is set to TransitionAlpha, so with AlphaBlend the whole logo fades evenly. The
  // int constructor expects values from 0 to 255.
  spritebatch.Draw(logo_texture, logo_rect, null, new Color ((int) TransitionAlpha, (int) TransitionAlpha, 
                                                             (int) TransitionAlpha, (int) TransitionAlpha),
                                                             0.0f, logo_center, SpriteEffects.None, 0.0f);
  spritebatch.End();
 }
}
}
