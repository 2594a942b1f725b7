using UnityEngine;

/// <summary>
/// An amount of one resource, by index 0 to 3.
/// </summary>
public class bodyResource {

	public int resIndex;
	public string resShortName;
	public float resValue;

	// steel, hydro and uranium, as their plants in building.cs; the fourth has no name in the files
	static string[] shortNames = {"St:", "Hy:", "Ur:", "Ex:"};

	public bodyResource(int index, float amount) {
		resIndex = index;
		resShortName = shortNames[index];
		resValue = amount;
	}
}
