/*
 * Test panel drawn with IMGUI: name and score fields, buttons to post a score, fetch the list or
 * clear the text, and a text area showing the last response. Responses are also parsed as Scores
 * XML and each entry is logged.
 */
using System;
using System.Xml.Serialization;
using System.IO;
using UnityEngine;

public class ScoreTest : MonoBehaviour
{
    private string _highScores = string.Empty;

    private string _username = string.Empty;

    private string _userScore = string.Empty;
	
	public ScoreTest ()
	{
	}

    private void Start()
    {
        // Assignment replaces any other handler; HSController must have run Awake first, or
        // Instance is null here.
        HSController.Instance.OnResponse = new HSController.OnResponseDelegate(this.OnResponse);
    }

    private void Update()
    {
    }
	
	private void OnGUI ()
	{
		GUI.Label(new Rect(0,0,40,30),"Name");
        this._username = GUI.TextField(new Rect(40, 0, 60, 30), this._username);
        GUI.Label(new Rect(0, 30, 40, 30), "Score");
        this._userScore = GUI.TextField(new Rect(40, 30, 60, 30), this._userScore);
        if (GUI.Button(new Rect(100, 0, 100, 30), "Add Socre"))
        {
            int score;
            // Non-numeric score text such as abc sends nothing.
            if (int.TryParse(this._userScore, out score))
            {
                HSController.Instance.RequestAddScore(this._username, score);
            }
        }

        if (GUI.Button(new Rect(100, 30, 100, 30), "Get Socre"))
        {
            HSController.Instance.RequestGetScores();
        }

        if (GUI.Button(new Rect(200, 30, 100, 30), "Clear"))
        {
            this._highScores = string.Empty;
        }

        GUI.TextArea(new Rect(0, 60, 200, 500), this._highScores);
    }

    private void OnResponse(string responseMessage)
    {
        this._highScores = responseMessage;
        XmlSerializer serializer = new XmlSerializer(typeof(Scores));
        // Response must be XML with a scores root and a datas array of data items, as Scores and
        // Data declare; surrounding whitespace is trimmed first.
        Scores scores = serializer.Deserialize(new StringReader(this._highScores.Trim())) as Scores;
		Debug.Log(scores.datas.Length);
		foreach(Data data in scores.datas){
			Debug.Log(data.name);
			Debug.Log(data.score);
		}
    }
}
