/*
 * Holds a bag's size type and color as plain fields and swaps the sprite on its assigned
 * SpriteRenderer; BagColorAndSizeInstaller writes all three and flags the bags that carry the
 * round's target color.
 */
using GamesWithBags;
using UnityEngine;

public class BagItem : MonoBehaviour
{
    protected Vector3 offset;
    protected Vector3 startPosition;
    protected Vector3 screen;
    protected Vector3 hitPosition;

    public AirportEnums.TypeOfBagsEnum.TypeOfBagsEnum typeOfBag;

    public AirportEnums.ColorEnums currentCollor;

    [SerializeField] private SpriteRenderer currentImg;

    public bool isUsedInCollorOfCollectInit { get; set; }

    public void SetTypeOfBag(AirportEnums.TypeOfBagsEnum.TypeOfBagsEnum type)
    {
        typeOfBag = type;
    }

    public void SetCurrentCollor(AirportEnums.ColorEnums collor)
    {
        currentCollor = collor;
    }

    public void SetSprite(Sprite sprite)
    {
        currentImg.sprite = sprite;
    }
}
