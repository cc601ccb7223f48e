/*
 * One high-score entry, read from XML as a data element with name and score children.
 */
using System;
using System.Xml.Serialization;

[Serializable]
[XmlType("data")]
public class Data
{
    [XmlElement("name")]
    public string name;

    [XmlElement("score")]
    public int score;
	
	public Data ()
	{
	}
}
