/*
 * Holds the last awakened instance as a static singleton. Start builds both URLs from host and
 * requests the score list at once. Adding a score sends name, score and an MD5 hash as query
 * parameters through a GET request in a coroutine. Fetching reads the display page and passes its
 * text to OnResponse, while errors are only printed.
 */
using System.Collections;
using UnityEngine;

public class HSController : MonoBehaviour
{
    private static HSController _instance;

    private string addScoreURL;

    private string highscoreURL;

    public HSController.OnResponseDelegate OnResponse;

    private string secretKey = "mySecretKey"; // Edit this value and make sure it's the same as the one stored on the server

    public string host = "192.168.0.102";
	
	public HSController ()
	{
	}

    public static HSController Instance
    {
        get
        {
            return HSController._instance;
        }
        set
        {
            HSController._instance = value;
        }
    }

    private void Awake()
    {
        // Instance stays null until some controller has awakened; a later Awake replaces it.
        HSController._instance = this;
    }

    private void Start()
    {
        this.addScoreURL = "http://" + this.host + "/addscore.php?"; //be sure to add a ? to your url
        this.highscoreURL = "http://" + this.host + "/display.php";
        this.RequestGetScores();
    }

    public void RequestAddScore(string name, int score)
    {
        base.StartCoroutine(this.PostScores(name, string.Empty + score));
    }

    public void RequestGetScores()
    {
        base.StartCoroutine(this.GetScores());
    }

    private IEnumerator PostScores(string name, string score)
    {
        // Hashes name, then score text, then key, joined with no separator, so the receiving side
        // must rebuild the string in this same order.
        string hash = MD5Util.MD5(name + score + this.secretKey);

        // Only the name is URL-escaped; score is plain integer text from the int passed in.
        string post_url = this.addScoreURL + "name=" + WWW.EscapeURL(name) + "&score=" + score + "&hash=" + hash;
		Debug.Log(post_url);
        WWW hs_post = new WWW(post_url);
        yield return hs_post;
        if (hs_post.error != null)
        {
            print("There was an error posting the high score: " + hs_post.error);
        }
    }

    private IEnumerator GetScores()
    {
        WWW hs_get = new WWW(this.highscoreURL);
        yield return hs_get;
        if (hs_get.error != null)
        {
            print("There was an error getting the high score: " + hs_get.error);
        }
        else
        {
            // Only successful requests reach the callback; a response arriving while no handler is
            // set is dropped.
            if (this.OnResponse != null)
            {
                this.OnResponse(hs_get.text);
            }
        }
    }

    public delegate void OnResponseDelegate(string responseMessage);
}
