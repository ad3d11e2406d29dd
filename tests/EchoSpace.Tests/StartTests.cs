/*
 * Runs the game and checks that the first top screen is the logo, then that an active title menu
 * replaces it.
 */
using System.Linq;
using Xunit;

namespace EchoSpace.Tests
{
    public class StartTests
    {
        [Fact]
        public void SplashGivesWayToTitleMenuWithFourOptions()
        {
            GameThread.Run(run =>
            {
                Assert.IsType<CribLogo>(run.Top<GameScreen>());
                // Both conditions must hold before the assertions below run.
                run.Until(() => run.Top<Menu>() != null && run.Top<Menu>().IsActive);

                Assert.NotNull(run.Find<MenuStars>());
                Assert.NotNull(run.Find<MenuTitle>());
                Assert.Null(run.Find<CribLogo>());
                Assert.Equal(4, run.Top<Menu>().menu_options.Length);
            });
        }
    }
}
