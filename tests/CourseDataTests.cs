/*
 * Loads each course file listed in Host.GameScene.Courses and checks that TaskParser and
 * CourseMediator read it alike. Both must give the file's id and the name Course_<id>, and both
 * must agree on the time limit and the first task. Any weather entry must come out as rain. Course
 * 3 is then checked to be a fire truck course in the rain.
 */
using UnityEngine;
using Xunit;

/// <summary>The course files the missions rest on.</summary>
public class CourseDataTests : Harness
{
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
            // Enum.Parse throws on a name that is not a ChooseType, so this line fails the test
            // without any Assert.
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
