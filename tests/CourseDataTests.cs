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
    public void EveryShippedCourseFileParses()
    {
        foreach (int id in Host.GameScene.Courses)
        {
            TextAsset document = Resources.Load<TextAsset>("Tasks/Course_" + id);
            Course course = new TaskParser().Parse(document);
            CourseMediator mediator = new CourseMediator(document);

            Assert.Equal(id, course.id);
            Assert.Equal("Course_" + id, course.name);
            Assert.Equal(new[] { ObjectiveType.GoTo, ObjectiveType.Choose, ObjectiveType.GoTo }, System.Array.ConvertAll(course.tasks, t => TaskParser.StringToEnum(t.objective)));
            System.Enum.Parse(typeof(ChooseType), course.tasks[2].vehicle);
            Assert.Equal(id, mediator.Id);
            Assert.Equal(course.timeLimit, mediator.CourseTime);
            Assert.Equal(course.weather == null ? WeatherType.Average : WeatherType.Rain, mediator.Weather);
            Assert.Equal("GoTo", mediator.GetNewTask.objective);
        }
        Assert.Equal("Firetruck", new TaskParser().Parse(Resources.Load<TextAsset>("Tasks/Course_3")).tasks[2].vehicle);
        Assert.Equal(WeatherType.Rain, new CourseMediator(Resources.Load<TextAsset>("Tasks/Course_3")).Weather);
    }
}
