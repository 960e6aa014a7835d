/*
 * Keeps the score and moves the start and result panels toward two target positions. While the
 * game is running and not finished, scoreCount rises by one each frame. Once Player sets isFinish,
 * the board slides to scoreBordVec[0] and the coin, score and total texts are shown. The static
 * StartGame flag outlives scene reloads, so Start restarts play on its own after Retry or
 * GameStart2. scoreBordVec needs two entries.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Score : MonoBehaviour
{
    [SerializeField]
    GameObject scoreBord;
    [SerializeField]
    GameObject start;
    [SerializeField]
    Vector3[] scoreBordVec;
    public bool isFinish;
    public bool isStart;

    [SerializeField]
    GameObject objectgenerater;
    
    /// <summary>
    /// Being static, this keeps its value across reloads of "Main", while instance fields reset.
    /// </summary>
    public static bool StartGame;

    public int coinCount;
    public int scoreCount;
    public int totalScore;

    [SerializeField]
    Text coinT;
    [SerializeField]
    Text scoreT;
    [SerializeField]
    Text totalT;
    // Start is called before the first frame update
    void Start()
    {
        if (StartGame)
        {
            GameStart();
        }
    }

    // Update is called once per frame
    void Update()
    {
        if (isFinish)
        {
            scoreBord.transform.position = Vector3.Lerp(scoreBord.transform.position, scoreBordVec[0], 0.1f);
            totalScore = coinCount + scoreCount;
            coinT.text = coinCount.ToString();
            scoreT.text = scoreCount.ToString();
            totalT.text = totalScore.ToString();
        }
        else
        {
            
            if (isStart)
            {
                // The score counts frames, not seconds, so its rate depends on frame rate.
                scoreCount += 1;
            }

            scoreBord.transform.position = Vector3.Lerp(scoreBord.transform.position, scoreBordVec[1], 0.1f);
        }

        if (!isStart)
        {
            // The start panel is on screen before play and slides away once play starts.
            start.transform.position = Vector3.Lerp(start.transform.position, scoreBordVec[0], 0.1f);
        }
        else
        {
            start.transform.position = Vector3.Lerp(start.transform.position, scoreBordVec[1], 0.1f);
        }
    }

    public void QuitGame()
    {
        Application.Quit();
    }

    public void Retry()
    {
        StartGame = true;
        SceneManager.LoadScene("Main");
    }

    public void Back()
    {
        StartGame = false;
        isFinish = false;
        isStart = false;
        SceneManager.LoadScene("Main");
    }

    public void GameStart()
    {
        // Turning on the generator runs its Start, which begins spawning.
        objectgenerater.SetActive(true);
        isStart = true;
        StartGame = true;
    }

    public void GameStart2()
    {
        SceneManager.LoadScene("Main");
        // LoadScene takes effect on the next frame, so the reloaded Score still sees true here.
        StartGame = true;
    }
}
