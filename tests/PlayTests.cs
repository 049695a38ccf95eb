/*
 * Drives the example's title, main and main_bu scenes through the Player harness. Each test loads
 * a scene, steps frames or seconds, taps named screen points, and then checks sprites, positions,
 * PlayerPrefs tallies and the logged lines. Digits reads a three-digit counter from the last
 * character of each place's sprite name. Choice picks an answer column from the quiz's answerQ and
 * alphabetQ, so taps follow whichever question appears.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

// One short test a job, through the example's scenes as the example joins them: load a scene,
// step frames, tap an object's screen point, then read the objects, PlayerPrefs and the lines.
public class PlayTests
{
    // The screen points that the README gives.
    private static readonly Dictionary<string, (float x, float y)> Points = new Dictionary<string, (float, float)>
    {
        ["but_play"] = (640, 216),
        ["A1_col"] = (352, 144),
        ["A2_col"] = (640, 144),
        ["A3_col"] = (928, 144),
        ["text_hit"] = (640, 540),
    };

    /// <summary>
    /// xUnit builds a new instance for every Fact, so this runs before each test. Both tallies
    /// start at zero unless a test sets its own values before loading.
    /// </summary>
    public PlayTests()
    {
        Scenes.Register();
        Environment.SetEnvironmentVariable("LANG", "en_US.UTF-8");
        // The play test turns multi-touch off partway through, and this line turns it back on for
        // the next test.
        Input.multiTouchEnabled = true;
        PlayerPrefs.SetInt("cNum", 0);
        PlayerPrefs.SetInt("wNum", 0);
    }

    private static void Load(string scene)
    {
        Player.Load(scene);
        // Tests read objects straight after Load, so one frame is stepped here first.
        Player.Frame();
    }

    /// <summary>
    /// A name missing from Points makes the dictionary indexer throw KeyNotFoundException.
    /// </summary>
    private static void Tap(string name) => Player.Tap(Points[name].x, Points[name].y);

    private static void Clear() => Player.Lines.Clear();

    /// <summary>
    /// The space before the text means a line must end with the whole phrase, such as "... sound
    /// clickSE".
    /// </summary>
    private static bool Said(string what) => Player.Lines.Exists(line => line.EndsWith(" " + what));

    private static int Count(string what) => Player.Lines.Count(line => line.EndsWith(" " + what));

    /// <summary>
    /// Gives null when the renderer has no sprite, but a name that Find cannot find throws.
    /// </summary>
    private static string Sprite(string name) => GameObject.Find(name).GetComponent<SpriteRenderer>().sprite?.name;

    /// <summary>
    /// For "cnum_" it reads cnum_100, cnum_10 and cnum_1 in that order, so sprites ending 0, 0 and
    /// 7 give "007".
    /// </summary>
    private static string Digits(string prefix) => string.Concat(new[] { "100", "10", "1" }.Select(place => Sprite(prefix + place).Last()));

    private static Vector3 At(string name) => GameObject.Find(name).transform.localPosition;

    private static scriptMain Quiz() => GameObject.Find("scriptMain").GetComponent<scriptMain>();

    /// <summary>
    /// It takes the first index whose answer matches the letter when right is true, or the first
    /// that differs when it is false, then adds one. With answers {2,0,1} and letter 0, right gives
    /// "A2_col" and wrong gives "A1_col". First throws if nothing fits.
    /// </summary>
    private static string Choice(int[] answers, int letter, bool right) =>
        "A" + (Enumerable.Range(0, 3).First(i => (answers[i] == letter) == right) + 1) + "_col";

    // Loads main and runs it until the first question is open for taps.
    private static scriptMain FirstQuestion()
    {
        Load("main");
        // Four seconds covers the swipe at one second and the three seconds more after which the
        // main test finds the question set.
        Player.Run(4f);
        return Quiz();
    }

    [Fact]
    public void TitleShowsTheSavedTalliesCappedAndTheLocalizedSprites()
    {
        PlayerPrefs.SetInt("cNum", 7);
        // The stored 1234 and the total of 1241 both show as 999.
        PlayerPrefs.SetInt("wNum", 1234);
        Load("title");
        Assert.Equal("007", Digits("cnum_"));
        Assert.Equal("999", Digits("wnum_"));
        Assert.Equal("999", Digits("tnum_"));
        Assert.Equal("locTitle", Sprite("title_title"));
        Assert.Equal("locKanban", Sprite("kanban_text_j"));
    }

    [Fact]
    public void PlayOpensMainOnceAfterThePushAndClear()
    {
        Load("title");
        Clear();
        Tap("but_play");
        Assert.True(Said("sound clickSE"));
        Assert.True(Said("but_play_ani: trigger push"));
        Player.Run(0.5f);
        // A second tap half a second later must not sound again, but it starts the clear.
        Tap("but_play");
        Assert.Equal(1, Count("sound clickSE"));
        Assert.True(Said("Root: trigger clear"));
        Assert.False(Said("scene main"));
        // The main scene is expected only after a further 0.28 seconds.
        Player.Run(0.28f);
        Assert.True(Said("scene main"));
        Assert.NotNull(GameObject.Find("scriptMain"));
        // A phone without multi-touch: the click is read at the mouse's point.
        Input.multiTouchEnabled = false;
        Load("title");
        Tap("but_play");
        // The lines were not cleared after the reload, so the first click is still counted here.
        Assert.Equal(2, Count("sound clickSE"));
    }

    [Fact]
    public void EscapeOnTheTitleQuits()
    {
        Load("title");
        Player.Press(KeyCode.Escape);
        Assert.True(Player.HasQuit);
        Assert.True(Said("quit"));
    }

    [Fact]
    public void MainStartsTheMusicTheStagesAndTheFirstQuestion()
    {
        Clear();
        Load("main");
        // Exactly one of BGM_1 to BGM_5 must play.
        Assert.Equal(1, Enumerable.Range(1, 5).Count(i => Said("sound BGM_" + i)));
        Assert.All(Enumerable.Range(1, 5), i => Assert.Equal(396, GameObject.Find("bgS" + i).transform.childCount));
        Assert.Equal(0f, At("bgS1").y);
        Assert.All(Enumerable.Range(2, 4), i => Assert.Equal(100f, At("bgS" + i).y));
        // The swipe must not come at 0.98 seconds and must come by 1.0.
        Player.Run(0.98f);
        Assert.False(Said("title_bg: trigger swipe"));
        Player.Run(0.02f);
        Assert.True(Said("title_bg: trigger swipe"));
        Player.Run(3f);
        scriptMain quiz = Quiz();
        // alphabetQ counts from 0, so a value of 2 gives "C".
        string letter = ((char)('A' + quiz.alphabetQ)).ToString();
        Assert.Equal(letter, Sprite("text_Question"));
        Assert.Contains(letter, new[] { Sprite("A_1"), Sprite("A_2"), Sprite("A_3") });
        Assert.True(Said("sound voice_" + letter));
    }

    [Fact]
    public void ARightAnswerCountsAndBringsTheNextStageAndQuestion()
    {
        PlayerPrefs.SetInt("cNum", 41);
        scriptMain quiz = FirstQuestion();
        Clear();
        Tap(Choice(quiz.answerQ, quiz.alphabetQ, true));
        // The saved tally rises from 41 to 42, while the c_ counter shows 001, the count for this
        // run.
        Assert.Equal(42, PlayerPrefs.GetInt("cNum"));
        Player.Run(0.5f);
        Assert.Equal("001", Digits("c_"));
        Player.Run(1.6f);
        // After a right answer, stage 2 moves to y 0 and stage 1 leaves to y 100.
        Assert.Equal(0f, At("bgS2").y);
        Assert.Equal(100f, At("bgS1").y);
        Assert.True(Said("text_Question: sprite " + (char)('A' + quiz.alphabetQ)));
    }

    [Fact]
    public void AWrongAnswerCountsShakesKeepsTheQuestionAndShutsTapsForASecond()
    {
        PlayerPrefs.SetInt("wNum", 5);
        scriptMain quiz = FirstQuestion();
        int letter = quiz.alphabetQ;
        string wrong = Choice(quiz.answerQ, letter, false);
        Clear();
        Tap(wrong);
        Assert.Equal(6, PlayerPrefs.GetInt("wNum"));
        Assert.True(Said(wrong + ": trigger shake"));
        // Taps stay shut until a full second after the wrong answer, so the tap at 0.95 seconds
        // shows nothing.
        Player.Run(0.95f);
        Tap("text_hit");
        Assert.False(Said("text_Question: trigger show"));
        Player.Run(0.05f);
        Tap("text_hit");
        Assert.True(Said("text_Question: trigger show"));
        Assert.Equal(letter, quiz.alphabetQ);
        // No sprite line means the question was not replaced.
        Assert.False(Player.Lines.Exists(line => line.Contains("text_Question: sprite")));
    }

    [Fact]
    public void ATapOnTheQuestionSaysItsLetterAgain()
    {
        // Before the first question is there, taps do nothing.
        Load("main");
        // These taps come before the question opens and must change no tally and play no voice.
        Tap("A1_col");
        Tap("text_hit");
        Assert.Equal(0, PlayerPrefs.GetInt("cNum"));
        Assert.DoesNotContain(Player.Lines, line => line.Contains("sound voice_"));
        Player.Run(4f);
        scriptMain quiz = Quiz();
        Clear();
        Tap("text_hit");
        Assert.True(Said("sound voice_" + (char)('A' + quiz.alphabetQ)));
        Assert.True(Said("text_Question: trigger show"));
    }

    [Fact]
    public void TheSceneryRacesAfterARightAnswerThenSlowsAndTheMountainsWrap()
    {
        scriptMain quiz = FirstQuestion();
        Tap(Choice(quiz.answerQ, quiz.alphabetQ, true));
        Player.Run(0.5f);
        float before = At("aniBGmountain").x;
        Player.Frame();
        // While racing, the expected step per frame is -40*4/60, about -2.667. After slowing it is
        // -40*0.5/60, about -0.333, checked to three decimals.
        Assert.Equal(-40f * 4f / 60f, At("aniBGmountain").x - before, 3);
        Player.Run(3f);
        before = At("aniBGmountain").x;
        Player.Frame();
        Assert.Equal(-40f * 0.5f / 60f, At("aniBGmountain").x - before, 3);
        // Placing the mountains just past -5799.9 makes the next frame wrap them to x 150.
        GameObject.Find("aniBGmountain").transform.localPosition = new Vector3(-5799.9f, 0f, 0f);
        Player.Frame();
        Assert.Equal(150f, At("aniBGmountain").x);
    }

    [Fact]
    public void EscapeInMainOpensTheTitleWithTheNewTallies()
    {
        scriptMain quiz = FirstQuestion();
        // A wrong answer followed by Escape should show wNum and the total as 1 on the title.
        Tap(Choice(quiz.answerQ, quiz.alphabetQ, false));
        Player.Press(KeyCode.Escape);
        Assert.True(Said("scene title"));
        Player.Frame();
        Assert.Equal("001", Digits("wnum_"));
        Assert.Equal("001", Digits("tnum_"));
    }

    [Fact]
    public void TheEarlierScriptRebuildsTheSceneryAndMovesTheSkyOnARightAnswer()
    {
        Load("main_bu");
        // In main_bu, taps before the question opens leave wNum at 0.
        Tap("A1_col");
        Tap("text_hit");
        Assert.Equal(0, PlayerPrefs.GetInt("wNum"));
        Player.Run(3f);
        scriptMain_bu quiz = GameObject.Find("scriptMain_bu").GetComponent<scriptMain_bu>();
        string[] roots = { "bg_M", "bg_Mb", "bg_cloud", "bg_cloudb" };
        // The old roots are kept so that each one can be checked as a new object with 99 children.
        GameObject[] before = roots.Select(GameObject.Find).ToArray();
        Assert.Equal(-60f, At("aniBGsky").y);
        Tap(Choice(quiz.answerQ, quiz.alphabetQ, true));
        Player.Run(2.1f);
        for (int i = 0; i < roots.Length; i++)
        {
            GameObject root = GameObject.Find(roots[i]);
            Assert.NotSame(before[i], root);
            Assert.Equal(99, root.transform.childCount);
        }
        // The sky rises by 50 for each right answer: -60, then -10, then 40.
        Assert.Equal(-10f, At("aniBGsky").y);
        // Stage 3 draws its own sprites too.
        Player.Run(1.5f);
        Tap(Choice(quiz.answerQ, quiz.alphabetQ, true));
        Player.Run(2.1f);
        Assert.Equal(99, GameObject.Find("bg_M").transform.childCount);
        Assert.Equal(40f, At("aniBGsky").y);
    }

    [Fact]
    public void CountersShowEachDigitAndStopAt999()
    {
        // 1000 is included to show the display stops at 999.
        var cases = new[] { (0, "000"), (9, "009"), (90, "090"), (305, "305"), (999, "999"), (1000, "999") };
        Load("title");
        scriptTitle title = GameObject.Find("scriptTitle").GetComponent<scriptTitle>();
        foreach ((int score, string shown) in cases)
        {
            title.changeNum("cnum", score);
            Assert.Equal(shown, Digits("cnum_"));
        }
        Load("main");
        foreach ((int score, string shown) in cases)
        {
            // The main quiz's changeNum takes the "c" prefix, as the title's takes "cnum".
            Quiz().changeNum("c", score);
            Assert.Equal(shown, Digits("c_"));
        }
    }
}
