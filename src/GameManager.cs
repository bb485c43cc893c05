/*
 * Runs a two-player reaction match in which each round picks one mini-game at random and shows
 * both players the same yes-or-no question. Only the first button press counts: it scores a point
 * if the answer was yes and loses one if it was no. Every mini-game method follows the same
 * contract: it sets the task texts, shows its panel and stores the true answer in correct, which
 * Set reads on a press. Update counts currentTime down and, at zero, hands control to
 * CheckWhatToDo, which either starts the next question through NewRound, AllClear and RandomGame,
 * or records a won round and returns to the start panel. The start panel freezes Time.timeScale
 * until both players call Ready, and StartCounter then resumes time and counts down three seconds
 * before the first question.
 */
using System.Collections;

using System.Collections.Generic;

using UnityEngine;

using UnityEngine.UI;

using UnityEngine.SceneManagement;



public class GameManager : MonoBehaviour {
    /// <summary>
    /// correct holds whether pressing is right in the current mini-game; answered blocks every
    /// press after the first until AllClear resets it; quit is set once a match is won, so the next
    /// double Ready leaves the scene.
    /// </summary>
    bool correct, answered, quit;
    /// <summary>
    /// Named colors filled in Start; colorBl is a dark grey used as the neutral button color, and
    /// colorW resets texts and the start images.
    /// </summary>
    Color colorR, colorG, colorB, colorBl, colorY, colorPn, colorPr, colorO, colorW;
    public Text task1, task2, timer1, timer2, score1, score2, panText1, panText2, panText11, panText22, textCont, textMenu, textCounter;
    /// <summary>
    /// Single countdown shared by all phases: roundTime while a question is up, 2 seconds after an
    /// answer, roundTime + 3 on the start panel. Update calls CheckWhatToDo when it drops to zero.
    /// </summary>
    float currentTime;
    /// <summary>
    /// Handle of the running Summ coroutine, kept so AllClear can stop the number sequence when a
    /// round ends early.
    /// </summary>
    Coroutine summ;

    /// <summary>
    /// ready1 and ready2 are 0 or 1 until both players are ready; butInt is the index of the player
    /// who answered last; adsCounter counts correct answers between interstitial ads.
    /// </summary>
    int ready1, ready2, butInt, adsCounter; 

    public Sprite[] shapes, emojies, animals, weather;
    public GameObject pan6Blink, panel1, panel2, panel3, panel4, panel5, panel6, panelPause, panelStart;
    public Image startImage1, startImage2;
    public GameObject deltaImage;
    /// <summary>
    /// The seven game colors, index-matched to every color-word list below: 0 red, 1 green, 2 blue,
    /// 3 yellow, 4 pink, 5 purple, 6 orange.
    /// </summary>
    Color[] colors = new Color[7];
    public GameObject[] buts = new GameObject[2];
    /// <summary>
    /// Points in the current round per player, index 0 for player 1 and 1 for player 2, matching
    /// buts; a wrong press can push them below zero.
    /// </summary>
    int[] scores = new int[2];
    /// <summary>
    /// Rounds won per player; reaching MainManager.Instance.rounds ends the match.
    /// </summary>
    int[] roundsWon = new int[2];
    /// <summary>
    /// Seconds each question stays up before the round times out.
    /// </summary>
    public int roundTime = 7;
    /// <summary>
    /// Index of the last mini-game played; starting at 3 means the first question is never the
    /// just-click game.
    /// </summary>
    int curGame = 3;
    /// <summary>
    /// Tile grids per mini-game: taskImages for colors and shapes, taskImages2 for emoji and red
    /// lights, taskImages3 for two copies of three animals, taskImages4 for two columns of five
    /// weather icons. lines holds nine connector prefabs indexed by row offset.
    /// </summary>
    public GameObject[] taskImages = new GameObject[35];
    public GameObject[] taskImages2 = new GameObject[24];
    public GameObject[] taskImages3 = new GameObject[6];
    public GameObject[] taskImages4 = new GameObject[10];
    public GameObject[] lines = new GameObject[9];

    void Start()

    {        

        // Colors are built channel by channel with alpha 1; blue is softened to 0.2 red and green,
        // and the neutral grey uses 0.25 in every channel.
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

        colorY.g = 1;
        colorY.b = 0;
        colorY.r = 1;
        colorY.a = 1;

        colorPn.g = 0.5f;
        colorPn.b = 1;
        colorPn.r = 1;
        colorPn.a = 1;

        colorPr.g = 0;
        colorPr.b = 1;
        colorPr.r = 0.5f;
        colorPr.a = 1;

        colorO.g = 0.75f;
        colorO.b = 0;
        colorO.r = 1;
        colorO.a = 1;

        colorBl.g = 0.25f;
        colorBl.b = 0.25f;
        colorBl.r = 0.25f;
        colorBl.a = 1;

        colorW.g = 1;
        colorW.b = 1;
        colorW.r = 1;
        colorW.a = 1;

        colors[0] = colorR;
        colors[1] = colorG;
        colors[2] = colorB;
        colors[3] = colorY;
        colors[4] = colorPn;
        colors[5] = colorPr;
        colors[6] = colorO;

        // lang 0 selects the Russian texts and any other value selects English; every text below
        // makes the same test.
        if(MainManager.Instance.lang == 0)
        {
            textCont.text = "Продолжить";
            textMenu.text = "Главное меню";
        }
        else
        {
            textCont.text = "Continue";
            textMenu.text = "Main menu";
        }
        if(MainManager.Instance.lang == 0)
        {
            task1.text = "Жми, когда будешь готов";
            task2.text = "Жми, когда будешь готов";
        }
        else
        {
            task1.text = "Click when you are ready";
            task2.text = "Click when you are ready";
        }
        // The scene opens on the frozen start panel, so no question appears until both players
        // press Ready.
        StartPanel();
    }

    /// <summary>
    /// Shows the ready screen. Setting Time.timeScale to 0 stops the countdown in Update, because
    /// deltaTime becomes 0, and pauses any WaitForSeconds. currentTime is set three seconds above
    /// roundTime to cover StartCounter's countdown: with roundTime 7 the timer runs from 10 to 7,
    /// then NewRound resets it to 7.
    /// </summary>
    private void StartPanel(){
        AllClear();
        panelStart.SetActive(true);
        Time.timeScale = 0;
        ready1 = 0;
        ready2 = 0;
        startImage1.color = colorW;
        startImage2.color = colorW;
        textCounter.text = string.Empty;
        currentTime = roundTime + 3;
    }

    /// <summary>
    /// Called by each player's start button with 1 or 2. That player's prompt is cleared and their
    /// image turns green; when both flags are set, the countdown begins.
    /// </summary>
    public void Ready(int i)
    {
        if (i == 1)
        {
            ready1 = 1;
            task1.text = string.Empty;
            startImage1.color = colorG;
        }
        if (i == 2)
        {
            ready2 = 1;
            task2.text = string.Empty;
            startImage2.color = colorG;
        }
        
        if (ready1 + ready2 == 2)
        {
            // Setting ready1 to 99 keeps the sum away from 2, so further presses cannot start a
            // second countdown.
            ready1 = 99;
            StartCoroutine(StartCounter());
            // After a won match quit is true, so the two Ready presses load the scene at build
            // index 0 instead of starting another match.
            if (quit)
            {
                SceneManager.LoadScene(0);
            }
            
        }

    }
    private IEnumerator StartCounter()
    {

        
        Time.timeScale = 1;
        textCounter.text = "III";

        yield return new WaitForSeconds(1);
        textCounter.text = "II";

        yield return new WaitForSeconds(1);
        textCounter.text = "I";

        yield return new WaitForSeconds(1);
        panelStart.SetActive(false);

        NewRound();

    }

    /// <summary>
    /// Creates a temporary two-point LineRenderer from start to end, 0.05 units wide, parents it
    /// under parent and destroys it after duration seconds.
    /// </summary>
    void DrawLine(Vector3 start, Vector3 end, Color color, float duration, GameObject parent)
    {
        GameObject myLine = new GameObject();
        myLine.transform.position = start;
        myLine.AddComponent<LineRenderer>();
        LineRenderer lr = myLine.GetComponent<LineRenderer>();
       
        lr.material = new Material(Shader.Find("Particles/Alpha Blended Premultiply"));
        lr.SetColors(color, color);
        lr.SetWidth(0.05f, 0.05f);
        lr.SetPosition(0, start);
        lr.SetPosition(1, end);
        myLine.transform.parent = parent.transform;
        GameObject.Destroy(myLine, duration);

    }

    /// <summary>
    /// Button handler for player index 0 or 1; only the first press per question is judged. A press
    /// while correct is true gives +1 and a green button, otherwise -1 and a red button. Cutting
    /// currentTime to 2 leaves two seconds to see the result before Update calls CheckWhatToDo.
    /// Example: player 2 presses on a yes question and scores[1] goes from 3 to 4.
    /// </summary>
    public void Set(int button)
    {
        if (!answered)
        {
            butInt = button;
            if (correct)
            {
                buts[button].GetComponent<Image>().color = colorG;
                scores[button]++;
                // Only correct answers count toward the next interstitial ad.
                adsCounter++;
            }
            else
            {
                buts[button].GetComponent<Image>().color = colorR;
                scores[button]--;
               
            }
            answered = true;
            score1.text = (scores[0]).ToString();
            score2.text = (scores[1]).ToString();
            currentTime = 2f;
        }
    }

    /// <summary>
    /// Runs each time the countdown expires and judges only butInt, the last player to answer; if
    /// nobody pressed, butInt still holds the previous answerer. Example with points 5 and rounds
    /// 2: player 1 reaching 5 points sets roundsWon[0] to 1, both scores reset and the start panel
    /// returns; a second such round ends the match.
    /// </summary>
    private void CheckWhatToDo()
    {
        // Reaching or passing MainManager.Instance.points wins the round.
        if (scores[butInt] >= MainManager.Instance.points)
        {
            roundsWon[butInt]++;
            if (roundsWon[butInt] >= MainManager.Instance.rounds)
            {
                AllClear();
                StartPanel();
                // quit makes the next pair of Ready presses load scene 0.
                quit = true;
                // The end of a match shows an interstitial ad whatever adsCounter holds.
                MainManager.Instance.ShowinterstitialAds();
                if (MainManager.Instance.lang == 0)
                {
                    task1.text = "Игрок " + (butInt + 1) + " одержал победу! Жми чтобы продолжить";
                    task2.text = "Игрок " + (butInt + 1) + " одержал победу! Жми чтобы продолжить";
                }
                else
                {
                    task1.text = "Player " + (butInt + 1) + " is the winner! Click to continue";
                    task2.text = "Player " + (butInt + 1) + " is the winner! Click to continue";
                }

               }
            else
            {
                // Between match ends, an ad appears after every six correct answers. Subtracting 6
                // keeps any surplus: a counter of 8 shows one ad and leaves 2.
                if (adsCounter >= 6)    
                {
                    adsCounter -= 6;
                    MainManager.Instance.ShowinterstitialAds();
                }
                if(MainManager.Instance.lang == 0) {
                    task1.text = "Игрок " + (butInt + 1) + " выиграл раунд! Жми чтобы продолжить";
                    task2.text = "Игрок " + (butInt + 1) + " выиграл раунд! Жми чтобы продолжить";
                }
                else
                {
                    task1.text = "Player " + (butInt + 1) + " won the round! Click to continue";
                    task2.text = "Player " + (butInt + 1) + " won the round! Click to continue";
                }              
                // Point scores restart for the next round, while rounds won are kept.
                scores[0] = 0;
                scores[1] = 0;
                StartPanel();
            }
            // While the start panel is up, the score fields show rounds won instead of points;
            // AllClear puts points back when the next question starts.
            score1.text = (roundsWon[0]).ToString();
            score2.text = (roundsWon[1]).ToString();
        }
        else
        {
            NewRound();
        }
    }
    /// <summary>
    /// Resets the screen between rounds, stops the numbers of a sum round that ended early, and
    /// removes the line holder made by GameMatch, which is found by its "tempObj" name.
    /// </summary>
    void AllClear()
    {
        if (summ != null) StopCoroutine(summ);
        Destroy(GameObject.Find("tempObj"));
        score1.text = (scores[0]).ToString();
        score2.text = (scores[1]).ToString();
        // Buttons return to the neutral grey, so the green or red feedback from Set disappears.
        buts[0].GetComponent<Image>().color = colorBl;
        buts[1].GetComponent<Image>().color = colorBl;
        currentTime = roundTime;        //таймер во время игры
        // answered false reopens Set for the next question.
        answered = false;               
        currentTime = roundTime;        //таймер во время игры
        // GameColorWord tints these texts, so they are set back to white.
        panText1.color = colorW;
        panText2.color = colorW;
        // Every mini-game panel is hidden here; the chosen game activates its own panel
        // afterwards.
        panel1.SetActive(false);
        panel2.SetActive(false);
        panel3.SetActive(false);
        panel4.SetActive(false);
        panel5.SetActive(false);
        panel6.SetActive(false);
    }
    /// <summary>
    /// AllClear must come first: it hides the previous panel and resets the timer before RandomGame
    /// shows and fills the next one.
    /// </summary>
    void NewRound()
    {
            AllClear();
            RandomGame();


    }
    /// <summary>
    /// Pause menu handler: 0 pauses by freezing Time.timeScale, which stops the countdown and all
    /// WaitForSeconds delays; 1 resumes; any other value leaves for scene 0. Time.timeScale is
    /// global and outlives the scene, so it is set back to 1 for the next scene.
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

    void RandomGame()       //функция рандомного выбора игры 
    {
        // Random.Range with ints excludes its upper bound, so the draw is 0 to 12. While the draw
        // equals curGame, k-- repeats the loop, so the same game never runs twice in a row.
        int ranGame = 0;
        for(int k = 0; k < 1; k++)    //чтобы игры не повторялись
        {
            ranGame = Random.Range(0, 13);     //0-12 возможных игры пока
            if (curGame == ranGame)
            {
                k--;
            }
            else
            {
                curGame = ranGame;
            }
        }
        

        switch (ranGame)
        {

            case 0:                 //игра "цвета"



                int ranColor = Random.Range(0, colors.Length);
                GameColor(ranColor);
                break;

            case 1:                  //игра "фигуры"
                int ranShape = Random.Range(0, shapes.Length);
                GameShape(ranShape);

                break;

            case 2:                 //игра "эмоции"

                // Six emoji questions, indices 0 to 5, as handled in GameEmoji.
                int ranEmoji = Random.Range(0, 6);
                GameEmoji(ranEmoji);

                break;

            case 3:                 //игра "просто кликай"
                GameJustClick();
                break;

            case 4:                 //игра "вычисления"
                GameMath();
                break;

            case 5:             //игра "считаем красные огни"
                GameCount();
                break;

            case 6:                 //игра "больше меньше одинаково"
                GameMoreLess();
                break;

            // Case 7 also runs the shape game, so shape questions come from two of the thirteen
            // draws.
            case 7:
                GameShape(Random.Range(0, shapes.Length));
                break;

            case 8:                 //игра "слово цвета"
                GameColorWord();
                break;

            case 9:                 //"мигает цвет"
                GameColorBlink();
                break;

            case 10:
                GameNumbersOrder();
                break;

            case 11:
                GameSumm();         //Игра с последовательным показом цифр
                break;
            case 12:
                GameEvenOdd();
                break;
        }
    }
    // Update is called once per frame
    void Update()
    {
        // Counts down in scaled time, so the timer stands still whenever Time.timeScale is 0. At
        // zero, CheckWhatToDo either starts a new question with currentTime back at roundTime or
        // shows the frozen start panel, so it fires once per expiry.
        currentTime -= Time.deltaTime;
        timer1.text = currentTime.ToString("n1");       //n0, n1, n2 - это сколько цифр после запятой. ПОставил n1, чтобы было интересно
        timer2.text = currentTime.ToString("n1");
        if (currentTime <= 0)
        {
            CheckWhatToDo();
        }
    }


    /// <summary>
    /// Asks whether the color at index color appears among the tiles. Each tile gets a random
    /// color, sprite and extra quarter turn added to its current angle. Tiles that draw the asked
    /// color are redrawn, so the grid at first contains none of it; a yes answer then paints one
    /// random tile that color.
    /// </summary>
    void GameColor(int color)
    {
        string colorWord = string.Empty;
        if(MainManager.Instance.lang == 0)
        {
            switch (color)
            {
                case 0:
                    colorWord = "красный";
                    break;

                case 1:
                    colorWord = "зеленый";
                    break;

                case 2:
                    colorWord = "синий";
                    break;

                case 3:
                    colorWord = "желтый";
                    break;

                case 4:
                    colorWord = "розовый";
                    break;

                case 5:
                    colorWord = "фиолетовый";
                    break;

                case 6:
                    colorWord = "оранжевый";
                    break;
            }
            task1.text = "Тут есть " + colorWord + " цвет?";
            task2.text = "Тут есть " + colorWord + " цвет?";
        }
        else
        {
            switch (color)  //сюда перевод на английский
            {
                case 0:
                    colorWord = "red";
                    break;

                case 1:
                    colorWord = "green";
                    break;

                case 2:
                    colorWord = "blue";
                    break;

                case 3:
                    colorWord = "yellow";
                    break;

                case 4:
                    colorWord = "pink";
                    break;

                case 5:
                    colorWord = "purple";
                    break;

                case 6:
                    colorWord = "orange";
                    break;
            }
            task1.text = "Is there " + colorWord + "?";
            task2.text = "Is there " + colorWord + "?";
        }
        panel1.SetActive(true);

        // r runs from 0 to 4; values 0 and 1 (2 in 5) make the answer no. Every mini-game below
        // uses the same split.
        int r = Random.Range(0, 5);

        for (int i = 0; i < taskImages.Length; i++)
        {
            int ranColor = Random.Range(0, colors.Length);
            taskImages[i].GetComponent<Image>().color = colors[ranColor];
            taskImages[i].GetComponent<Image>().sprite = shapes[Random.Range(0, shapes.Length)];
            taskImages[i].transform.Rotate(0f, 0f, 90 * Random.Range(1, 5));
            // i-- repeats this index, so the tile keeps being redrawn until its color differs from
            // the asked one.
            if (ranColor == color)
            {
                i--;
            }
        }
        if (r <= 1)
        {
            correct = false;
        }
        else
        {
            correct = true;
            int ranPos = Random.Range(0, taskImages.Length);
            taskImages[ranPos].GetComponent<Image>().color = colors[color];
        }

    }


    /// <summary>
    /// Works like GameColor but with sprites. The words follow shapes indices 0 to 4 in order:
    /// circle, heart, square, star, triangle. Tiles that draw the asked sprite are redrawn, and a
    /// yes answer places it on one random tile, which keeps its random color.
    /// </summary>
    void GameShape(int shape)
    {

        string shapeWord = string.Empty;
        if(MainManager.Instance.lang == 0)
        {
            switch (shape)
            {
                case 0:
                    shapeWord = "круг";
                    break;

                case 1:
                    shapeWord = "сердце";
                    break;

                case 2:
                    shapeWord = "квадрат";
                    break;

                case 3:
                    shapeWord = "звезда";
                    break;

                case 4:
                    shapeWord = "треугольник";
                    break;
            }
            task1.text = "Здесь есть " + shapeWord + "?";
            task2.text = "Здесь есть " + shapeWord + "?";
        }
        else
        {
            switch (shape)
            {
                case 0:
                    shapeWord = "a circle";
                    break;

                case 1:
                    shapeWord = "a heart";
                    break;

                case 2:
                    shapeWord = "a rectangle";
                    break;

                case 3:
                    shapeWord = "a star";
                    break;

                case 4:
                    shapeWord = "a triangle";
                    break;
            }
            task1.text = "Is there " + shapeWord + "?";
            task2.text = "Is there " + shapeWord + "?";
        }
        panel1.SetActive(true);

       

        int r = Random.Range(0, 5);

        for (int i = 0; i < taskImages.Length; i++)
        {
            int ranShape = Random.Range(0, shapes.Length);
            taskImages[i].GetComponent<Image>().color = colors[Random.Range(0, colors.Length)];
            taskImages[i].GetComponent<Image>().sprite = shapes[ranShape];
            taskImages[i].transform.Rotate(0f, 0f, 90 * Random.Range(1, 5));
            if (ranShape == shape)
            {
                i--;
            }
        }
        if (r <= 1)
        {
            correct = false;
        }
        else
        {
            correct = true;
            int ranPos = Random.Range(0, taskImages.Length);
            taskImages[ranPos].GetComponent<Image>().sprite = shapes[shape];
        }

    }
    /// <summary>
    /// Emoji sprites come in pairs (0,1), (2,3) and (4,5). The grid is filled entirely with
    /// emojies[emj], and a yes answer swaps one tile for the pair partner, so the question at index
    /// emj asks about the partner's sprite. Example: emj 3 fills the grid with sprite 3 and may
    /// place sprite 2.
    /// </summary>
    void GameEmoji(int emj)     //грусть - 0, радость - 1
    {
        if(MainManager.Instance.lang == 0)
        {
            switch (emj)
            {
                case 0:
                    task1.text = "Кто-то грустит?";
                    task2.text = "Кто-то грустит?";
                    break;

                case 1:
                    task1.text = "Кто-то улыбается?";
                    task2.text = "Кто-то улыбается?";
                    break;

                case 2:
                    task1.text = "Тут есть девочка?";
                    task2.text = "Тут есть девочка?";
                    break;

                case 3:
                    task1.text = "Тут есть мальчик?";
                    task2.text = "Тут есть мальчик?";
                    break;

                case 4:
                    task1.text = "Кто-то с закрытыми глазами?";
                    task2.text = "Кто-то с закрытыми глазами?";
                    break;

                case 5:
                    task1.text = "Кто-то с открытыми глазами?";
                    task2.text = "Кто-то с открытыми глазами?";
                    break;
            }
        }
        else
        {
            switch (emj)
            {
                case 0:
                    task1.text = "Is anyone sad?";
                    task2.text = "Is anyone sad?";
                    break;

                case 1:
                    task1.text = "Is anyone happy?";
                    task2.text = "Is anyone happy?";
                    break;

                case 2:
                    task1.text = "Is there any girl?";
                    task2.text = "Is there any girl?";
                    break;

                case 3:
                    task1.text = "Is there any boy?";
                    task2.text = "Is there any boy?";
                    break;

                case 4:
                    task1.text = "Are any eyes close?";
                    task2.text = "Are any eyes close?";
                    break;

                case 5:
                    task1.text = "Are any eyes open?";
                    task2.text = "Are any eyes open?";
                    break;


            }
        }
            
        panel2.SetActive(true);

        int r = Random.Range(0, 5);


        for (int i = 0; i < taskImages2.Length; i++)
        {
            taskImages2[i].GetComponent<Image>().sprite = emojies[emj];
            taskImages2[i].transform.Rotate(0f, 0f, 90 * Random.Range(1, 5));
        }
        if (r <= 1)
        {
            correct = false;
        }
        else
        {
            correct = true;
            int ranPos = Random.Range(0, taskImages2.Length);
            // An odd index pairs with the one below and an even index with the one above: 5 gives
            // 4, and 4 gives 5.
            if (emj % 2 != 0)
            {
                taskImages2[ranPos].GetComponent<Image>().sprite = emojies[emj - 1];
            }
            else
            {
                taskImages2[ranPos].GetComponent<Image>().sprite = emojies[emj + 1];
            }

        }

    }



    /// <summary>
    /// Has no trap question: correct is always true, so whoever presses first gains the point.
    /// </summary>
    void GameJustClick()
    {
        task1.text = string.Empty;
        task2.text = string.Empty;
        if (MainManager.Instance.lang == 0)
        {
            panText1.text = "КЛИКАЙ!";
            panText2.text = "КЛИКАЙ!";

        }
        else
        {
            panText1.text = "CLICK!";
            panText2.text = "CLICK!";        
        }
        
        panel3.SetActive(true);
        correct = true;
    }


    /// <summary>
    /// Shows a + b with a and b from 1 to 49. For a no answer, the shown result moves off the true
    /// sum, either up by 1 to 4 or by the negative, nonzero offset from Random.Range(-1, -5), so a
    /// wrong equation never shows the real sum. Example: 12 + 30 = 42 is correct, while 12 + 30 =
    /// 45 is not.
    /// </summary>
    void GameMath()
    {
        if (MainManager.Instance.lang == 0)
        {
            task1.text = "Все верно?";
            task2.text = "Все верно?";

        }
        else
        {
            task1.text = "Is it correct?";
            task2.text = "Is it correct?";
        }

        panel3.SetActive(true);
        int r = Random.Range(0, 5);
        int r2 = Random.Range(0, 2);  //выбор вычислить + или -
        int a = Random.Range(1, 50);
        int b = Random.Range(1, 50);
        int sum = a + b;
        if (r <= 1)
        {
            correct = false;
            if (r2 == 0)
            {
                sum += Random.Range(1, 5);
            }
            else
            {
                sum += Random.Range(-1, -5);
            }
        }
        else
        {
            correct = true;
        }
        panText1.text = a.ToString() + " + " + b.ToString() + " = " + sum.ToString();

        panText2.text = a.ToString() + " + " + b.ToString() + " = " + sum.ToString();
    }


    /// <summary>
    /// The question names count red lights, from 5 to 9. For a no answer the grid shows count plus
    /// 1 or 2, or plus a negative, nonzero offset, so the lit number never matches. Example: the
    /// question says 7, r is 0 and 2 is added, so 9 tiles light up.
    /// </summary>
    void GameCount()
    {

        panel2.SetActive(true);
        int t = Random.Range(0, 5);
        int r = Random.Range(0, 2);
        int count = Random.Range(5, 10);
        if (MainManager.Instance.lang == 0)
        {
            task1.text = "Здесь " + count + " красных огней?";
            task2.text = "Здесь " + count + " красных огней?";

        }
        else
        {
            task1.text = "Is there " + count + " red lights?";
            task2.text = "Is there " + count + " red lights?";
        }

        if (t <= 1)
        {
            correct = false;
            if(r == 0)
            {
                count += Random.Range(1, 3);
            }
            else
            {
                count += Random.Range(-1, -3);
            }
        }
        else
        {
            correct = true;
        }

        // Chosen tiles get emojies[7] and the rest emojies[6].
        int[] pos = new int[count];

        for (int i = 0; i < pos.Length; i++)
        {
            pos[i] = Random.Range(0, taskImages2.Length);
        }
        int k = 0;
        // If pos[i] equals any earlier entry, it is redrawn and i-- checks the same slot again, so
        // all positions end up distinct. This can finish only while count is at most
        // taskImages2.Length.
        for (int i = 1; i < pos.Length; i++)
        {
            for (int j = 0; j < i; j++)
            {
                if (pos[i] == pos[j])
                {
                    k++;
                }
            }
            if (k > 0)
            {
                k = 0;
                pos[i] = Random.Range(0, taskImages2.Length);
                i--;
            }
        }

        for (int i = 0; i < taskImages2.Length; i++)
        {
            taskImages2[i].GetComponent<Image>().sprite = emojies[6];
        }
        for (int i = 0; i < pos.Length; i++)
        {
            taskImages2[pos[i]].GetComponent<Image>().sprite = emojies[7];
        }
    }


    /// <summary>
    /// Picks three distinct animal indices from 0 to 5 and shows them twice, in slots 0 to 2 and 3
    /// to 5 of taskImages3. Two signs then compare the index values; since the indices differ, no
    /// equal case arises. For a no answer exactly one sign is flipped: r2 0 flips the first and r2
    /// 1 the second. Example: indices 4, 1, 3 read '&gt; &lt;' when correct, and r2 0 shows '&lt;
    /// &lt;'.
    /// </summary>
    void GameMoreLess()
    {
        panel4.SetActive(true);
        int r = Random.Range(0, 5);
        if (MainManager.Instance.lang == 0)
        {
            task1.text = "Все верно?";
            task2.text = "Все верно?";

        }
        else
        {
            task1.text = "Is it correct?";
            task2.text = "Is it correct?";
        }
        int[] anNum = new int[3];
        for (int i = 0; i < anNum.Length; i++)
        {
            anNum[i] = Random.Range(0, 6);
        }
        int k = 0;
        for (int i = 1; i < anNum.Length; i++)
        {
            for (int j = 0; j < i; j++)
            {
                if (anNum[i] == anNum[j])
                {
                    k++;
                }
            }
            if (k > 0)
            {
                k = 0;
                anNum[i] = Random.Range(0, 6);
                i--;
            }
        }

        for (int i = 0; i < anNum.Length; i++)
        {
            taskImages3[i].GetComponent<Image>().sprite = animals[anNum[i]];
            taskImages3[i + 3].GetComponent<Image>().sprite = animals[anNum[i]];

        }
        panText11.text = "       ";
        panText11.text = "       ";
        string s1 = string.Empty;
        string s2 = string.Empty;
        if (r <= 1)
        {
            correct = false;
            int r2 = Random.Range(0, 2);
            if (r2 == 0)
            {
                if (anNum[0] > anNum[1])
                {
                    s1 = "<";
                }
                else
                {
                    s1 = ">";
                }
                if (anNum[1] > anNum[2])
                {
                    s2 = ">";
                }
                else
                {
                    s2 = "<";
                }
            }
            else
            {
                if (anNum[0] > anNum[1])
                {
                    s1 = ">";
                }
                else
                {
                    s1 = "<";
                }
                if (anNum[1] > anNum[2])
                {
                    s2 = "<";
                }
                else
                {
                    s2 = ">";
                }
            }
            panText11.text = s1 + "       " + s2;
            panText22.text = s1 + "       " + s2;
        }
        else
        {
            correct = true;
            if (anNum[0] > anNum[1])
            {
                s1 = ">";
            }
            else
            {
                s1 = "<";
            }
            if (anNum[1] > anNum[2])
            {
                s2 = ">";
            }
            else
            {
                s2 = "<";
            }
            panText11.text = s1 + "       " + s2;
            panText22.text = s1 + "       " + s2;

        }

    }


    /// <summary>
    /// Places two orderings of five weather sprites side by side and draws a connector from each
    /// left icon to its match on the right. The holder tempObj hangs under buts[1], so AllClear can
    /// find it by name and destroy it with all its lines.
    /// </summary>
    void GameMatch()
    {

        panel5.SetActive(true);
        GameObject temp = new GameObject();
        temp.name = "tempObj";
        temp.transform.SetParent(buts[1].transform);
        int r = Random.Range(0, 5);

        if (MainManager.Instance.lang == 0)
        {
            task1.text = "Все совпадает?";
            task2.text = "Все совпадает?";

        }
        else
        {
            task1.text = "Does it match?";
            task2.text = "Does it match?";
        }


        //сначала рандомно заполняем массивы 

        int[] anNum1 = new int[5];
        for (int i = 0; i < anNum1.Length; i++)
        {
            anNum1[i] = Random.Range(0, 5);
        }
        int k = 0;
        // Five distinct values drawn from 0 to 4 leave each array as a permutation of all five
        // weather sprites.
        for (int i = 1; i < anNum1.Length; i++)
        {
            for (int j = 0; j < i; j++)
            {
                if (anNum1[i] == anNum1[j])
                {
                    k++;
                }
            }
            if (k > 0)
            {
                k = 0;
                anNum1[i] = Random.Range(0, 5);
                i--;
            }
        }
        int[] anNum2 = new int[5];
        for (int i = 0; i < anNum2.Length; i++)
        {
            anNum2[i] = Random.Range(0, 5);
        }
        k = 0;
        for (int i = 1; i < anNum2.Length; i++)
        {
            for (int j = 0; j < i; j++)
            {
                if (anNum2[i] == anNum2[j])
                {
                    k++;
                }
            }
            if (k > 0)
            {
                k = 0;
                anNum2[i] = Random.Range(0, 5);
                i--;
            }
        }


        //далее раскладываем позиции по местам. значения из первого массива влево, из второго - вправо.
        for (int i = 0; i < 5; i++)
        {
            // Left column is taskImages4 slots 0 to 4, right column slots 5 to 9.
            taskImages4[i].GetComponent<Image>().sprite = weather[anNum1[i]];
            taskImages4[i + 5].GetComponent<Image>().sprite = weather[anNum2[i]];
        }




        for (int i = 0; i < 5; i++)
        {
            for (int j = 0; j < 5; j++)
            {
                if (anNum1[i] == anNum2[j])
                {
                    
                    // j - i + 4 maps the row offset from the range -4 to 4 onto a lines index from
                    // 0 to 8. Example: left row 1 matching right row 3 uses lines[6]. Each line
                    // starts at the left icon, takes colors[i] and is drawn at double scale.
                    GameObject line = Instantiate(lines[j - i + 4], taskImages4[i].transform.position, Quaternion.identity, temp.transform);
                    line.GetComponent<Image>().color = colors[i];
                    line.transform.localScale *= 2;
                }
            }
        }




    }



    /// <summary>
    /// Shows a color name in a tinted font. For yes, the tint is the named color; for no, r3 is
    /// redrawn until it differs from r2, so word and tint never agree. colWord shares its indices
    /// with colors.
    /// </summary>
    void GameColorWord()
    {

        

        string[] colWord = new string[7];

        if (MainManager.Instance.lang == 0)
        {
            task1.text = "Цвет и название совпадают?";
            task2.text = "Цвет и название совпадают?";
            colWord[0] = "КРАСНЫЙ";
            colWord[1] = "ЗЕЛЕНЫЙ";
            colWord[2] = "СИНИЙ";
            colWord[3] = "ЖЕЛТЫЙ";
            colWord[4] = "РОЗОВЫЙ";
            colWord[5] = "ФИОЛЕТОВЫЙ";
            colWord[6] = "ОРАНЖЕВЫЙ";
        }
        else
        {
            task1.text = "Does it match?";
            task2.text = "Does it match?";
            colWord[0] = "RED";
            colWord[1] = "GREEN";
            colWord[2] = "BLUE";
            colWord[3] = "YELLOW";
            colWord[4] = "PINK";
            colWord[5] = "PURPLE";
            colWord[6] = "ORANGE";
        }

            
        panel3.SetActive(true);

        int r1 = Random.Range(0, 5);
        int r2 = Random.Range(0, 7);

        
        if (r1 <= 1)
        {
            correct = false;
            int r3 = Random.Range(0, 7);
            if(r2 == r3)
            {
                for(int i = 0; i < 1; i++)
                {
                    r3 = Random.Range(0, 7);
                    if(r2 == r3)
                    {
                        i--;
                    }
                }
            }
            panText1.text = colWord[r2];
            panText2.text = colWord[r2];
            panText1.color = colors[r3];
            panText2.color = colors[r3];
        }
        else
        {
            correct = true;
            panText1.text = colWord[r2];
            panText2.text = colWord[r2];
            panText1.color = colors[r2];
            panText2.color = colors[r2];
        }

    }



    /// <summary>
    /// Names color r2 and flashes pan6Blink once. For a no answer the flash uses a different color
    /// r3, chosen the same way as in GameColorWord.
    /// </summary>
    void GameColorBlink() {

        panel6.SetActive(true);
        string[] colWord = new string[7];

        int r1 = Random.Range(0, 5);
        int r2 = Random.Range(0, 7);
        if (MainManager.Instance.lang == 0)
        {
            colWord[0] = "КРАСНЫЙ";
            colWord[1] = "ЗЕЛЕНЫЙ";
            colWord[2] = "СИНИЙ";
            colWord[3] = "ЖЕЛТЫЙ";
            colWord[4] = "РОЗОВЫЙ";
            colWord[5] = "ФИОЛЕТОВЫЙ";
            colWord[6] = "ОРАНЖЕВЫЙ";

            task1.text = "Кликай если мигнет " + colWord[r2];
            task2.text = "Кликай если мигнет " + colWord[r2];
        }
        else
        {
            colWord[0] = "RED";
            colWord[1] = "GREEN";
            colWord[2] = "BLUE";
            colWord[3] = "YELLOW";
            colWord[4] = "PINK";
            colWord[5] = "PURPLE";
            colWord[6] = "ORANGE";

            task1.text = "Click if it blinks " + colWord[r2];
            task2.text = "Click if it blinks " + colWord[r2];
        }
        

        if (r1 <= 1)
        {
            correct = false;
            int r3 = Random.Range(0, 7);
            if (r2 == r3)
            {
                for (int i = 0; i < 1; i++)
                {
                    r3 = Random.Range(0, 7);
                    if (r2 == r3)
                    {
                        i--;
                    }
                }
            }
            StartCoroutine(ColorBlink(r3));
        }
        else
        {
            correct = true;
            StartCoroutine(ColorBlink(r2));


        }

    }

    /// <summary>
    /// The tint is applied before the wait; the panel then shows for 0.2 s after a random 2 to 4
    /// second delay. Both waits use scaled time, so pausing also delays the flash.
    /// </summary>
    IEnumerator ColorBlink(int colorNum)
    {

        pan6Blink.GetComponent<Image>().color = colors[colorNum];
        yield return new WaitForSeconds(Random.Range(2f, 4f));
        pan6Blink.SetActive(true);
        yield return new WaitForSeconds(0.2f);
        pan6Blink.SetActive(false);
    }

    /// <summary>
    /// Builds the string 0123456789. For a no answer, two distinct positions r2 and r3 from 1 to 8
    /// trade digits, while the ends 0 and 9 never move. Example: r2 3 and r3 6 give 0126453789.
    /// </summary>
    void GameNumbersOrder()
    {
        panel3.SetActive(true);

        string[] numWord = new string[10];
        numWord[0] = "0";
        numWord[1] = "1";
        numWord[2] = "2";
        numWord[3] = "3";
        numWord[4] = "4";
        numWord[5] = "5";
        numWord[6] = "6";
        numWord[7] = "7";
        numWord[8] = "8";
        numWord[9] = "9";
                

        int r1 = Random.Range(0, 5);

        if (MainManager.Instance.lang == 0)
        {
            task1.text = "Верный порядок?";
            task2.text = "Верный порядок?";
        }
        else
        {
            task1.text = "Right order?";
            task2.text = "Right order?";
        }
        panText1.text = "0";
        panText2.text = "0";
        if (r1 <= 1)
        {
            correct = false;
            int r2 = Random.Range(1, 9);
            int r3 = Random.Range(1, 9);

            if(r2 == r3)
            {
                for(int i = 0; i < 1; i++)
                {
                    r3 = Random.Range(1, 9);
                    if(r2 == r3)
                    {
                        i--;
                    }
                }
            }
            
           
            for(int i = 1; i < 9; i++)
            {
                if (i == r2)
                {
                    panText1.text = panText1.text + r3.ToString();
                    panText2.text = panText2.text + r3.ToString();

                }
                else if (i == r3)
                {
                   
                    panText1.text = panText1.text + r2.ToString();
                    panText2.text = panText2.text + r2.ToString();
                }
                else
                {
                    panText1.text = panText1.text + i.ToString();
                    panText2.text = panText2.text + i.ToString();
                }
            }

        }
        else
        {
            correct = true;
            for (int i = 1; i < 9; i++)
            {
                panText1.text = panText1.text + i.ToString();
                panText2.text = panText2.text + i.ToString();
            }
        }
        panText1.text = panText1.text + "9";
        panText2.text = panText2.text + "9";
    }

    /// <summary>
    /// Asks whether three numbers shown one after another add up to the stated total. f, s and t
    /// come from 1 to 5. s is raised when it equals f, and t when it equals s, so neighbours differ
    /// and each change of the shared text is visible; f and t may still match, and s can reach 6.
    /// Example: f 3, s 3 and t 4 become 3, 4, 5 with total 12.
    /// </summary>
    void GameSumm()
    {
        panel3.SetActive(true);
        panText1.text = string.Empty;
        panText2.text = string.Empty;
        int r1 = Random.Range(0, 5);
        int r2 = Random.Range(0, 2);
        int delta = 0;

        //рандомное значение цифр для сложения
        int f = Random.Range(1, 6);
        int s = Random.Range(1, 6);
        int t = Random.Range(1, 6);
        if (s == f)
        {
            s += 1;
        }
        if (t == s)
        {
            t += 1;
        }

        if (r1 <= 1)
        {
            correct = false;

            // A wrong total is off by +1 or +2, or by a negative, nonzero offset.
            if (r2 == 0)
            {
                delta += Random.Range(1, 3);
            }
            else
            {
                delta += Random.Range(-1, -3);
            }
            if(MainManager.Instance.lang == 0)
            {
                task1.text = "Сумма чисел равна " + (f + s + t + delta).ToString() + "?";
                task2.text = "Сумма чисел равна " + (f + s + t + delta).ToString() + "?";
            }
            else
            {
                task1.text = "The sum of numbers is " + (f + s + t + delta).ToString() + ", right?";
                task2.text = "The sum of numbers is " + (f + s + t + delta).ToString() + ", right?";
            }
            

            // The handle is stored so AllClear can stop the sequence if the round ends before it
            // finishes.
            summ = StartCoroutine(Summ(f, s, t));
        }
        else
        {
            correct = true;
            summ = StartCoroutine(Summ(f, s, t));
            if (MainManager.Instance.lang == 0)
            {
                task1.text = "Сумма чисел равна " + (f + s + t).ToString() + "?";
                task2.text = "Сумма чисел равна " + (f + s + t).ToString() + "?";
            }
            else
            {
                task1.text = "The sum of numbers is " + (f + s + t).ToString() + ", right?";
                task2.text = "The sum of numbers is " + (f + s + t).ToString() + ", right?";
            }
            

        }
        
    }

    /// <summary>
    /// After 1 s, each number stays up for 0.7 s, then the text clears, taking 3.1 s of scaled time
    /// in all.
    /// </summary>
    IEnumerator Summ(int a, int b, int c)
    {
        yield return new WaitForSeconds(1);
        panText1.text = a.ToString();
        panText2.text = a.ToString();
        yield return new WaitForSeconds(0.7f);
        panText1.text = b.ToString();
        panText2.text = b.ToString();
        yield return new WaitForSeconds(0.7f);
        panText1.text = c.ToString();
        panText2.text = c.ToString();
        yield return new WaitForSeconds(0.7f);
        panText1.text = string.Empty;
        panText2.text = string.Empty;
    }

    /// <summary>
    /// Draws six numbers from 9 to 48 and shows each as 2n (even, 18 to 96) or 2n + 1 (odd, 19 to
    /// 97), each followed by a space. r2 chooses the even or the odd question, and for a no answer
    /// the number at position r3 gets the other parity. Example: n 20 shows as 40 in the even
    /// question or 41 in the odd one.
    /// </summary>
    void GameEvenOdd()
        {
        panel3.SetActive(true);
        panText1.text = string.Empty;
        panText2.text = string.Empty;

        int r1 = Random.Range(0, 5);
        int r2 = Random.Range(0, 2);

        int r3 = Random.Range(0, 6);
        

        int[] numbers = new int[6];
        for (int i = 0; i < 6; i++)
        {
            numbers[i] = Random.Range(9, 49);
        }
        

        if(r2 == 0)
        {
            if(MainManager.Instance.lang == 0)
            {
                task1.text = "Все цифры четные?";
                task2.text = "Все цифры четные?";
            }
            else
            {
                task1.text = "Is every numeber even?";
                task2.text = "Is every numeber even?";
            }
            
            if (r1 <= 1)
            {
                correct = false;

                for (int i = 0; i < 6; i++)
                {
                    if(r3 == i)
                    {
                        panText1.text = panText1.text + (numbers[i] * 2 + 1).ToString() + " ";
                        panText2.text = panText2.text + (numbers[i] * 2 + 1).ToString() + " ";
                    }
                    else
                    {
                        panText1.text = panText1.text + (numbers[i] * 2).ToString() + " ";
                        panText2.text = panText2.text + (numbers[i] * 2).ToString() + " ";
                    }
                
                    
                }

            }
            else
            {
                correct = true;
                for (int i = 0; i < 6; i++)
                {
                    panText1.text = panText1.text + (numbers[i] * 2).ToString() + " ";
                    panText2.text = panText2.text + (numbers[i] * 2).ToString() + " ";
                }
            }
        }
        else
        {
            if (MainManager.Instance.lang == 0)
            {
                task1.text = "Все цифры нечетные?";
                task2.text = "Все цифры нечетные?";
            }
            else
            {
                task1.text = "Is every numeber odd?";
                task2.text = "Is every numeber odd?";
            }
                        
            if (r1 <= 1)
            {
                correct = false;

                for (int i = 0; i < 6; i++)
                {
                    if (r3 == i)
                    {
                        panText1.text = panText1.text + (numbers[i] * 2).ToString() + " ";
                        panText2.text = panText2.text + (numbers[i] * 2).ToString() + " ";
                    }
                    else
                    {
                        panText1.text = panText1.text + (numbers[i] * 2 + 1).ToString() + " ";
                        panText2.text = panText2.text + (numbers[i] * 2 + 1).ToString() + " ";
                    }


                }

            }
            else
            {
                correct = true;
                for (int i = 0; i < 6; i++)
                {     
                    panText1.text = panText1.text + (numbers[i] * 2 + 1).ToString() + " ";
                    panText2.text = panText2.text + (numbers[i] * 2 + 1).ToString() + " ";
                }
            }
        }

    }
}
