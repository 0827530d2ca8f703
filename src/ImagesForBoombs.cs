using UnityEngine;

/// <summary>
/// Sprites of the ten explosives, one per upgrade level 0 to 8.
/// </summary>
public class ImagesForBoombs : MonoBehaviour
{
	public Sprite[] MolotoveBombSprites;
	public Sprite[] NormalBombSprites_2;
	public Sprite[] GranadeBombSprites_3;
	public Sprite[] BoxofGranadesBombSprites_4;
	public Sprite[] TntBombSprites_5;
	public Sprite[] DynamiteBombSprites_6;
	public Sprite[] MissileBombSprites_7;
	public Sprite[] NukeBombSprites_8;
	public Sprite[] AtomBombSprites_9;
	public Sprite[] ActualuatomBombSprites_10;
}
