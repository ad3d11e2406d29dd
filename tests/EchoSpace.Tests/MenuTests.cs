/*
 * Checks the title menu and its submenus by handing single inputs to the top screen through
 * GameRunner.Press and stepping frames until the next screen is active. The title menu has four
 * options 50 grid units apart from y 340, so clicks at 340, 390, 440 and 490 hit Start,
 * Instructions, Credits and Exit Game in turn.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Xunit;

namespace EchoSpace.Tests
{
    public class MenuTests
    {
        [Fact]
        public void KeysPadAndMouseMoveTheSelection()
        {
            GameThread.Run(run =>
            {
                Menu menu = run.ToMenu();

                run.Press(Keys.Down);
                Assert.Equal(1, menu.selected_option);
                // A pad press from player three also moves the title menu, so it takes any
                // player's input.
                run.Press(button: Buttons.DPadUp, player: PlayerIndex.Three);
                Assert.Equal(0, menu.selected_option);
                // Up from the first option wraps to the last, index 3.
                run.Press(Keys.Up);
                Assert.Equal(3, menu.selected_option);
                Assert.True(menu.menu_options[3].selected);
                Assert.False(menu.menu_options[0].selected);

                // hovering over Credits selects it and hands the controls to the mouse
                run.Press(move: new Point(400, 440));
                // Press with move sets the last mouse X to -1, so the pointer counts as moved and
                // MenuBase's mouse branch runs without a click.
                Assert.Equal(2, menu.selected_option);
                Assert.True(run.game.mouse_active);
                Assert.True(run.game.IsMouseVisible);

                // a click beside every option does nothing
                run.Press(click: new Point(60, 60));
                // A frame lets any screen the click might have opened appear before the top is
                // checked.
                run.Frame();
                Assert.Same(menu, run.Top<GameScreen>());
                Assert.Equal(2, menu.selected_option);

                run.Press(button: Buttons.DPadDown);
                Assert.Equal(3, menu.selected_option);
                // Pad input takes control back from the mouse and steps from 2 to 3.
                Assert.False(run.game.mouse_active);
            });
        }

        [Fact]
        public void StartGameStartsTheChosenDifficultyForThePlayerWhoChose()
        {
            GameThread.Run(run =>
            {
                run.ToMenu();
                run.Press(Keys.Enter);
                StartGame start = run.Active<StartGame>();
                Assert.Equal(3, start.menu_options.Length);

                // Esc goes back to the main menu
                run.Press(Keys.Escape);
                run.Active<Menu>();
                // Once its exit transition ends, StartGame is gone from the manager.
                Assert.Null(run.Find<StartGame>());

                // Space also selects, reopening StartGame.
                run.Press(Keys.Space);
                run.Active<StartGame>();
                run.Press(Keys.Down);
                run.Press(Keys.Down);
                // Two Downs reach the third difficulty; the A press comes from player two, whose
                // index becomes the game's ControllingPlayer.
                run.Press(button: Buttons.A, player: PlayerIndex.Two);

                // The loading screen exists right after the press, and both it and the title menu
                // are gone once gameplay is active.
                Assert.NotNull(run.Find<LoadingScreen>());
                GameplayScreen game = run.Active<GameplayScreen>(900);
                Assert.Equal(Difficulty.expert, game.difficulty);
                Assert.Equal(PlayerIndex.Two, game.ControllingPlayer);
                Assert.Null(run.Find<Menu>());
                Assert.Null(run.Find<LoadingScreen>());
            });
        }

        [Fact]
        public void InstructionsShowThePictureOfTheLastUsedControlsAndOkReturns()
        {
            GameThread.Run(run =>
            {
                Menu menu = run.ToMenu();
                run.Press(Keys.Down);
                run.Press(Keys.Enter);
                // Chosen by keys, so the pad picture shows; the click further down brings the
                // mouse picture.
                run.Active<InstructionsPad>();
                run.Press(Keys.Enter);
                Assert.Same(menu, run.Active<Menu>());
                // Find uses OfType, so it also matches any screen derived from Instructions.
                Assert.Null(run.Find<Instructions>());

                run.Press(click: new Point(400, 390));
                run.Active<InstructionsMouse>();
                // On the instructions screen the same point hits its OK option.
                run.Press(click: new Point(400, 490));
                Assert.Same(menu, run.Active<Menu>());
            });
        }

        [Fact]
        public void CreditsOpenAndReturnByOkOrEsc()
        {
            GameThread.Run(run =>
            {
                Menu menu = run.ToMenu();
                run.Press(click: new Point(400, 440));
                run.Active<Credits>();
                run.Press(click: new Point(400, 490));
                Assert.Same(menu, run.Active<Menu>());

                // The click left Credits selected, so Enter reopens it.
                run.Press(Keys.Enter);
                run.Active<Credits>();
                run.Press(Keys.Escape);
                Assert.Same(menu, run.Active<Menu>());
                Assert.Null(run.Find<Credits>());
            });
        }

        [Fact]
        public void ExitGameQuitsAndEscAsksFirst()
        {
            GameThread.Run(run =>
            {
                bool exiting = false;
                // Game raises Exiting when it exits, which the flag records.
                run.game.Exiting += (sender, args) => exiting = true;
                Menu menu = run.ToMenu();

                // Esc asks; a second Esc or Cancel returns to the menu
                run.Press(Keys.Escape);
                run.Active<ConfirmExit>();
                run.Press(Keys.Escape);
                Assert.Same(menu, run.Active<Menu>());
                run.Press(Keys.Escape);
                run.Active<ConfirmExit>();
                run.Press(Keys.Down);
                run.Press(Keys.Enter);
                Assert.Same(menu, run.Active<Menu>());
                // One more game frame gives a requested exit time to raise Exiting before the
                // check.
                run.game.RunOneFrame();
                Assert.False(exiting);

                // OK quits
                run.Press(Keys.Escape);
                run.Active<ConfirmExit>();
                run.Press(Keys.Enter);
                run.game.RunOneFrame();
                Assert.True(exiting);
            });

            GameThread.Run(run =>
            {
                bool exiting = false;
                run.game.Exiting += (sender, args) => exiting = true;
                run.ToMenu();
                // Clicking Exit Game on the title menu quits at once, with no confirm screen.
                run.Press(click: new Point(400, 490));
                run.game.RunOneFrame();
                Assert.True(exiting);
            });
        }
    }
}
