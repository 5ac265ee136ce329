/*
 * Counts elapsed seconds as the score and keeps the highest score in PlayerPrefs under the key
 * Score.
 */
using UnityEngine;
using UnityEngine.UI;
public class Sxore : MonoBehaviour
{
    public float score;
    public float bestScore;
    public Text scoreTxt;
    public Text bestScoreTxt;
    
    void Start()
    {
        bestScore = PlayerPrefs.GetFloat("Score");
        bestScoreTxt.text = bestScore.ToString("Best score: 0");
    }

    void Update()
    {
        score += Time.deltaTime;
        // The format prints literal text followed by a rounded whole number, so 12.6 shows as
        // Score: 13.
        scoreTxt.text = score.ToString("Score: 0");

        if(score > bestScore)
        {
            bestScore = score;
            PlayerPrefs.SetFloat("Score", bestScore);
            bestScoreTxt.text = bestScore.ToString("Best score: 0");
        }
    }
}
