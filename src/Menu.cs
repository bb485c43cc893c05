/*
 * Runs the main menu: it swaps between the main and options panels and remembers which game scene
 * was picked. It applies the chosen language to the labels and saves it in PlayerPrefs. It also
 * edits the points and rounds held on MainManager.Instance, so the game scene reads the same
 * values.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using GoogleMobileAds.Api;
using UnityEngine.UI;

public class Menu : MonoBehaviour
{
    private int lang;
    public GameObject panelM;
    public GameObject panelO;
    public Text[] texts = new Text[10];
    /// <summary>
    /// Build index of the scene to load; it stays 0 until ChooseGame sets it.
    /// </summary>
    private int chosenGame;
    public Text pointsText;
    public Text roundsText;



    public void ChooseGame(int i)
    {
        panelM.SetActive(false);
        panelO.SetActive(true);
        chosenGame = i;
    }

    public void StartGame() {
        // Loads by build index, so the argument given to ChooseGame must match the scene's
        // position in the build list.
        SceneManager.LoadScene(chosenGame);
    }

    public void Back()
    {
        panelM.SetActive(true);
        panelO.SetActive(false);
    }

    public void LanguageChoose(int i)
    {
        lang = i;
        // Saved so Start can restore the choice on the next launch.
        PlayerPrefs.SetInt("lang", lang);
        MainManager.Instance.lang = i;
        LanguageChange();
    }

    private void LanguageChange()
    {
       

        // Copies the local choice onto the shared manager, which matters when this runs from
        // Start, where lang comes only from PlayerPrefs.
        MainManager.Instance.lang = lang;

        switch (MainManager.Instance.lang)
        {
            case 0:
                texts[0].text = "Игра на реакцию\n 2 игрока";
                texts[1].text = "Оценить";
                texts[2].text = "ОБЫЧНАЯ ИГРА";
                texts[3].text = "ЧИСТАЯ РЕАКЦИЯ";
                texts[4].text = "ВЫХОД";
                texts[5].text = "Назад";
                texts[6].text = "Начать";
                texts[7].text = "Очков для победы в раунде";
                texts[8].text = "Раудов для победы в игре";
                break;

            case 1:
                texts[0].text = "2 players\n Reaction game";
                texts[1].text = "Rate game";
                texts[2].text = "NORMAL GAME";
                texts[3].text = "PURE REACTION";
                texts[4].text = "QUIT";
                texts[5].text = "Back";
                texts[6].text = "Start";
                texts[7].text = "Points to win the round";
                texts[8].text = "Rounds to win the game";
                break;


            default:

                texts[0].text = "2 players\n Reaction game";
                texts[1].text = "Rate game";
                texts[2].text = "NORMAL GAME";
                texts[3].text = "PURE REACTION";
                texts[4].text = "QUIT";
                texts[5].text = "Back";
                texts[6].text = "Start";
                texts[7].text = "Points to win the round";
                texts[8].text = "Rounds to win the game";
                break;
        }
    }

    void Start()
    {
        // GetInt yields 0 when no key is saved, so a first launch shows the case 0 labels.
        lang = PlayerPrefs.GetInt("lang");

        LanguageChange();

        // Reads MainManager.Instance, which MainManager sets in Awake.
        pointsText.text = MainManager.Instance.points.ToString();
        roundsText.text = MainManager.Instance.rounds.ToString();

        
    }

    public void PointsButs(int i)
    {
        MainManager.Instance.points += i;
        // Wraps within 3 to 10: at 10, +1 gives 11 and becomes 3; at 3, -1 gives 2 and becomes 10.
        if (MainManager.Instance.points > 10)
        {
            MainManager.Instance.points = 3;
        }
        
        else if (MainManager.Instance.points < 3)
        {
            MainManager.Instance.points = 10;
        }
        pointsText.text = MainManager.Instance.points.ToString();

        
    }

    public void RoundsButs(int i)
    {
        MainManager.Instance.rounds += i;
        // Wraps within 1 to 5 the same way: 5 + 1 becomes 1, and 1 - 1 becomes 5.
        if (MainManager.Instance.rounds > 5)
        {
            MainManager.Instance.rounds = 1;
        }

        else if (MainManager.Instance.rounds < 1)
        {
            MainManager.Instance.rounds = 5;
        }
        roundsText.text = MainManager.Instance.rounds.ToString();
    }

    public void Quit()
    {
        Application.Quit();
    }

    

    public void Rate()
    {
        // Opens the app's store page at its reviews section.
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.examplestudio.reaction#details-reviews");

    }
}
