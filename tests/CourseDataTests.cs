using UnityEngine;
using Xunit;

/// <summary>The game's own logic the missions rest on: saved progress, the mission timer, course files.</summary>
public class CourseDataTests : Harness
{
    [Fact]
    public void CourseStatusAndPointsAreKeptAndReadBack()
    {
        Assert.Equal(0, (int)SaveLoader.LoadCourseStatus(3));

        SaveLoader.SaveCourseStatus(3, CourseStatus.complete);
        SaveLoader.SaveCoursePoints(3, 420);
        PlayerPrefs.FilePath = PrefsFile;

        Assert.Equal(CourseStatus.complete, SaveLoader.LoadCourseStatus(3));
        Assert.Equal(CourseStatus.unknown, SaveLoader.LoadCourseStatus(4));
        Assert.Contains("420", System.IO.File.ReadAllText(PrefsFile));
    }

    [Fact]
    public void TimerRunningOutSetsTimeUp()
    {
        Timer timer = new Timer();
        timer.SetTimeLimit = 1f;
        timer.StartTimer();
        Engine.Run(0.5f);
        timer.Tick();
        Assert.False(timer.TimeUp);
        Assert.InRange(timer.GetTimeRest, 0.4f, 0.6f);

        Engine.Run(0.6f);
        timer.Tick();
        Assert.True(timer.TimeUp);
        Assert.False(timer.Ticking);
    }

    [Fact]
    public void TaskParserReadsACourseFile()
    {
        Course course = new TaskParser().Parse(Resources.Load<TextAsset>("Tasks/Course_3"));

        Assert.Equal(3, course.id);
        Assert.Equal("Course_3", course.name);
        Assert.Equal("Rain", course.weather.type);
        Assert.Equal(new[] { "GoTo", "Choose", "GoTo" }, System.Array.ConvertAll(course.tasks, t => t.objective));
        Assert.Equal("Firetruck", course.tasks[2].vehicle);
    }
}
