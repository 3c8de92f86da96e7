// The level timer.
using Xunit;

public class TimerTests : SceneTest
{
    [Fact]
    public void Countdown_shows_seconds_left_then_the_more_time_panel()
    {
        scene.timer._timer = 3;
        Play(1.5f);
        // From 3, 1.5 s leaves 1.5, shown as 1; by 3.1 s time is up, the panel opens, GameStart
        // turns false and timeLeft stops changing.
        Assert.Equal("1", scene.timerText.text);
        Assert.False(scene.moreTimePanel.activeSelf);

        Play(1.6f);
        Assert.True(scene.moreTimePanel.activeSelf);
        Assert.False(GamePlay.GameStart);
        float left = timer.timeLeft;
        Play(1);
        Assert.Equal(left, timer.timeLeft);
    }

    [Fact]
    public void Stopwatch_counts_up_from_the_timer()
    {
        scene.gamePlay.timeType = GamePlay.TimeType.Stopwatch;
        scene.timer._timer = 10;
        Play(1.5f);
        // As a stopwatch it counts up from 10, showing 11 after 1.5 s.
        Assert.Equal("11", scene.timerText.text);
        Assert.False(scene.moreTimePanel.activeSelf);
    }
}
