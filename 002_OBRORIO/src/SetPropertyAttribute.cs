using UnityEngine;

/// <summary>
/// Name has a private setter and no constructor sets it, so it stays null.
/// </summary>
public class SetPropertyAttribute : PropertyAttribute
{
	public string Name { get; private set; }

	public bool IsDirty { get; set; }
}
