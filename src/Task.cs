/*
 * XML data model for course files, read with XmlSerializer. A tasksystem root carries the id, name
 * and timeLimit attributes, the vehicle, cargo and weather child elements, and a tasks list of
 * task elements whose attributes fill each Task.
 */
using System;
using System.Xml;
using System.Xml.Serialization;
using System.IO;
using System.Linq;

[XmlRoot("tasksystem")]
public sealed class Course{
    [XmlAttribute("id")] 
	public int id;
	[XmlAttribute("name")] 
	public string name;
	[XmlElement("vehicle", Type = typeof(Vehicle))] 
	public Vehicle vehicle;
    [XmlElement("cargo", Type = typeof(Cargo))]
    public Cargo cargo;
    [XmlElement("weather", Type = typeof(WeatherElement))]
    public WeatherElement weather;
	[XmlAttribute("timeLimit")]
	public float timeLimit = -1;
    [XmlArray("tasks"),XmlArrayItem("task", typeof(Task))]
    public Task[] tasks;
	public Course(){tasks = null;}
	
    //Converter from xml file string
    public static Course FromXmlString(string xmlString){

        StringReader reader = new StringReader(xmlString);
        XmlTextReader xmlReader = new XmlTextReader(reader);
        xmlReader.WhitespaceHandling = WhitespaceHandling.Significant;
        // A null XmlResolver stops the reader from resolving external entities or DTDs.
        xmlReader.XmlResolver = null;
        XmlSerializer serializer = new XmlSerializer(typeof(Course));

        return (Course)serializer.Deserialize(xmlReader);
    }
}

[System.Serializable]
public sealed class Task{
    [XmlAttribute("objective")] 
	public string objective;
	[XmlAttribute("damageLimit")]
	public int damageLimit;
	[XmlAttribute("lostCargo")]
	public bool lostCargo;
	[XmlAttribute("description")]
	public string description;
    /// <summary>
    /// Has no XML attribute mapping, so XmlSerializer treats it as an optional complete child
    /// element. It is false unless that element is present, and CourseController sets it at
    /// runtime.
    /// </summary>
    public bool complete;
    [XmlAttribute("id")]
    public int id;
    [XmlAttribute("vehicle")]
    public string vehicle = string.Empty;

    public Task() { }
}

[System.Serializable]
public sealed class Condition
{	
	[XmlAttribute("name")] 
	public string name;
}

[System.Serializable]
public sealed class Vehicle{
	[XmlAttribute("name")]
	public string name;
}

[System.Serializable]
public sealed class Cargo{
	[XmlAttribute("name")]
	public string name;
}

[System.Serializable]
public sealed class WeatherElement{
    [XmlAttribute("type")]
    public string type;
}
