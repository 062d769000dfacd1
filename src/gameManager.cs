/*
 * Runs one play session of a tap game: each frame it advances a start countdown, mirrors
 * lowerScreenCollder.health onto three life icons, and turns touches on tagged ants into points.
 * The score lives in the static scoreValue, reset in Start; every kill reports it through
 * GoogleServiceCall and checks achievement windows, and the best score is kept in PlayerPrefs
 * under "LevelC". When health reads 0 outside bonus time, the gameover coroutine switches off the
 * objects enabled in Start, fills the game-over canvas and destroys every tagged enemy and ant.
 * Health is only read here, so lowerScreenCollder must set and lower it.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class gameManager : MonoBehaviour {


    /// <summary>
    /// Death prefabs indexed by ant kind: 0 for the 1-point tags, 1 for the 5-point tags and 2 for
    /// the 10-point tags, so the array needs at least three entries.
    /// </summary>
    public GameObject[] dieAnt;
    public GameObject dieBee;
    public GameObject dieMoscas;
    public GameObject gameoverCanvas;
    public Text gameoverScore;
    public Text gameoverHighScore;
    public GameObject life;
    public Text score;
    public GameObject life1;
    public GameObject life2;
    public GameObject life3;
    /// <summary>
    /// Current session score; being static it outlives scene reloads, so Start zeroes it, and only
    /// ant taps in Update raise it.
    /// </summary>
    public static int scoreValue;
    public GameObject antSpwan;
    public GameObject right_Left;
    public GameObject right_Left1;
    public GameObject right_Left1_cross;
    public GameObject right_Left1_cross1;
    public GameObject bottomToUp;
    private float Delaytimer = 0.6f;
    private float timer;
    private float healthTime;
    private float time;
    public static int spwanerbee;
    private string min;
    private string sec;
    private string healthMin;
    private int health;
    private bool isPaused;
    public GameObject pauseText;
    public GameObject adLoaidingText;
    public AudioClip anim;
    public AudioClip getLife;
    public AudioClip getScoreSound;
    public AudioClip gameoverSound;
    private AudioSource audioSource;
    private float speed;
    public GameObject countDOwn;
    /// <summary>
    /// Countdown state: values 0 to 3 pick the text shown, Awake sets 3 so the countdown block runs
    /// from the first frame, and countDownOff sets 4 to stop it.
    /// </summary>
    public static int countDownVal;
    private int count;
    /// <summary>
    /// Holds the colliders found under a touch; replaced on every touch that begins.
    /// </summary>
    private RaycastHit2D[] hits;
    /// <summary>
    /// Counts how many times gameover has started; only the first start shows the advert.
    /// </summary>
    private int gameoverCount;

    void Awake()
    {
        // vSyncCount must be 0 for targetFrameRate to take effect, so these two lines together cap
        // the game at 60 fps.
        Application.targetFrameRate = 60;
        QualitySettings.vSyncCount = 0;
        // 3 passes the countDownVal <= 3 test in Update, and the first frame then overwrites it
        // with the elapsed second, 0.
        countDownVal = 3;
    }

    // Use this for initialization
    void Start() {
        gameoverCount = 0;
        // Instantiate names the copy with a "(Clone)" suffix, which the next line replaces so the
        // object is named exactly GoogleAdd.
        GameObject go = Instantiate(Resources.Load<GameObject>("GoogleAdd"));
        go.name = "GoogleAdd";
        timer = Delaytimer;
        // Statics keep their value across scene loads, so the score is zeroed here for each new
        // session.
        scoreValue = 0;
        // All three life icons and the six moving-object holders start enabled; Update and
        // gameover switch them off later.
        life1.SetActive(true);
        life2.SetActive(true);
        life3.SetActive(true);
        gameoverCanvas.SetActive(false);
        antSpwan.SetActive(true);
        right_Left.SetActive(true);
        right_Left1.SetActive(true);
        right_Left1_cross.SetActive(true);
        right_Left1_cross1.SetActive(true);
        bottomToUp.SetActive(true);
        isPaused = false;
        count = 0;
        audioSource = GetComponent<AudioSource>();
    }

    /// <summary>
    /// Shows the pause text and turns off antSpwan; Update treats an active pauseText as paused,
    /// which freezes the countdown and ignores taps.
    /// </summary>
    public void paused()
    {
        pauseText.SetActive(true);
        antSpwan.SetActive(false);
    }



    /// <summary>
    /// Started on each frame the countdown reads 3; 0.2 seconds later it hides the countdown text
    /// and sets countDownVal to 4, which fails the &lt;= 3 test in Update and ends the countdown.
    /// </summary>
    IEnumerator countDownOff()
    {
        yield return new WaitForSeconds(0.2f);
        countDOwn.SetActive(false);
        gameManager.countDownVal = 4;
    }

    // Update is called once per frame
    void Update () {
        // While paused the countdown text is hidden every frame, and the block below is skipped
        // too, so time stops accumulating until the pause ends.
        if (pauseText.activeSelf)
        {
            countDOwn.SetActive(false);
        }

        // Derives the countdown from elapsed seconds: time is floored to whole seconds and parsed
        // back to an int. Example: at time 0.4 the value is 0 and "3" shows; at 1.7 it is 1 ("2");
        // at 2.9 it is 2 ("1"); at 3.1 it is 3 ("Start").
        if((countDownVal <= 3) && (!pauseText.activeSelf))
        {
            time += Time.deltaTime;
            sec = Mathf.Floor(time % 60).ToString("00");
            // Overwrites the state with the second count, so it stays within 0 to 3 until
            // countDownOff sets 4; the modulo 60 never comes into play because the block stops
            // about 3.2 seconds in.
            countDownVal = int.Parse(sec);
            switch (countDownVal)
            {
                case 0:
                    if (!countDOwn.activeSelf)
                    {
                        countDOwn.SetActive(true);
                    }
                    countDOwn.GetComponent<Text>().text = "3";
                    break;
                case 1:
                    if (!countDOwn.activeSelf)
                    {
                        countDOwn.SetActive(true);
                    }
                    countDOwn.GetComponent<Text>().text = "2";
                    break;
                case 2:
                    if (!countDOwn.activeSelf)
                    {
                        countDOwn.SetActive(true);
                    }
                    countDOwn.GetComponent<Text>().text = "1";
                    break;
                case 3:
                    if (!countDOwn.activeSelf)
                    {
                        countDOwn.SetActive(true);
                    }
                    countDOwn.GetComponent<Text>().text = "Start";
                    // A new countDownOff starts on each frame spent in this case; the first one to
                    // finish sets 4, and no more are started after that.
                    StartCoroutine(countDownOff());
                    break;
                default:
                    break;
            }
        }
       
      
        // Escape, which is also the Android back button, reloads scene 0 unless the game-over
        // canvas is showing.
        if (Input.GetKey(KeyCode.Escape))
        {
            if (!gameoverCanvas.activeSelf)
            {
                Application.LoadLevel(0);
            }
        }
        // Health is read fresh each frame from lowerScreenCollder, which sets it to 3 in its Start
        // and lowers it when an ant collides.
        health = lowerScreenCollder.health;
        // During antSpawner.bounsTime all life icons are hidden and health is not checked, so no
        // game over can start then.
        if (!antSpawner.bounsTime)
        {
            // Icons disappear in the order life1, life2, life3: 2 hides one, 1 hides two, 0 hides
            // all; any other value, including the starting 3, shows all three.
            if (health == 2)
            {
                life1.SetActive(false);
                life2.SetActive(true);
                life3.SetActive(true);
            }
            else if (health == 1)
            {
                life2.SetActive(false);
                life1.SetActive(false);
                life3.SetActive(true);
            }
            else if (health == 0)
            {
                life3.SetActive(false);
                life1.SetActive(false);
                life2.SetActive(false);
                // This branch runs on every frame while health stays 0, so gameover is started
                // again each frame; gameoverCount limits the advert to the first start.
                StartCoroutine(gameover());
            }
            else
            {
                life1.SetActive(true);
                life2.SetActive(true);
                life3.SetActive(true);
            }
        }
        else
        {
            life1.SetActive(false);
            life2.SetActive(false);
            life3.SetActive(false);
        }

        // The sound setting defaults to 1 (on) when the key is absent; it is re-read every frame,
        // so a change takes effect without a reload.
        if (PlayerPrefs.GetInt("Sound", 1) != 0)
        {
            GetComponent<AudioSource>().enabled = true;
        }
        else
        {
            GetComponent<AudioSource>().enabled = false;
        }

        if (Input.touchCount > 0)
        {
            for (int i = 0; i < Input.touchCount; i++)
            {
                // Only touches in their Began phase count, so a finger held on the screen does not
                // score again on later frames.
                if (Input.touches[i].phase == TouchPhase.Began)
                {
                    // A RaycastAll with a zero direction returns every collider overlapping the
                    // touched world point, so one tap hits all ants stacked there.
                    hits = Physics2D.RaycastAll(Camera.main.ScreenToWorldPoint(Input.GetTouch(i).position),
                        Vector2.zero);

                    // Taps are ignored while paused, though the raycast above still runs.
                    if (!pauseText.activeSelf)
                    {
                        for (int j = 0; j < hits.Length; j++)
                        {
                            if (hits[j].collider != null)
                            {
                                // Twelve ant tags are accepted: Ant1, Ant2 and Ant3, each bare or
                                // with the suffix Left, Right or B; any other collider under the
                                // touch is ignored.
                                if (hits[j].collider.gameObject.tag == "Ant1" || hits[j].collider.gameObject.tag == "Ant2"
                                    || hits[j].collider.gameObject.tag == "Ant3" || hits[j].collider.gameObject.tag == "Ant1Left" || hits[j].collider.gameObject.tag == "Ant2Left"
                                    || hits[j].collider.gameObject.tag == "Ant3Left" || hits[j].collider.gameObject.tag == "Ant1Right" || hits[j].collider.gameObject.tag == "Ant2Right"
                                    || hits[j].collider.gameObject.tag == "Ant3Right" || hits[j].collider.gameObject.tag == "Ant1B" || hits[j].collider.gameObject.tag == "Ant2B"
                                    || hits[j].collider.gameObject.tag == "Ant3B")
                                {
                                    // The ant is deactivated rather than destroyed; its tag can
                                    // still be read, and the scoring checks below depend on that.
                                    hits[j].collider.gameObject.SetActive(false);
                                    speed = speed + 0.02f;
                                    audioSource.PlayOneShot(anim, 1);
                                    #region//ant
                                    // Ant1 tags add 1 point, Ant2 tags 5 and Ant3 tags 10; each
                                    // branch then reports the new total, checks achievements,
                                    // refreshes the score text and spawns the matching dieAnt
                                    // prefab.
                                    if (hits[j].collider.gameObject.tag == "Ant1Left")
                                    {
                                        gameManager.scoreValue = gameManager.scoreValue + 1;
                                        ReportsAllProgress(gameManager.scoreValue);
                                        CheckAchievement(gameManager.scoreValue);
                                        score.text = gameManager.scoreValue.ToString();

                                        // A depth of 100 in ScreenToWorldPoint places the death
                                        // effect 100 units in front of the camera at the touch;
                                        // Left ants' effects are turned 90 degrees, Right ants'
                                        // -90, B ants' 180, and bare tags use this object's
                                        // rotation.
                                        Instantiate(dieAnt[0], Camera.main.ScreenToWorldPoint(new Vector3(Input.GetTouch(i).position.x, Input.GetTouch(i).position.y, 100)), Quaternion.Euler(new Vector3(0, 0, 90)));

                                    }
                                    if (hits[j].collider.gameObject.tag == "Ant2Left")
                                    {
                                        gameManager.scoreValue = gameManager.scoreValue + 5;
                                        ReportsAllProgress(gameManager.scoreValue);
                                        CheckAchievement(gameManager.scoreValue);
                                        score.text = gameManager.scoreValue.ToString();
                                        Instantiate(dieAnt[1], Camera.main.ScreenToWorldPoint(new Vector3(Input.GetTouch(i).position.x, Input.GetTouch(i).position.y, 100)), Quaternion.Euler(new Vector3(0, 0, 90)));

                                    }
                                    if (hits[j].collider.gameObject.tag == "Ant3Left")
                                    {
                                        gameManager.scoreValue = gameManager.scoreValue + 10;
                                        ReportsAllProgress(gameManager.scoreValue);
                                        CheckAchievement(gameManager.scoreValue);
                                        score.text = gameManager.scoreValue.ToString();
                                        Instantiate(dieAnt[2], Camera.main.ScreenToWorldPoint(new Vector3(Input.GetTouch(i).position.x, Input.GetTouch(i).position.y, 100)), Quaternion.Euler(new Vector3(0, 0, 90)));

                                    }
                                    if (hits[j].collider.gameObject.tag == "Ant1Right")
                                    {
                                        gameManager.scoreValue = gameManager.scoreValue + 1;
                                        ReportsAllProgress(gameManager.scoreValue);
                                        CheckAchievement(gameManager.scoreValue);
                                        score.text = gameManager.scoreValue.ToString();
                                        Instantiate(dieAnt[0], Camera.main.ScreenToWorldPoint(new Vector3(Input.GetTouch(i).position.x, Input.GetTouch(i).position.y, 100)), Quaternion.Euler(new Vector3(0, 0, -90)));
                                    }
                                    if (hits[j].collider.gameObject.tag == "Ant2Right")
                                    {
                                        gameManager.scoreValue = gameManager.scoreValue + 5;
                                        ReportsAllProgress(gameManager.scoreValue);
                                        CheckAchievement(gameManager.scoreValue);
                                        score.text = gameManager.scoreValue.ToString();
                                        Instantiate(dieAnt[1], Camera.main.ScreenToWorldPoint(new Vector3(Input.GetTouch(i).position.x, Input.GetTouch(i).position.y, 100)), Quaternion.Euler(new Vector3(0, 0, -90)));

                                    }
                                    if (hits[j].collider.gameObject.tag == "Ant3Right")
                                    {
                                        gameManager.scoreValue = gameManager.scoreValue + 10;
                                        ReportsAllProgress(gameManager.scoreValue);
                                        CheckAchievement(gameManager.scoreValue);
                                        score.text = gameManager.scoreValue.ToString();
                                        Instantiate(dieAnt[2], Camera.main.ScreenToWorldPoint(new Vector3(Input.GetTouch(i).position.x, Input.GetTouch(i).position.y, 100)), Quaternion.Euler(new Vector3(0, 0, -90)));

                                    }
                                    if (hits[j].collider.gameObject.tag == "Ant1")
                                    {
                                        gameManager.scoreValue = gameManager.scoreValue + 1;
                                        ReportsAllProgress(gameManager.scoreValue);
                                        CheckAchievement(gameManager.scoreValue);
                                        score.text = gameManager.scoreValue.ToString();
                                        Instantiate(dieAnt[0], Camera.main.ScreenToWorldPoint(new Vector3(Input.GetTouch(i).position.x, Input.GetTouch(i).position.y, 100)), transform.rotation);
                                    }
                                    if (hits[j].collider.gameObject.tag == "Ant2")
                                    {
                                        gameManager.scoreValue = gameManager.scoreValue + 5;
                                        ReportsAllProgress(gameManager.scoreValue);
                                        CheckAchievement(gameManager.scoreValue);
                                        score.text = gameManager.scoreValue.ToString();

                                        Instantiate(dieAnt[1], Camera.main.ScreenToWorldPoint(new Vector3(Input.GetTouch(i).position.x, Input.GetTouch(i).position.y, 100)), transform.rotation);
                                    }
                                    if (hits[j].collider.gameObject.tag == "Ant3")
                                    {
                                        gameManager.scoreValue = gameManager.scoreValue + 10;
                                        ReportsAllProgress(gameManager.scoreValue);
                                        CheckAchievement(gameManager.scoreValue);
                                        score.text = gameManager.scoreValue.ToString();
                                        Instantiate(dieAnt[2], Camera.main.ScreenToWorldPoint(new Vector3(Input.GetTouch(i).position.x, Input.GetTouch(i).position.y, 100)), transform.rotation);
                                    }
                                    if (hits[j].collider.gameObject.tag == "Ant1B")
                                    {
                                        gameManager.scoreValue = gameManager.scoreValue + 1;
                                        ReportsAllProgress(gameManager.scoreValue);
                                        CheckAchievement(gameManager.scoreValue);
                                        score.text = gameManager.scoreValue.ToString();
                                        Instantiate(dieAnt[0], Camera.main.ScreenToWorldPoint(new Vector3(Input.GetTouch(i).position.x, Input.GetTouch(i).position.y, 100)), Quaternion.Euler(new Vector3(0, 0, 180)));
                                    }
                                    if (hits[j].collider.gameObject.tag == "Ant2B")
                                    {
                                        gameManager.scoreValue = gameManager.scoreValue + 5;
                                        ReportsAllProgress(gameManager.scoreValue);
                                        CheckAchievement(gameManager.scoreValue);
                                        score.text = gameManager.scoreValue.ToString();

                                        Instantiate(dieAnt[1], Camera.main.ScreenToWorldPoint(new Vector3(Input.GetTouch(i).position.x, Input.GetTouch(i).position.y, 100)), Quaternion.Euler(new Vector3(0, 0, 180)));
                                    }
                                    if (hits[j].collider.gameObject.tag == "Ant3B")
                                    {
                                        gameManager.scoreValue = gameManager.scoreValue + 10;
                                        ReportsAllProgress(gameManager.scoreValue);
                                        CheckAchievement(gameManager.scoreValue);
                                        score.text = gameManager.scoreValue.ToString();

                                        Instantiate(dieAnt[2], Camera.main.ScreenToWorldPoint(new Vector3(Input.GetTouch(i).position.x, Input.GetTouch(i).position.y, 100)), Quaternion.Euler(new Vector3(0, 0, 180)));
                                    }
#endregion //ant
                                }
                            }

                        }
                    }

                }
            }
        }
        // The high score is raised as soon as the live score passes it, so the game-over screen
        // already reads the current value.
        if (PlayerPrefs.GetInt("LevelC", 0) < gameManager.scoreValue)
        {
            PlayerPrefs.SetInt("LevelC", gameManager.scoreValue);
        }
    }


    /// <summary>
    /// Called after every kill with the new total: it calls AutoSave, then PostToLeaderboard, on
    /// the shared GoogleServiceCall instance.
    /// </summary>
    void ReportsAllProgress(int level)
    {
        GoogleServiceCall.instance.AutoSave();
        GoogleServiceCall.instance.PostToLeaderboard(level);
    }

    private IEnumerator LevelClearRemainingTask(int level)
    {
        yield return new WaitForSeconds(.5f);
        //total game progress
        ReportsAllProgress(level);
        CheckAchievement(level);
    }

    /// <summary>
    /// A kill adds at most 10 points, so the kill that passes 500, 1000 and so on leaves the score
    /// less than 10 above it.
    /// </summary>
    private void CheckAchievement(int level)
    {
        Debug.Log("Current:" + level);
        // Example: at 496, an Ant3 tap gives 506, which lies within 500 to 509 and unlocks the
        // skilled achievement; a later kill that still stays below 510 calls the unlock again.
        if (level >= 500 && level < 510)
        {
            GoogleServiceCall.instance.UnlockAchievement(GPGSIds.achievement_skilled);
        }
        else if (level >= 1000 && level < 1010)
        {
            GoogleServiceCall.instance.UnlockAchievement(GPGSIds.achievement_proficient);
        }
        else if (level >= 1500 && level < 1510)
        {
            GoogleServiceCall.instance.UnlockAchievement(GPGSIds.achievement_advanced);
        }
        else if (level >= 2000 && level < 2010)
        {
            GoogleServiceCall.instance.UnlockAchievement(GPGSIds.achievement_expert);
        }
        else if (level >= 2500 && level < 2510)
        {
            GoogleServiceCall.instance.UnlockAchievement(GPGSIds.achievement_master);
        }
    }
    

    /// <summary>
    /// Waits 1.5 seconds after the first game over, then calls AdsCotroller.ShowAds and hides
    /// adLoaidingText.
    /// </summary>
    IEnumerator LoadAdd()
    {
        yield return new WaitForSeconds(1.5f);
        AdsCotroller.ShowAds();
        adLoaidingText.SetActive(false);
    }
    #region//gameover
    /// <summary>
    /// Everything before the yield runs in the frame the coroutine starts, and Update starts it on
    /// every frame at 0 health, so the canvas setup and the tag searches repeat each frame.
    /// </summary>
    IEnumerator gameover()
    {
        // Only the first start, where the count becomes 1, launches LoadAdd; later starts skip it.
        gameoverCount = gameoverCount + 1;
        if (gameoverCount == 1)
        {
            StartCoroutine(LoadAdd());
        }
        
        print("GameOVer");
        speed = 0;
        // The six objects enabled in Start are switched off here, so nothing they drive keeps
        // running after the game ends.
        antSpwan.SetActive(false);
        right_Left.SetActive(false);
        right_Left1.SetActive(false);
        right_Left1_cross.SetActive(false);
        right_Left1_cross1.SetActive(false);
        bottomToUp.SetActive(false);
        // The high score shown comes from PlayerPrefs, which Update has already raised to at least
        // this score.
        gameoverScore.text = scoreValue.ToString();
        gameoverHighScore.text = PlayerPrefs.GetInt("LevelC", 0).ToString();
        gameoverCanvas.SetActive(true);

        // Every object with an enemy tag or any of the twelve ant tags is destroyed;
        // FindGameObjectsWithTag returns only active objects, so ants already deactivated by taps
        // are not found.
        GameObject[] dieEnemy000 = GameObject.FindGameObjectsWithTag("enemy");
        foreach (GameObject del00 in dieEnemy000)
        {
            Destroy(del00);
        }
        GameObject[] dieEnemy00 = GameObject.FindGameObjectsWithTag("enemyL");
        foreach (GameObject del in dieEnemy00)
        {
            Destroy(del);
        }
        GameObject[] dieEnemy0 = GameObject.FindGameObjectsWithTag("enemyR");
        foreach (GameObject del0 in dieEnemy0)
        {
            Destroy(del0);
        }
        // Objects tagged dieAnt are collected now but destroyed only after the one-second wait, so
        // death effects present at game over stay visible briefly; effects spawned later are not
        // in this array.
        GameObject[] deadAnt = GameObject.FindGameObjectsWithTag("dieAnt");
        GameObject[] dieAnt0 = GameObject.FindGameObjectsWithTag("Ant1");
        foreach (GameObject del in dieAnt0)
        {
            Destroy(del);
        }
        GameObject[] dieAnt1 = GameObject.FindGameObjectsWithTag("Ant2");
        foreach (GameObject del in dieAnt1)
        {
            Destroy(del);
        }
        GameObject[] dieAnt2 = GameObject.FindGameObjectsWithTag("Ant3");
        foreach (GameObject del in dieAnt2)
        {
            Destroy(del);
        }
        GameObject[] dieAntL = GameObject.FindGameObjectsWithTag("Ant1Left");
        foreach (GameObject del in dieAntL)
        {
            Destroy(del);
        }
        GameObject[] dieAntL1 = GameObject.FindGameObjectsWithTag("Ant2Left");
        foreach (GameObject del in dieAntL1)
        {
            Destroy(del);
        }
        GameObject[] dieAntL2 = GameObject.FindGameObjectsWithTag("Ant3Left");
        foreach (GameObject del in dieAntL2)
        {
            Destroy(del);
        }
        GameObject[] dieAntR = GameObject.FindGameObjectsWithTag("Ant1Right");
        foreach (GameObject del in dieAntR)
        {
            Destroy(del);
        }
        GameObject[] dieAntR1 = GameObject.FindGameObjectsWithTag("Ant2Right");
        foreach (GameObject del in dieAntR1)
        {
            Destroy(del);
        }
        GameObject[] dieAntR2 = GameObject.FindGameObjectsWithTag("Ant3Right");
        foreach (GameObject del in dieAntR2)
        {
            Destroy(del);
        }

        GameObject[] dieAntB = GameObject.FindGameObjectsWithTag("Ant1B");
        foreach (GameObject del in dieAntB)
        {
            Destroy(del);
        }
        GameObject[] dieAntB1 = GameObject.FindGameObjectsWithTag("Ant2B");
        foreach (GameObject del in dieAntB1)
        {
            Destroy(del);
        }
        GameObject[] dieAntB2 = GameObject.FindGameObjectsWithTag("Ant3B");
        foreach (GameObject del in dieAntB2)
        {
            Destroy(del);
        }
        // After this wait the coroutine destroys only the dieAnt objects it collected before the
        // wait.
        yield return new WaitForSeconds(1);
        foreach (GameObject del in deadAnt)
        {
            Destroy(del);
        }
    }
    #endregion //gameOver
}
