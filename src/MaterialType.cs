/*
 * Tags a game object with one surface material kind, picked in the Inspector.
 */
using UnityEngine;

public class MaterialType : MonoBehaviour {
	[System.Serializable]
	public enum MaterialTypeEnum
	{
		Plaster,
		Metall,
		Folliage,
		Rock,
		Wood,
		Brick,
		Concrete,
		Dirt,
		Glass,
		Water
	}
	
	public MaterialTypeEnum TypeOfMaterial;
}
