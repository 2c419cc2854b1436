/*
 * Turns a course TextAsset into a Course and maps names to ObjectiveType.
 */
using System;
using System.Xml.Serialization;
using UnityEngine;

public class TaskParser{
	
    public TaskParser()
    { }

    public Course Parse(TextAsset doc){

        // Strips carriage returns, line feeds and tabs everywhere, including inside attribute
        // values, before deserializing.
        return Course.FromXmlString(doc.text.Replace("\r", String.Empty).Replace("\n", String.Empty).Replace("\t", String.Empty));
    }

	public static ObjectiveType StringToEnum(string name){
        return (ObjectiveType)Enum.Parse(typeof(ObjectiveType), name);
    }
}
