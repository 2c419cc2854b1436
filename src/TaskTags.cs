/*
 * String constants for the XML element and attribute names used by course files.
 */
using UnityEngine;

public class TaskTags  {

	public static string TASKSYSTEM = "tasksystem";
	public static string TASK = "task";
	public static string OBJECTIVE = "objective";
	public static string DESCRIPTION = "description";
	public static string CONDITION = "condition";
}
