/*
 * XML root scores whose datas element wraps the array of Data entries; ScoreTest deserialises
 * server responses into it.
 */
using System;
using System.Xml.Serialization;

[Serializable]
[XmlRoot("scores")]
public class Scores
{
    [XmlArray("datas")]
    public Data[] datas;
	
	public Scores ()
	{
	}
}
