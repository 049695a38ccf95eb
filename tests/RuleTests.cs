using System;
using System.Linq;
using Xunit;

// The engine's state is static (scene, clock, input, PlayerPrefs), so no two tests run at once.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// The quiz rules that need no scene, through both quiz scripts' own code.
public class RuleTests
{
    private static readonly int[][] Rejected =
    {
        new[] { 3, 8, 4 }, new[] { 5, 20, 10 }, new[] { 5, 20, 2 }, new[] { 18, 4, 23 }, new[] { 18, 21, 10 },
        new[] { 11, 8, 10 }, new[] { 3, 8, 10 }, new[] { 1, 20, 12 }, new[] { 5, 0, 6 }, new[] { 2, 20, 11 },
        new[] { 22, 19, 5 }, new[] { 15, 20, 18 }, new[] { 9, 4, 22 },
    };

    // Not added to a GameObject, so that they never join a scene.
    private static readonly scriptMain Main = new scriptMain();
    private static readonly scriptMain_bu Earlier = new scriptMain_bu();

    [Fact]
    public void CheckWordRejectsEachListedOrderAndPassesTheSameLettersInAnotherOrder()
    {
        foreach (Func<int, int, int, bool> checkWord in new Func<int, int, int, bool>[] { Main.checkWord, Earlier.checkWord })
        {
            foreach (int[] w in Rejected)
            {
                Assert.True(checkWord(w[0], w[1], w[2]));
                Assert.False(checkWord(w[1], w[2], w[0]));
                Assert.False(checkWord(w[2], w[1], w[0]));
            }
        }
    }

    [Fact]
    public void AnswerListGivesThreeDistinctLettersOneOfThemTheAnswer()
    {
        foreach (Func<int, int[]> answerList in new Func<int, int[]>[] { Main.answerList, Earlier.answerList })
        {
            for (int answer = 0; answer < 26; answer++)
            {
                for (int draw = 0; draw < 20; draw++)
                {
                    int[] choices = answerList(answer);
                    Assert.Equal(3, choices.Distinct().Count());
                    Assert.Contains(answer, choices);
                    Assert.All(choices, c => Assert.InRange(c, 0, 25));
                }
            }
        }
    }
}
