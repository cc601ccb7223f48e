/*
 * Attribute that carries a single string name, given through the constructor and settable
 * afterward.
 */
using System;

public class EnumValueDataAttribute : Attribute
{
	private string _name;
	
	public EnumValueDataAttribute(string name)
	{
		Name = name;
	}
	
	public string Name
	{
		get { return _name; }
		set { _name = value; }
	}
}
