using UnityEngine;

/// <summary>
/// Plain data class, not a component; fields start at defaults.
/// </summary>
public class ArmorItem
{
    public int Health;
	public int Price;
	public Sprite image;
}
