using System;
using System.IO;
using System.Threading;
using UnityEngine;
using Xunit;

public class HighScoreTests : GameTest, IDisposable
{
    readonly StringWriter _log = new StringWriter();
    readonly TextWriter _console = Console.Out;
    ScoreServer _server;

    public HighScoreTests()
    {
        Console.SetOut(_log);
    }

    public void Dispose()
    {
        Console.SetOut(_console);
        _server?.Stop();
    }

    // The score screen: HSController pointed at a score server with that secret, and ScoreTest.
    HSController Screen(string secret)
    {
        _server = new ScoreServer(secret);
        _server.Start(0);
        var go = new GameObject("HSController");
        HSController controller = go.AddComponent<HSController>();
        controller.host = _server.Host;
        go.AddComponent<ScoreTest>();
        return controller;
    }

    // Plays frames, with short sleeps for the HTTP answers, until the log shows the text; asking
    // for the list again now and then when ask is set.
    void PlayUntilLogged(string text, bool ask = false)
    {
        for (int i = 0; i < 500 && !_log.ToString().Contains(text); i++)
        {
            if (ask && i % 10 == 0)
                GUI.Click("Get Socre");
            Engine.Frame();
            Thread.Sleep(10);
        }
        Assert.Contains(text, _log.ToString());
    }

    static string Lines(params object[] lines) => string.Join(Environment.NewLine, lines) + Environment.NewLine;

    [Fact]
    public void Job19_HighScores()
    {
        HSController controller = Screen("mySecretKey");
        Engine.Frame();
        controller.RequestAddScore("ann", 120);
        controller.RequestAddScore("Bo Kim", 300);
        PlayUntilLogged(Lines(2, "Bo Kim", 300, "ann", 120), true);
        Assert.DoesNotContain("Error", _log.ToString());
    }

    [Fact]
    public void A_score_with_a_bad_hash_is_refused()
    {
        HSController controller = Screen("anotherSecret");
        Engine.Frame();
        controller.RequestAddScore("ann", 120);
        PlayUntilLogged("There was an error posting the high score: 403");
        _log.GetStringBuilder().Clear();
        PlayUntilLogged(Lines(0), true);
        Assert.StartsWith(Lines(0), _log.ToString());
    }
}
