/*
 * Pulses an Image toward colorGreen and back until stopped, then can fade it back to the color it
 * had at construction.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class PromptsHandlerWithColor : APromptsHandler
{
	private const float timeToTweenToGreen = 0.5f;
	private const float timeToTweenToBack = 0.5f;

	private Image image;
	private Color32 colorGreen;

	private Color currentStartColor;
	
	public PromptsHandlerWithColor(Image image)
	{
		InitVariables(image);
	}

	public override void StopPrompts()
	{
		// Kill leaves the image at whatever color the pulse had reached, so SetCurrentState is
		// what restores the original color.
		tweener.Kill();
	}

	private void InitVariables(Image image)
	{
		this.image = image;
		currentStartColor = image.color;

		colorGreen = HexColorSetter.HexToColor("2EF381FF");
	}

	public override void SetCurrentState()
	{
		image.DOColor(currentStartColor, 0.5f);
	}

	public override void ExecutePrompts()
	{
		// Loops of -1 repeat forever, and Yoyo makes each 0.5-second leg alternate between heading
		// to green and heading back.
		tweener = image.DOColor(colorGreen, timeToTweenToGreen).SetLoops(-1, LoopType.Yoyo);
	}
	
}
