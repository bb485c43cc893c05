using System;
using System.IO;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

// The engine stand-in's state is static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Plays the game as the example does: its scenes, button presses by name, and the stand-in's frames.
/// </summary>
public class GameTests : IDisposable
{
    /// <summary>
    /// Button images are compared with these exact values, the same ones that Scenes names red,
    /// green and grey.
    /// </summary>
    static readonly Color green = new Color(0, 1, 0, 1), red = new Color(1, 0, 0, 1), grey = new Color(0.25f, 0.25f, 0.25f, 1);
    readonly TextWriter console = Console.Out;
    readonly StringWriter output = new StringWriter();

    public GameTests()
    {
        // A unique temporary file keeps the saved language, points and rounds apart from other
        // tests and from real preferences. Launch keeps this file, so calling it again inside a
        // test acts as a restart.
        PlayerPrefs.path = Path.Combine(Path.GetTempPath(), "prefs-" + Guid.NewGuid() + ".txt");
        Console.SetOut(output);
        Launch();
    }

    public void Dispose()
    {
        Console.SetOut(console);
        File.Delete(PlayerPrefs.path);
    }

    // A new run of the program: nothing from the last one but the saved preferences.
    static void Launch()
    {
        // Reset also destroys objects kept on load, so a manager carried across scenes does not
        // survive into the new run.
        PlayerLoop.Reset();
        Scenes.Register();
        SceneManager.LoadScene(0);
        // One frame runs Awake and Start for the new scripts, so the menu texts are filled before
        // a test reads them.
        PlayerLoop.Frame();
    }

    /// <summary>
    /// Any error string, such as an unknown button or a wrong number count, fails the test.
    /// </summary>
    static void Press(string line) => Assert.Null(Scenes.Press(line));

    /// <summary>
    /// Returns the first script of type T in the order it was built, or null if the loaded scene
    /// has none.
    /// </summary>
    static T Script<T>() where T : MonoBehaviour => (T)Scenes.scripts.Find(s => s is T);

    static Color ColorOf(GameObject button) => button.GetComponent<Image>().color;

    /// <summary>
    /// Counts every ad line printed since the constructor, across all scenes, so the asserts
    /// compare with a running total.
    /// </summary>
    int Ads => Regex.Matches(output.ToString(), "Interstitial ad").Count;

    static T StartGame<T>(int points, int rounds, int scene) where T : MonoBehaviour
    {
        // Steps one press at a time until the values match the targets, relying on the menu's
        // wrap-around. For example, points 5 to 3 takes two presses of -1 (5, 4, 3), and rounds 2
        // to 3 takes one press of +1. A target must be a value the buttons can reach.
        for (int p = MainManager.Instance.points; p != points; p--) Press("PointsButs -1");
        for (int r = MainManager.Instance.rounds; r != rounds; r++) Press("RoundsButs 1");
        // The number is a build index as Scenes.Register orders them: 1 is GameManager and 2 is
        // GameRace.
        Press("ChooseGame " + scene);
        Press("StartGame");
        return Script<T>();
    }

    static GameManager StartNormalGame(int points = 5, int rounds = 2)
    {
        GameManager game = StartGame<GameManager>(points, rounds, 1);
        Press("Ready 1");
        Press("Ready 2");
        PlayerLoop.Run(3.1f);
        return game;
    }

    /// <summary>
    /// Runs the normal game until a question comes whose answer can be read off the screen: a
    /// sum, the order of the digits, or "CLICK!". Returns whether the question is right.
    /// </summary>
    static bool NextReadable(GameManager game)
    {
        // Frames with the panel hidden are skipped without updating last. A question counts only
        // when the panel is shown and its state plus text differ from the last ones seen.
        string last = game.panel3.activeSelf + game.panText1.text;
        // At FrameTime, 60 × 3000 frames is 3000 seconds of play; past that the helper throws
        // instead of spinning forever.
        for (int frame = 0; frame < 60 * 3000; frame++)
        {
            PlayerLoop.Frame();
            string now = game.panel3.activeSelf + game.panText1.text;
            if (now == last || !game.panel3.activeSelf) continue;
            last = now;
            string s = game.panText1.text;
            // A sum such as "3 + 4 = 7" is right when it adds up, ten digits are right only as
            // 0123456789, and CLICK! is always right. Any other text is passed over.
            Match sum = Regex.Match(s, @"^(\d+) \+ (\d+) = (\d+)$");
            if (sum.Success) return int.Parse(sum.Groups[1].Value) + int.Parse(sum.Groups[2].Value) == int.Parse(sum.Groups[3].Value);
            if (Regex.IsMatch(s, @"^\d{10}$")) return s == "0123456789";
            if (s == "CLICK!") return true;
        }
        throw new Exception("No readable question came.");
    }

    static void AnswerRight(GameManager game, int player)
    {
        // Wrong readable questions are skipped until a right one comes.
        while (!NextReadable(game)) { }
        // Players are numbered from 0, so Set 1 scores for the second player, whose score shows in
        // score2.
        Press("Set " + player);
        PlayerLoop.Run(2.1f);
    }

    // Both hold, the signal comes, player 1 lets go first, and the level resolves.
    static void PlayLevel()
    {
        Press("SetBut 0");
        Press("SetBut 1");
        // 6.1 seconds is past the latest moment the signal appears in these tests; at 2.9 seconds
        // it has not come yet.
        PlayerLoop.Run(6.1f);
        Press("UnsetBut 0");
        Press("UnsetBut 1");
        // Player 1 (index 0) lets go first and wins the level; the 4.1 seconds let the level
        // finish before the next one.
        PlayerLoop.Run(4.1f);
    }

    [Fact]
    public void LanguageIsSwitchedSavedAndFollowedByTheGames()
    {
        Menu menu = Script<Menu>();
        // Index 0 is the Russian default of a first launch and index 1 is English.
        Assert.Equal("Оценить", menu.texts[1].text);
        Press("LanguageChoose 1");
        Assert.Equal("Rate game", menu.texts[1].text);
        Assert.Equal("Points to win the round", menu.texts[7].text);

        // The restart keeps only the prefs file, so the language chosen before it must still show.
        Launch();
        Assert.Equal("Rate game", Script<Menu>().texts[1].text);
        Assert.Equal("Main menu", StartGame<GameRace>(5, 2, 2).textMenu.text);

        // In both games, MenuBut 2 is the main-menu button.
        Press("MenuBut 2");
        Press("LanguageChoose 0");
        Assert.Equal("ВЫХОД", Script<Menu>().texts[4].text);
        Assert.Equal("Жми, когда будешь готов", StartGame<GameManager>(5, 2, 1).task1.text);
    }

    [Fact]
    public void PointsAndRoundsWrapAndCarryIntoAGame()
    {
        Menu menu = Script<Menu>();
        // Points wrap within 3 to 10: six presses from 5 give 6, 7, 8, 9, 10, 3, and -1 from 3
        // gives 10.
        for (int i = 0; i < 6; i++) Press("PointsButs 1");
        Assert.Equal("3", menu.pointsText.text);
        Press("PointsButs -1");
        Assert.Equal("10", menu.pointsText.text);
        // Rounds wrap within 1 to 5: four presses from 2 give 3, 4, 5, 1, and -1 from 1 gives 5.
        for (int i = 0; i < 4; i++) Press("RoundsButs 1");
        Assert.Equal("1", menu.roundsText.text);
        Press("RoundsButs -1");
        Assert.Equal("5", menu.roundsText.text);

        Press("ChooseGame 2");
        Press("StartGame");
        Assert.Equal(10, MainManager.Instance.points);
        Press("MenuBut 2");
        Assert.Equal("10", Script<Menu>().pointsText.text);
        Assert.Equal("5", Script<Menu>().roundsText.text);
        // The menu scene's own MainManager gave way to the one that came through the games.
        Assert.True(Script<MainManager>() == null);
        Assert.True(MainManager.Instance != null);

        // A first launch whose menu starts before its manager still shows the values.
        PlayerLoop.Reset();
        SceneManager.buildScenes[0] = () => Scenes.Build(typeof(Menu), typeof(MainManager));
        SceneManager.LoadScene(0);
        PlayerLoop.Frame();
        Assert.Equal("5", Script<Menu>().pointsText.text);
    }

    [Fact]
    public void MenuShowsOptionsGoesBackAndStartsTheChosenGame()
    {
        Menu menu = Script<Menu>();
        Press("ChooseGame 2");
        Assert.False(menu.panelM.activeSelf);
        Assert.True(menu.panelO.activeSelf);
        Press("Back");
        Assert.True(menu.panelM.activeSelf);
        Assert.False(menu.panelO.activeSelf);
        Press("ChooseGame 2");
        Press("StartGame");
        // Scenes.scripts holds only the scripts built for the loaded scene, so a manager kept from
        // the menu is not counted.
        Assert.IsType<GameRace>(Assert.Single(Scenes.scripts));
    }

    [Fact]
    public void NormalGameCountsDownThenAsksUntilTimeRunsOut()
    {
        GameManager game = StartGame<GameManager>(5, 2, 1);
        Assert.True(game.panelStart.activeSelf);
        Press("Ready 1");
        // The countdown starts only once both players are ready.
        Assert.Equal("", game.textCounter.text);
        Press("Ready 2");
        Assert.Equal("III", game.textCounter.text);
        // At 0.9 seconds it still shows III, and after 1.1 seconds it shows II.
        PlayerLoop.Run(0.9f);
        Assert.Equal("III", game.textCounter.text);
        PlayerLoop.Run(0.2f);
        Assert.Equal("II", game.textCounter.text);
        PlayerLoop.Run(1);
        Assert.Equal("I", game.textCounter.text);
        PlayerLoop.Run(1);
        Assert.False(game.panelStart.activeSelf);
        Assert.NotEqual("", game.task1.text);

        Assert.InRange(float.Parse(game.timer1.text), 6.5f, 7);
        PlayerLoop.Run(3);
        Assert.InRange(float.Parse(game.timer1.text), 3.5f, 4);
        PlayerLoop.Run(4.5f);
        // After 7.5 more seconds the first question's time has run out, so a later question's
        // timer is shown.
        Assert.InRange(float.Parse(game.timer1.text), 2.5f, 6.5f);
    }

    [Fact]
    public void NormalGameCountsOnlyTheFirstTapOfAQuestion()
    {
        GameManager game = StartNormalGame();
        while (!NextReadable(game)) { }
        Press("Set 0");
        Press("Set 1");
        Assert.Equal(green, ColorOf(game.buts[0]));
        Assert.Equal(grey, ColorOf(game.buts[1]));
        Assert.Equal("1", game.score1.text);
        Assert.Equal("0", game.score2.text);

        // Right questions are skipped here until a wrong readable one comes.
        while (NextReadable(game)) { }
        Press("Set 1");
        Assert.Equal(red, ColorOf(game.buts[1]));
        Assert.Equal("-1", game.score2.text);

        // A sum answered at once: its numbers stop with the round, so the next question stays.
        while (!game.task1.text.StartsWith("Сумма")) PlayerLoop.Frame();
        Press("Set 0");
        PlayerLoop.Run(2.1f);
        string next = game.panText1.text;
        PlayerLoop.Run(1.2f);
        Assert.Equal(next, game.panText1.text);
    }

    [Fact]
    public void NormalGameRoundsAndMatchAreWonWithAdsBetween()
    {
        // English is chosen so that the round messages match the literals below.
        Press("LanguageChoose 1");
        GameManager game = StartNormalGame(3, 3);
        for (int round = 1; round <= 3; round++)
        {
            if (round > 1)
            {
                Press("Ready 1");
                Press("Ready 2");
                PlayerLoop.Run(3.1f);
                // Scores start again at 0 each round.
                Assert.Equal("0", game.score1.text);
            }
            for (int i = 0; i < 3; i++) AnswerRight(game, 1);
            Assert.True(game.panelStart.activeSelf);
            Assert.Equal(round + "", game.score2.text);
            Assert.Equal(round < 3 ? "Player 2 won the round! Click to continue" : "Player 2 is the winner! Click to continue", game.task1.text);
            // One ad per 6 right answers between rounds, and one at the match end.
            Assert.Equal(round - 1, Ads);
        }
        Press("Ready 1");
        Press("Ready 2");
        // Scene 0 builds MainManager and then Menu, so index 1 is the menu.
        Assert.IsType<Menu>(Scenes.scripts[1]);
    }

    [Fact]
    public void ReactionGameScoresTheFirstReleaseAfterTheSignal()
    {
        Press("LanguageChoose 1");
        GameRace race = StartGame<GameRace>(3, 3, 2);
        // Let go early, hold again and let go again: the level still ends once the other lets go.
        Press("SetBut 0");
        Press("SetBut 1");
        Press("UnsetBut 0");
        Press("SetBut 0");
        Press("UnsetBut 0");
        Press("UnsetBut 1");
        PlayerLoop.Run(4.1f);
        Assert.Equal(grey, ColorOf(race.buts[0]));

        Press("SetBut 0");
        Press("SetBut 1");
        PlayerLoop.Run(2.9f);
        // At 2.9 seconds the signal is not up, so player 2's release counts as too early.
        Assert.False(race.imageSignal.activeSelf);
        Press("UnsetBut 1");
        Assert.Equal("Too early!", race.texts[1].text);
        Assert.Equal(red, ColorOf(race.buts[1]));
        PlayerLoop.Run(3.2f);
        Assert.True(race.imageSignal.activeSelf);
        Press("UnsetBut 0");
        Assert.Equal(green, ColorOf(race.buts[0]));
        // The reaction time shows as a plus sign, one digit and three decimals.
        Assert.Matches(@"^\+\d\.\d{3}$", race.texts[0].text);
        Assert.Equal("1", race.scoresTx[0].text);
        PlayerLoop.Run(3.9f);
        Assert.False(race.panelStart.activeSelf);
        Assert.True(race.imageSignal.activeSelf);
        PlayerLoop.Run(0.2f);
        Assert.False(race.imageSignal.activeSelf);
        Assert.Equal(grey, ColorOf(race.buts[0]));

        for (int round = 1; round <= 3; round++)
        {
            if (round > 1)
            {
                Press("Ready 1");
                Press("Ready 2");
                Assert.Equal("0", race.scoresTx[0].text);
            }
            // The first round skips one level because one was already played above.
            for (int level = round > 1 ? 0 : 1; level < 3; level++) PlayLevel();
            Assert.True(race.panelStart.activeSelf);
            Assert.Equal(round + "", race.scoresTx[0].text);
            Assert.Equal(round < 3 ? "Player 1 won the round! Click to continue" : "Player 1 is the winner! Click to continue", race.texts[0].text);
            // One ad per 5 points between rounds, and one at the match end.
            Assert.Equal(round - 1, Ads);
        }
        Press("Ready 1");
        Press("Ready 2");
        Assert.IsType<Menu>(Scenes.scripts[1]);
    }

    [Fact]
    public void PauseFreezesBothGamesAndMainMenuLeaves()
    {
        GameManager game = StartNormalGame();
        Press("MenuBut 0");
        Assert.True(game.panelPause.activeSelf);
        string frozen = game.timer1.text;
        // Run counts unscaled frames, so frames keep coming during the pause; only the game's
        // scaled time should stand still.
        PlayerLoop.Run(2);
        Assert.Equal(frozen, game.timer1.text);
        Press("MenuBut 1");
        Assert.False(game.panelPause.activeSelf);
        PlayerLoop.Run(1);
        Assert.NotEqual(frozen, game.timer1.text);
        Press("MenuBut 0");
        Press("MenuBut 2");
        Assert.Equal(1, Time.timeScale);

        GameRace race = StartGame<GameRace>(5, 2, 2);
        Press("SetBut 0");
        Press("SetBut 1");
        Press("MenuBut 0");
        // Seven paused seconds must not bring the signal, while 6.1 seconds after resuming must.
        PlayerLoop.Run(7);
        Assert.False(race.imageSignal.activeSelf);
        Press("MenuBut 1");
        PlayerLoop.Run(6.1f);
        Assert.True(race.imageSignal.activeSelf);
        Press("MenuBut 0");
        Press("MenuBut 2");
        Assert.Equal(1, Time.timeScale);
        Assert.IsType<Menu>(Scenes.scripts[1]);
    }
}
