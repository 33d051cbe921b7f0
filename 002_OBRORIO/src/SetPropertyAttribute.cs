using UnityEngine;

/// <summary>
/// The name shown for the field the attribute marks (e.g. [SetPropertyAttribute("姿态")]).
/// </summary>
public class SetPropertyAttribute : PropertyAttribute
{
	public string Name { get; private set; }

	public SetPropertyAttribute(string name)
	{
		Name = name;
	}

	public bool IsDirty { get; set; }
}
