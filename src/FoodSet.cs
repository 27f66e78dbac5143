/*
 * Enum of food kinds, and a serializable struct linking one kind to a SpriteRenderer.
 */
using UnityEngine;

public enum Food
{
    Aeration,
    GreenApple,
    Banana,
    Bread,
    Cheese,
    Сorn,
    RedApple,
    Ham,
    Pear,
    Potato,
    Salad,
    Sausage,
    Water
}

[System.Serializable]
public struct FoodSet
{
    public Food type;
    public SpriteRenderer _sprRenderer;
}
