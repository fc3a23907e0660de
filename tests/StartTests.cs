/*
 * Starts the host at 480 by 800 from the saved prefs file and walks through the splash, the main
 * menu and the tutorial with clicks and frame waits. Each test checks the "Scene:" lines in the
 * output log and the GUI items drawn on the screen.
 */
using UnityEngine;
using Xunit;

public class StartTests : HostTest
{
	[Fact]
	public void Splash_shows_for_two_and_a_half_seconds_then_the_main_menu_draws_its_pictures_and_buttons()
	{
		m_host = new Host(480, 800, PlayerPrefs.FilePath);
		Assert.Contains("Scene: SplashScene", m_host.Started());
		// After 70 frames the splash is still shown, and 10 frames later the main menu has been
		// loaded.
		Run("frames 70");
		Assert.Equal("SplashScene", Application.loadedLevelName);
		Assert.Contains("[Textures/Background/menue_splash]", Screen());

		Run("frames 10");

		Assert.Contains("Scene: MainMenuScene", m_output);
		// One more frame lets the main menu draw its GUI before the screen is read.
		Run("frames 1");
		string screen = Screen();
		Assert.Contains("Texture (0,0,480,800) [Textures/Background/bg_mainMenu]", screen);
		Assert.Contains("Button (12,340,135,71) [Textures/Button/icon_play]", screen);
		Assert.Contains("[Textures/Button/shop_inventory]", screen);
		Assert.Contains("[Textures/Button/settings]", screen);
	}

	[Theory]
	[InlineData(80, 455, "ShopScene")]
	[InlineData(80, 540, "OptionsScene")]
	[InlineData(80, 375, "GuiTutorialScene")]
	public void Menu_buttons_of_a_new_player_load_their_screens(float x, float y, string scene)
	{
		StartToMainMenu();
		Run("click 287 552"); // "No" on the first visit's download popup

		Run($"click {x} {y}");

		Assert.Contains("Scene: " + scene, m_output);
	}

	[Fact]
	public void Tutorial_start_button_loads_the_loading_screen_which_asks_for_the_game()
	{
		StartToMainMenu();
		// The tutorial's first page is checked for the absence of the yes button before moving on.
		Run("click 287 552", "click 80 375", "frames 1");
		Assert.DoesNotContain("[Textures/Button/yes]", Screen());

		Run("click 430 370", "frames 1"); // the next arrow: the second page has the start button
		Run("click 380 650");

		Assert.Contains("Scene: LoadingScene", m_output);
		// Two frames let the loading screen load GameScene.
		Run("frames 2");
		Assert.Contains("Scene: GameScene", m_output);
	}
}
