using UnityEngine;

/// <summary>
/// Names the fields of each element that the inspector shows.
/// </summary>
public class ParametersAttribute : PropertyAttribute
{
	public string[] parameters;

	public ParametersAttribute(params string[] parameters)
	{
		this.parameters = parameters;
	}
}
