/*
 * Sets a SpriteRenderer's color from a ColorsEnum value. It looks up the hex string in
 * ColorsInHexRepresenContainer, converts it with HexColorToColor32Converter and assigns the
 * result. Each handler builds its own container and converter.
 */
using AirportNew.AirportEnums;
using AirportNew.ColorsInHexContainer;
using AirportNew.CommonInterfaces;
using AirportNew.ColorConvertor;
using UnityEngine;


public class ColorSetterHandler : IColorSettable
{
    #region CLASS VARIABLES

    private SpriteRenderer _objectToSetColor;

    private HexColorToColor32Converter _converter;
    private ColorsInHexRepresenContainer _hexColorContainer;

    #endregion


    #region CLASS METHODS

    /// <summary>
    /// This constructor leaves the renderer null, so SetSpriteRender must run before SetColor, or
    /// the assignment throws NullReferenceException.
    /// </summary>
    public ColorSetterHandler()
    {
        InitVariables();
    }

    public ColorSetterHandler(SpriteRenderer objectToSetColor)
    {
        _objectToSetColor = objectToSetColor;
        InitVariables();
    }

    public void SetSpriteRender(SpriteRenderer objectToSetColor)
    {
        _objectToSetColor = objectToSetColor;
    }

    public void SetColor(ColorsEnum color)
    {
        var hexColorRepresent = _hexColorContainer.GetHexColorRepresent(color);
        var targetColor = _converter.HexToColor(hexColorRepresent);
        _objectToSetColor.color = targetColor;
    }

    private void InitVariables()
    {
        _converter = new HexColorToColor32Converter();
        _hexColorContainer = new ColorsInHexRepresenContainer();
    }

    #endregion
}
