/*
 * Keeps score on the player: touching a trigger tagged diem adds a point, and hitting a collider
 * tagged Finish ends the round. Ending the round pauses time, shows massagend and saves a new best
 * under HighScore; R then reloads the scene.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class tinhdiem : MonoBehaviour
{
    int point;
    public Text points;
    public Text highScoreText;
    bool gameIsOver;
    public GameObject massagend;

    void Start()
    {
        point = 0;
        points.text = "0";
        highScoreText.text = "";
        // A scene load does not reset Time.timeScale, so it is set back to 1 here.
        Time.timeScale = 1f;
        massagend.GetComponent<SpriteRenderer>().enabled = false;
    }
    private void Update()
    {
        if (gameIsOver && Input.GetKeyDown(KeyCode.R))
        {
            batdaulai();
            massagend.GetComponent<SpriteRenderer>().enabled = false;
            highScoreText.text = "";
        }
    }

    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.gameObject.tag == "diem")
        {
            point++;
            points.text = point.ToString();
            SoundCon.instance.Playsound("diem", 0.5f);
        }
    }

    void OnCollisionEnter2D(Collision2D other)
    {
        // The death sound plays on every collision, including ones not tagged Finish.
        SoundCon.instance.Playsound("chet", 0.5f);
        if (other.gameObject.tag == "Finish")
        {
            DungGame();
        }
    }

    void DungGame()
    {
        gameIsOver = true;
        Time.timeScale = 0;

            massagend.GetComponent<SpriteRenderer>().enabled = true;
            // The stored best defaults to 0; a score of 5 over a stored 3 saves 5 and shows High
            // Score: 5.
            int highScore = PlayerPrefs.GetInt("HighScore", 0);
            if (point > highScore)
            {
                PlayerPrefs.SetInt("HighScore", point);
                highScore = point;
            }
            highScoreText.text = "High Score: " + highScore.ToString();
    }
    public void batdaulai()
    {
        
        Time.timeScale = 1f;
        SceneManager.LoadScene(SceneManager.GetActiveScene().name);
    }
}
