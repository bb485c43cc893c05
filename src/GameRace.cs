/*
 * A two-player reaction game. Once both players hold their buttons, Update counts up to a random 3
 * to 6 second delay and then shows a signal. The first player to release after the signal scores
 * the level. SetBut and UnsetBut are the press and release handlers; when both players have
 * released, NewLevel either starts the next level through StartNewLevel or ends the round and
 * shows the start panel. On that panel both players confirm through Ready. The flags gameGoes,
 * plReady and unseted and the timing fields counter and timer are shared by all of these handlers.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class GameRace : MonoBehaviour
{
    public GameObject imageSignal;

    /// <summary>
    /// True from the moment both players hold until StartNewLevel; it switches SetBut and UnsetBut
    /// between lobby behaviour and level behaviour.
    /// </summary>
    private bool gameGoes;

    /// <summary>
    /// Set by Update once counter reaches timer; releases before that cannot score.
    /// </summary>
    private bool ableToWin;

    /// <summary>
    /// Lets only the first release after the signal score a level.
    /// </summary>
    private bool thereIsAWinner;

    public GameObject[] buts = new GameObject[2];

    private Color colorR;

    private Color colorG;

    private Color colorB;

    private Color colorBl;

    private Color colorY;

    private Color colorW;

    public Text[] texts = new Text[2];

    public Text[] scoresTx = new Text[2];

    /// <summary>
    /// Levels won in the current round; they are cleared when a round is won, while winScores
    /// counts rounds won.
    /// </summary>
    private int[] scores = new int[2];

    private int[] winScores = new int[2];

    private int readyPl = 0;

    public int players = 2;

    private int gameType;

    public Text textCont;

    public Text textMenu;

    public GameObject panelPause;

    public GameObject panelStart;

    /// <summary>
    /// Set to 1 by Ready; when their sum reaches 2, both players have confirmed.
    /// </summary>
    private int ready1 = 0;
    private int ready2 = 0;

    public Image startImage1;

    public Image startImage2;

    private bool quit = false;

    /// <summary>
    /// Index of the last player to score; it is not cleared between levels.
    /// </summary>
    int winner;

    /// <summary>
    /// Incremented on every scored level; on a round win that doesn't end the match, each time it
    /// reaches 5 it drops by 5 and an interstitial is shown.
    /// </summary>
    private int adsCounter = 0;

    /// <summary>
    /// Set on a player's first release in a level, so that later releases and presses by that
    /// player are ignored until StartNewLevel clears it.
    /// </summary>
    private bool[] unseted = new bool[2];

    /// <summary>
    /// Whether each player is currently holding; both true starts a level, and both false during a
    /// level ends it.
    /// </summary>
    private bool[] plReady = new bool[2];

    void Start()
    {
        // Colours: R for a non-scoring release, G for the scorer and for confirmed start images, B
        // for holding in the lobby, Bl for idle, Y for a running level, W for unconfirmed start
        // images.
        colorR.g = 0;
        colorR.b = 0;
        colorR.r = 1;
        colorR.a = 1;

        colorG.g = 1;
        colorG.b = 0;
        colorG.r = 0;
        colorG.a = 1;

        colorB.g = 0.2f;
        colorB.b = 1;
        colorB.r = 0.2f;
        colorB.a = 1;

        colorBl.g = 0.25f;
        colorBl.b = 0.25f;
        colorBl.r = 0.25f;
        colorBl.a = 1;

        colorY.g = 1;
        colorY.b = 0;
        colorY.r = 1;
        colorY.a = 1;

        colorW.g = 1;
        colorW.b = 1;
        colorW.r = 1;
        colorW.a = 1;

        // lang 0 selects the Russian texts; any other value selects English.
        if (MainManager.Instance.lang == 0)
        {
            textCont.text = "Продолжить";
            textMenu.text = "Главное меню";
        }
        else
        {
            textCont.text = "Continue";
            textMenu.text = "Main menu";
        }
        WriteTask();
    }

    /// <summary>
    /// Press handler. Before a level, the level starts only once both players hold. During a level,
    /// it only re-marks the player as holding, unless that player's release has already counted.
    /// </summary>
    public void SetBut(int a)
    {
        if (gameGoes)
        {
            // Before its release a player is marked as holding again; after its release the player
            // stays false, so the end-of-level check is not blocked.
            plReady[a] = !unseted[a];
        }
        else
        {
            buts[a].GetComponent<Image>().color = colorB;
            plReady[a] = true;
            if (plReady[0] == true && plReady[1] == true)
            {
                for (int i = 0; i < buts.Length; i++)
                {
                    buts[i].GetComponent<Image>().color = colorY;
                    gameGoes = true;
                    // Random.Range with floats gives a delay from 3 to 6 seconds, measured by
                    // counter, which StartNewLevel resets to 0.
                    timer = Random.Range(3f, 6f);
                }
            }
        }

    }
    public void UnsetBut(int a)
    {
        if (gameGoes)
        {
            if (!unseted[a])
            {
                // For example, with timer 4.2, player 0 releasing at counter 4.45 turns green,
                // scores and sees "+0.250"; player 1 releasing later turns red.
                if (thereIsAWinner == false && ableToWin == true)
                {
                    buts[a].GetComponent<Image>().color = colorG;
                    thereIsAWinner = true;
                    scores[a]++;
                    scoresTx[a].text = scores[a].ToString();
                    winner = a;
                    adsCounter++;
                }
                else
                {
                    buts[a].GetComponent<Image>().color = colorR;
                }
                // A negative difference means the release came before the signal.
                if (counter - timer < 0)
                {
                    if (MainManager.Instance.lang == 0)
                    {
                        texts[a].text = "Слишком рано!";
                    }
                    else
                    {
                        texts[a].text = "Too early!";
                    }
                }
                else
                {
                    texts[a].text = "+" + (counter - timer).ToString("n3");
                }

                plReady[a] = false;
                // This is true only on the second player's release, so NewLevel starts once per
                // level.
                if (!plReady[0] && !plReady[1])
                {
                    StartCoroutine(NewLevel(winner));
                }
            }
            unseted[a] = true;
        }
        else
        {
            // A release in the lobby un-readies the player, so the level waits until both hold
            // again.
            buts[a].GetComponent<Image>().color = colorBl;
            plReady[a] = false;
        }
    }

    private void WriteTask()
    {
        if (MainManager.Instance.lang == 0)
        {
            texts[0].text = "Удерживай кнопку. Отпусти, как только увидишь белый круг";
            texts[1].text = "Удерживай кнопку. Отпусти, как только увидишь белый круг";
        }
        else
        {
            texts[0].text = "Hold the button. Unhold when you see the white circle";
            texts[1].text = "Hold the button. Unhold when you see the white circle";
        }
    }

    float counter;
    float timer;
    void Update()
    {
        if (gameGoes & gameType == 0)
        {
            counter += Time.deltaTime;
            // The signal opens the scoring window; counter keeps running until the next level
            // resets it.
            if (counter >= timer)
            {
                imageSignal.SetActive(true);
                ableToWin = true;
            }
        }

    }

    /// <summary>
    /// 0 pauses (a timeScale of 0 freezes Update's counter), 1 resumes, and any other value loads
    /// scene 0 after restoring timeScale, which is static and outlasts the scene load.
    /// </summary>
    public void MenuBut(int i)
    {
        if (i == 0)
        {
            panelPause.SetActive(true);
            Time.timeScale = 0;
        }
        else if (i == 1)
        {
            panelPause.SetActive(false);
            Time.timeScale = 1;
        }
        else
        {
            SceneManager.LoadScene(0);
            Time.timeScale = 1;
        }
    }

    IEnumerator NewLevel(int a)
    {
        // Waits 4 seconds of scaled time so the results stay visible.
        yield return new WaitForSeconds(4);
        // For example, with points 3, a third level win ends the round; winScores is then compared
        // with rounds to decide whether the match is over.
        if (scores[a] >= MainManager.Instance.points)
        {
            winScores[a]++;
            if (winScores[a] >= MainManager.Instance.rounds)
            {
                // quit makes Ready load scene 0 once both players confirm.
                quit = true;
                MainManager.Instance.ShowinterstitialAds();
                if (MainManager.Instance.lang == 0)
                {
                    texts[0].text = "Игрок " + (a + 1) + " одержал победу! Жми чтобы продолжить";
                    texts[1].text = "Игрок " + (a + 1) + " одержал победу! Жми чтобы продолжить";
                }
                else
                {
                    texts[0].text = "Player " + (a + 1) + " is the winner! Click to continue";
                    texts[1].text = "Player " + (a + 1) + " is the winner! Click to continue";
                }

            }
            else
            {
                if (adsCounter >= 5)
                {
                    adsCounter -= 5;
                    MainManager.Instance.ShowinterstitialAds();
                }
                if (MainManager.Instance.lang == 0)
                {
                    texts[0].text = "Игрок " + (a + 1) + " выиграл раунд! Жми чтобы продолжить";
                    texts[1].text = "Игрок " + (a + 1) + " выиграл раунд! Жми чтобы продолжить";
                }
                else
                {
                    texts[0].text = "Player " + (a + 1) + " won the round! Click to continue";
                    texts[1].text = "Player " + (a + 1) + " won the round! Click to continue";
                }
            }
            panelStart.SetActive(true);
            scores[0] = 0;
            scores[1] = 0;
            // After a round, the score texts show round wins until StartNewLevel writes level
            // scores back.
            scoresTx[0].text = winScores[0].ToString();
            scoresTx[1].text = winScores[1].ToString();
            startImage1.color = colorW;
            startImage2.color = colorW;
        }
        else
        {
            StartNewLevel();
        }
    }

    private void StartNewLevel()
    {
        // gameGoes false returns SetBut to lobby mode, so both players must hold again to start
        // the delay.
        gameGoes = false;
        thereIsAWinner = false;
        ableToWin = false;
        imageSignal.SetActive(false);
        counter = 0;
        for (int i = 0; i < 2; i++)
        {
            unseted[i] = false;
            buts[i].GetComponent<Image>().color = colorBl;
            WriteTask();
            scoresTx[i].text = scores[i].ToString();
        }
    }
    /// <summary>
    /// i is 1-based here, unlike the 0-based index in SetBut and UnsetBut.
    /// </summary>
    public void Ready(int i)
    {
        if (i == 1)
        {
            ready1 = 1;
            texts[0].text = string.Empty;
            startImage1.color = colorG;
        }
        if (i == 2)
        {
            ready2 = 1;
            texts[1].text = string.Empty;
            startImage2.color = colorG;
        }

        if ((ready1 + ready2) == 2)
        {
            ready1 = 0;
            ready2 = 0;
            StartNewLevel();
            panelStart.SetActive(false);
            if (quit == true)
            {
                SceneManager.LoadScene(0);
            }
        }
    }

    /// <summary>
    /// Waits one second of scaled time, then requests an interstitial.
    /// </summary>
    IEnumerator AdsDelay()
    {
        yield return new WaitForSeconds(1);
        MainManager.Instance.ShowinterstitialAds();
    }
}
