/*
 * Holds bag sprites in a four-by-five grid indexed by color and bag type; RunInitProcedures must
 * run before GetSprite, and GetSprite's enum casts must fall in 0–3 for color and 0–4 for type.
 */
using System;
using AirportEnums;
using AirportEnums.TypeOfBagsEnum;
using UnityEngine;

[Serializable]
public class BagSprites
{
    #region Script Parameters
    private const int row = 4;
    private const int col = 5;

    [SerializeField] private Sprite[] commonBagSprites;

    private Sprite[,] insideBagSpriteContainer;

    #endregion


    #region Constructor methods
    public BagSprites() { }

    #endregion

    public void RunInitProcedures()
    {
        InitInsideBagSpriteContainer();
        AssertVariables();
    }

    private void InitInsideBagSpriteContainer()
    {
        this.insideBagSpriteContainer = new Sprite[row, col];

        var index = 0;
        for (var dx = 0; dx < row; dx++)
        for (var dy = 0; dy < col; dy++)
        {
            // The grid is filled row by row, so cell [r, c] takes commonBagSprites[r * 5 + c]; for
            // example, [2, 3] gets element 13. Fewer than 20 sprites makes this line throw.
            this.insideBagSpriteContainer[dx, dy] = commonBagSprites[index++];
        }
    }

    public void AssertVariables() { }

    public Sprite GetSprite(ColorEnums color, TypeOfBagsEnum typeOfBags)
    {
        var outputSprite = this.insideBagSpriteContainer[(int)color, (int)typeOfBags];
        return outputSprite;
    }
}
