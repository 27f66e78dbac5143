/*
 * One cell of the harmful-item inventory: shows the picture of one item kind and keeps that kind.
 */
using UnityEngine;
using UnityEngine.UI;

public class InventoryItem : MonoBehaviour {

    [SerializeField]
    private Image _image;

    private HarmfulItem _type;

    public void SetSprite(Sprite sprite) {
        _image.sprite = sprite;
    }

    public void SetType(HarmfulItem type) {
        _type = type;
    }
}
